/*
 * Flag set of station properties in which None is 0 and each of the 17 other members takes one
 * power of two, from 1 up to 65536. A station's flags combine with | and are tested with
 * ContainsFlag.
 */
using System;

namespace RBD.Common.Enums
{
    [Flags]
    public enum StationFlags
    {
        None = 0,
        CanPrintEvvetia = 1,
        CanScanInPPE = 2,
        CanUseEGE = 4,
        IsHomePPE = 8,
        IsHospitalPpe = 16,
        IsNCP = 32,
        CanUseGVE = 64,
        CanUseNationalLanguageAndLiterature = 128,
        IsBackingPPE = 256,
        IsFarawayPPE = 512,
        IsJailPpe = 1024,
        EC = 2048,
        ForSupervisors = 4096,
        IsDangerousGoods = 8192,
        IsDutyInaccessible = 16384,
        IsPrivate = 32768,
        PVR = 65536
    }
}
