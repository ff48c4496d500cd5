/*
 * Data source kinds numbered 1 to 19, with no gap and no 0 member. Default is 4, so
 * default(SourceType) is 0, not Default.
 */
namespace RBD.Common.Enums
{
    public enum SourceType
    {
        Aist = 1,
        CVS = 2,
        Db = 3,
        Default = 4,
        ExamSchedule = 5,
        ExcelFile = 6,
        Export = 7,
        FbsXml = 8,
        File = 9,
        Iss = 10,
        Local = 11,
        MosObr = 12,
        Org = 13,
        Personal = 14,
        Planning = 15,
        SelfDto = 16,
        Sender = 17,
        Skan = 18,
        Sub = 19
    }
}
