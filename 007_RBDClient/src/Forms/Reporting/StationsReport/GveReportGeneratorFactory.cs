/*
 * Picks the generator for an export type: Pdf gets the merging PDF variant, and every other type
 * gets the base generator, which writes Excel.
 */
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.StationsReport
{
    public static class GveReportGeneratorFactory
    {
        public static GveReportGenerator Create(ReportExportType exportType)
        {
            if (exportType == ReportExportType.Pdf)
                return new GveReportGeneratorPdf();
            return new GveReportGenerator();
        }
    }
}
