/*
 * Picks the form layout: Ppe1303Report when Modules.IsUltimateGia9 is true, otherwise
 * Ppe1303EgeReport, both built from the same station and exam items.
 */
using PerpetuumSoft.Reporting.DOM;
using PerpetuumSoft.Reporting.Export.Pdf;

using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Common.Entity.Reporting.StationsReport;
using RBD.Client.Services;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP {
  class Ppe1303ReportFactory {
    public static Ppe1303Report Create(StationsReportItem reportItem, StationsReportExamsItem examItem) {
      return Modules.IsUltimateGia9 ? new Ppe1303Report(reportItem, examItem) : new Ppe1303EgeReport(reportItem, examItem);
    }
  }
}
