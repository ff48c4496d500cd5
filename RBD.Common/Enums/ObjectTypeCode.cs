/*
 * Object type codes numbered 1 to 9. No member is 0, so an unset value matches none of them.
 */
namespace RBD.Common.Enums
{
    public enum ObjectTypeCode
    {
        AppointExam = 1,
        MaxWaveNetFirst = 2,
        MaxWaveNetSecond = 3,
        MaxWaveNetThird = 4,
        Participant = 5,
        ParticipantExam = 6,
        PartRegField = 7,
        Station = 8,
        StationType = 9
    }
}
