/*
 * Numbers the kinds of data or grouping a report is built for. None (0) and No (20) are different
 * members, and 26 is unused, so values must be compared by member.
 */
namespace RBD.Common.Enums
{
    public enum ReportDataType
    {
        None = 0,
        All = 1,
        ATE = 2,
        ATEMSU = 3,
        ATESchool = 4,
        ByShoolInArea = 5,
        Classroom = 6,
        GetPrintQr = 7,
        GetPrintQr_AteSplit = 8,
        GovermentOrg = 9,
        MCU = 10,
        MOUO = 11,
        MOuOSchool = 12,
        MstAndVstItem = 13,
        Msu = 14,
        Naz05Ate = 15,
        Naz05Classroom = 16,
        Naz05Moyo = 17,
        Naz05Oy = 18,
        Naz05Total = 19,
        No = 20,
        OpusArea = 21,
        OpusMoyo = 22,
        OpusNotSplit = 23,
        Room = 24,
        School = 25,
        Station = 27,
        Subject = 28,
        Town = 29,
        Training = 30
    }
}
