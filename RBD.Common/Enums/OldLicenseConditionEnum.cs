/*
 * Enum with no members, so any value it holds comes from a cast and displays as a number.
 */
namespace RBD.Common.Enums
{
    public enum OldLicenseConditionEnum
    {
    }
}
