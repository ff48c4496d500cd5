/*
 * One member, IsOk = 1; 0 and any other number name none.
 */
namespace RBD.Common.Enums
{
    public enum ParticipantDeleteType
    {
        IsOk = 1
    }
}
