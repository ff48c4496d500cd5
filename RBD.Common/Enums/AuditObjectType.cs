/*
 * Declares AuditObjectType, an enumeration that has no members.
 */
namespace RBD.Common.Enums
{
    public enum AuditObjectType
    {
    }
}
