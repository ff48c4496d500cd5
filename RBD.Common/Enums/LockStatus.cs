/*
 * A single status, ByDate = 1; a value of 0 names no member.
 */
namespace RBD.Common.Enums
{
    public enum LockStatus
    {
        ByDate = 1
    }
}
