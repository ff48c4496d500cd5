namespace RBD.Client.Domain
{
    public enum StationExamPropertyType
    {
        /// <summary>
        /// Only one station exam property kind is defined here.
        /// </summary>
        GveReportGenerateDate
    }
}
