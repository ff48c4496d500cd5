/*
 * Enum with no members, so only casts from int give it values, and GetDescription on any of them
 * returns the number.
 */
namespace RBD.Common.Enums
{
    public enum ImportPlanningMethod
    {
    }
}
