/*
 * Creates report objects from a station report item and an exam item, returning the base
 * Ppe132Report type directly.
 */
using RBD.Client.Common.Entity.Reporting;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP
{
    internal static class Ppe132ReportFactory
    {
        public static Ppe132Report Create(StationsReportItem reportItem, StationsReportExamsItem examItem)
        {
            return new Ppe132Report(reportItem, examItem);
        }
    }

}
