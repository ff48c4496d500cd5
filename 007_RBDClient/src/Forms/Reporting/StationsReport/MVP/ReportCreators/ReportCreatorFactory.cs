using PerpetuumSoft.Reporting.DOM;
using PerpetuumSoft.Reporting.Export.Pdf;

using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Common.Entity.Reporting.StationsReport;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Client.Forms.MVP;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP.ReportCreators {
  public static class ReportCreatorFactory {
    /// <summary>
    /// Returns null for any report code not listed, so callers must check the result.
    /// </summary>
    public static IReportCreator GetCreator(StationReportCode reportCode) {
      switch(reportCode) {
        // 12.04 - Форма ППЭ-12-04-МАШ. Распределение участников ГИА по аудиториям
        case StationReportCode.Ppe1204Mash:
          return new Report1204Creator();

        // 13.02 - Форма ППЭ-13-02-МАШ. Сопроводительный бланк к экзаменационным работам ГИА участников.
        case StationReportCode.Ppe132Mash:
          return new Report1302Creator();

        // 13.03 - Форма ППЭ-13-03-МАШ. Служебный бланк экзамена ГИА.
        case StationReportCode.Ppe133Mash:
          return new Report1303Creator();

        // 18 - Форма ППЭ-18-МАШ. Ведомость сопровождения работников ППЭ
        case StationReportCode.Ppe18Mash:
          return new Report18Creator();
      }
      // Reached for any code without a creator.
      return null;
    }
  }
}
