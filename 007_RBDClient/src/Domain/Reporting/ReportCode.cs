namespace RBD.Client.Domain.Reporting
{
    /// <summary>
    /// Numeric values are fixed codes, so existing members must keep them; the seating report sits
    /// at 99, apart from the yearly codes.
    /// </summary>
    public enum ReportCode
    {
        /// <summary>
        /// ППЭ-18 2014-год
        /// </summary>
        Ppe18Report2014 = 1,
        /// <summary>
        /// Отчет с рассадкой
        /// </summary>
        PrintReportWithSeating = 99,
    }
}
