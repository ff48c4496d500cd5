/*
 * Strategy contract that turns station report rows, together with the view's settings, into PDF
 * file entries.
 */
using System.Collections.Generic;
using RBD.Client.Common.Entity.Reporting.StationsReport;
using RBD.Client.Forms.Reporting.MVP;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP.ReportCreators
{
    /// <summary>
    /// Интерфейс реализации печати отчетов по станциям.
    /// </summary>
    public interface IReportCreator
    {
        IEnumerable<StationReportPdfFile> Execute(
            IStationsReport view, List<Common.Entity.Reporting.StationsReportItem> dataSource);
    }
}
