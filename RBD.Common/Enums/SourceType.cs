namespace RBD.Common.Enums
{
    public enum SourceType
    {
        Aist = 1,
        Auto = 2,
        Csv = 3,
        CVS = 4,
        DataBase = 5,
        Db = 6,
        Default = 7,
        ExamSchedule = 8,
        ExcelFile = 9,
        Export = 10,
        FbsXml = 11,
        File = 12,
        Import = 13,
        Internal = 14,
        Iss = 15,
        Local = 16,
        Manual = 17,
        MosObr = 18,
        Org = 19,
        Personal = 20,
        Planning = 21,
        SelfDto = 22,
        Sender = 23,
        SenderXl = 24,
        Skan = 25,
        SourceExport = 26,
        Sub = 27,
        XmlSource = 28
    }
}
