/*
 * One member, All = 1; a value of 0 names no member.
 */
namespace RBD.Common.Enums
{
    public enum ImportObjectType
    {
        All = 1
    }
}
