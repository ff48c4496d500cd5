/*
 * Enum with no members, so its values come only from int casts.
 */
namespace RBD.Common.Enums
{
    public enum StationExamAuditoryPropertyType
    {
    }
}
