/*
 * Exports each template of a station item to its own temporary PDF and merges them in template
 * order into a single file. The temporary files are deleted afterwards. Unlike the Excel path, it
 * creates no per-station folder and does not consult Landscape.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.StationsReport
{
    public class GveReportGeneratorPdf : GveReportGenerator
    {
        protected override void GenerateReports(List<ReportTemplate> reports, List<StationsReportItem> dataSource, StationsReportItem reportItem)
        {
            var tempFiles = new List<FileInfo>();
            foreach (var reportTemplateItem in reports)
            {
                var rs = PrepareReport(dataSource, reportTemplateItem.ReportName);
                var tempFileName = ServicesPresenter.FolderService.GetNewTempFileName();
                rs.ExportReportSilence(tempFileName.FullName, ReportExportType.Pdf);
                tempFiles.Add(tempFileName);
            }

            var fileNames = tempFiles.Select(x => x.FullName).ToArray();

            // The merged file goes straight into PathName, for example
            // "77_PPE_1234_2014_06_05_subj_1.pdf".
            var reportFileName = GetPdfFileName(reportItem);
            var destPath = PathHelper.Combine(PathName, reportFileName);
            PdfHelper.ConcatenatePdfs(fileNames, destPath);
            // This cleanup is reached only after concatenation returns.
            FileService.DeleteFiles(tempFiles);
        }

        private string GetPdfFileName(StationsReportItem reportItem)
        {
            var directory = GetDirectoryName(reportItem);
            return string.Format("{0}_subj_{1}.pdf", 
                directory,
                reportItem.Exams.First().SubjectCode
                );
        }
    }
}
