/*
 * Flag set of lock reasons in which NotLocked is 0 and the rest are powers of two up to 512.
 * EnumExtensions.AsBool is true as soon as any lock bit is set.
 */
using System;

namespace RBD.Common.Enums
{
    [Flags]
    public enum LockType
    {
        NotLocked = 0,
        HasBlanks = 1,
        HasPPEs = 2,
        SeatingDelete = 4,
        Seating = 8,
        BlockedByOpusBlank = 16,
        AutoSeating = 32,
        HasCertificateValnorenWorker = 64,
        HaveGiaOrAppointment = 128,
        ParticipantExam = 256,
        ParticipantHasResults = 512
    }
}
