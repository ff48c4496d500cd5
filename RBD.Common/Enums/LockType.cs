namespace RBD.Common.Enums
{
    public enum LockType
    {
        None = 0,
        Nothing = 0,
        AutoSeating = 1,
        Blanks = 2,
        BlockedByBlank = 3,
        BlockedByOpusBlank = 4,
        BlockedByPPE = 5,
        BlockedBySeating = 6,
        ExportedToPPE = 7,
        Free = 8,
        HasBlanks = 9,
        HasCertificateValnorenWorker = 10,
        HasPPEs = 11,
        HaveGiaOrAppointment = 12,
        NoLock = 13,
        Normal = 14,
        NotLocked = 15,
        ParticipantExam = 16,
        ParticipantHasResults = 17,
        PPE = 18,
        Seating = 19,
        SeatingDelete = 20
    }
}
