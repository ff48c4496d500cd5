/*
 * Journal outcomes numbered 1 to 3; Succeed and Success are separate values, 2 and 3.
 */
namespace RBD.Common.Enums
{
    public enum JournalResultEnum
    {
        Failed = 1,
        Succeed = 2,
        Success = 3
    }
}
