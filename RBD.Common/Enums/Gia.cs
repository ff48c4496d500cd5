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
        Ege = 4,
        Gve = 8,
        All = 16,
        ListenCom = 32,
        Oge = 64,
        Reading = 128,
        Test3 = 256,
        EmpyricalHighlight = 512,
        EmpyricalNormal = 1024,
        Gia9NotInSchool = 2048,
        Gve11 = 4096,
        Gve11Vay = 8192,
        HighSchool = 16384,
        NotSecondary = 32768,
        ПробныйГИА11 = 65536,
        Other = 131072,
        Rdb = 262144,
        SINGLE = 524288,
        Да = 1048576
    }
}
