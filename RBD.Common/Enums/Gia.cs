/*
 * Flag set in which None is 0 and every other member is a distinct power of two up to 1048576.
 * Gia11 and Gia9 show their [Description] text, while the rest show their names, both alone and
 * within comma-joined combinations. All is the single bit 4, so ContainsFlag(All) tests only that
 * bit.
 */
using System;
using System.ComponentModel;

namespace RBD.Common.Enums
{
    [Flags]
    public enum Gia
    {
        None = 0,
        [Description("ГИА-11")]
        Gia11 = 1,
        [Description("ГИА-9")]
        Gia9 = 2,
        All = 4,
        Ege = 8,
        Gve = 16,
        ПробныйГИА11 = 32,
        ListenCom = 64,
        Oge = 128,
        Reading = 256,
        Test3 = 512,
        EmpyricalHighlight = 1024,
        EmpyricalNormal = 2048,
        Gia9NotInSchool = 4096,
        Gve11 = 8192,
        Gve11Vay = 16384,
        HighSchool = 32768,
        NotSecondary = 65536,
        Other = 131072,
        Rdb = 262144,
        SINGLE = 524288,
        Да = 1048576
    }
}
