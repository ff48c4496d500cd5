namespace RBD.Client.Domain
{
    public enum StationExamPropertyType
    {
        /// <summary>
        /// Only one station exam property kind is defined here.
        /// </summary>
        GveReportGenerateDate,
        // Technologies of a station exam; the station queries add the set ones up (1, 2, 4) as
        // ExamTechnology flags.
        PrintEvvetia = 1,
        ScanInPpe = 2,
        // Bilingual exam (the value is not shown by the code: next free one).
        IsMixedLingvo = 3,
        StandardIsActive = 4
    }
}
