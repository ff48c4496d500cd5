/*
 * Document kinds Invalid = 1 and Pmpk = 2; a value of 0 names neither.
 */
namespace RBD.Common.Enums
{
    public enum ParticipantDocumentType
    {
        Invalid = 1,
        Pmpk = 2
    }
}
