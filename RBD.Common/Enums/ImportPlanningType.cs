/*
 * Memberless enum whose values come only from int casts; GetDescription prints any such value as
 * its number.
 */
namespace RBD.Common.Enums
{
    public enum ImportPlanningType
    {
    }
}
