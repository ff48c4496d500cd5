using System;

namespace RBD.Common.Enums
{
    [Flags]
    public enum Gia
    {
        Empty = 0,
        None = 0,
        Nothing = 0,
        Gia11 = 1,
        Gia9 = 2,
        Gve = 4,
        All = 8,
        Ege = 16,
        ListenCom = 32,
        Oge = 64,
        Reading = 128,
        Test3 = 256,
        ФормаГИА11 = 512,
        EmpyricalHighlight = 1024,
        EmpyricalNormal = 2048,
        Gia9NotInSchool = 4096,
        Gve11 = 8192,
        Gve11Vay = 16384,
        HighSchool = 32768,
        NotSecondary = 65536,
        ПробныйГИА11 = 131072,
        Eg = 262144,
        No = 524288,
        Other = 1048576,
        Rdb = 2097152,
        SINGLE = 4194304,
        Да = 8388608
    }
}
