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
        StandardIsActive = 4,
        // Audio playback of a listening exam, one property per way set in the station exam's
        // technology code (PlaybackAudio): next free values.
        BroadcastingPlayback = 5,
        YandexPlayback = 6,
        DolbyMedicalPlayback = 7
    }
}
