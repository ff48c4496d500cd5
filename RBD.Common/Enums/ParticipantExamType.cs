/*
 * Three kinds numbered 1 to 3, without [Flags], so Both is its own value.
 */
namespace RBD.Common.Enums
{
    public enum ParticipantExamType
    {
        Both = 1,
        DateReserve = 2,
        MultiplyExams = 3
    }
}
