namespace RBD.Common.Enums
{
    public enum ObjectTypeCode
    {
        AppointExam = 1,
        MaxWaveNetFirst = 2,
        MaxWaveNetSecond = 3,
        MaxWaveNetThird = 4,
        Particiipant = 5,
        Participant = 6,
        ParticipantExam = 7,
        ParticipantsExams = 8,
        PartRegField = 9,
        RbdParticipants = 10,
        Station = 11,
        Stations = 12,
        StationType = 13
    }
}
