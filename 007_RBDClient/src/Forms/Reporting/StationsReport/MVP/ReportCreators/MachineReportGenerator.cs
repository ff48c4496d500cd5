using System.Collections.Generic;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP.ReportCreators
{
    /// <summary>
    /// Формирует страницы машиночитаемой формы ППЭ во временные TIFF-файлы (пустой список, если
    /// форма только регистрируется в журнале); создатели отчетов собирают из них PDF.
    /// </summary>
    public static class MachineReportGenerator
    {
        public static List<string> GenerateImage(StationMachineReport report)
        {
            return report.GenerateImages();
        }
    }
}
