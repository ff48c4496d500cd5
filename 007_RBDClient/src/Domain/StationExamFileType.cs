namespace RBD.Client.Domain
{
    /// <summary>
    /// There is a single member, so its value is 0, which is also the default.
    /// </summary>
    public enum StationExamFileType
    {
        /// <summary>
        /// Список участников ГВЭ
        /// </summary>
        GveReport
    }
}
