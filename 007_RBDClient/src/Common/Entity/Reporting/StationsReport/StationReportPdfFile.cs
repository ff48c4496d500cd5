/*
 * Describes one generated station-report PDF by file name, report code and an optional subject
 * code.
 */
namespace RBD.Client.Common.Entity.Reporting.StationsReport
{
    public class StationReportPdfFile
    {
        public string FileName { get; set; }
        public int? SubjectCode { get; set; }
        public StationReportCode ReportCode { get; set; }
    }
}
