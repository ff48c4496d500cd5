using System;

namespace RBD.Common.Enums
{
    /// <summary>
    /// Flag set in which None is 0 and the other eight members are distinct powers of two from 1 to
    /// 128.
    /// </summary>
    [Flags]
    public enum ExamPassType
    {
        None = 0,
        IssuedApplyment = 1,
        BDStations = 2,
        ImportParticipants = 4,
        ImportStation = 8,
        Canceled = 16,
        Cleared = 32,
        IssueToDSP = 64,
        NonExist = 128
    }
}
