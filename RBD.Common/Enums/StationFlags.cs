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
        CanUseGVE = 8,
        CanUseNationalLanguageAndLiterature = 16,
        IsBackingPPE = 32,
        IsFarawayPPE = 64,
        IsHomePPE = 128,
        IsHospitalPpe = 256,
        IsJailPpe = 512,
        IsNCP = 1024,
        EC = 2048,
        EvvetiaPrinting = 4096,
        ForSupervisors = 8192,
        IsAtHome = 16384,
        IsDangerousGoods = 32768,
        IsDutyInaccessible = 65536,
        IsInHospital = 131072,
        IsNpc = 262144,
        IsPrivate = 524288,
        PVR = 1048576,
        SborPrintEvvetia = 2097152,
        SborScanInStation = 4194304,
        StationForEge = 8388608
    }
}
