/*
 * Builds the written-form GVE reports for the selected stations and exams. It fetches the report
 * items, splits any item with several exams into one item per exam, and exports four Excel
 * templates for each item whose exam has distributed people. Files go into a per-station, per-date
 * folder under the chosen path. After each item it raises a progress percentage and records the
 * exam's global id. If Ctrl is held, the user instead picks one template, which is shown on screen
 * for the first eligible item, and the run stops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services;
using RBD.Client.Services.AsposeCells;
using RBD.Client.Services.Reporting;
using ReportingService = RBD.Client.Services.Reporting.ReportingService;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.StationsReport
{
    public class GveReportGenerator : ServicesPresenter
    {
        /// <summary>
        /// Holds the ExamGlobalId of each item whose files were exported. It is recreated at the
        /// start of every GenerateGveReports call.
        /// </summary>
        public List<int> SuccesfulExamIds;

        /// <summary>
        /// Items with exactly one exam pass through unchanged. An item with three exams yields
        /// three clones, each holding one of them. Items with no exams yield nothing. The sequence
        /// is lazy, so it is only evaluated when enumerated.
        /// </summary>
        public static IEnumerable<StationsReportItem> SplitReportItems(IEnumerable<StationsReportItem> reportItems)
        {
            foreach (var reportItem in reportItems)
            {
                if (reportItem.Exams.Count == 1)
                {
                    yield return reportItem;
                    continue;
                }

                foreach (var examsItem in reportItem.Exams)
                {
                    var newReportItem = (StationsReportItem)reportItem.Clone();
                    newReportItem.Exams = new List<StationsReportExamsItem> { examsItem };
                    yield return newReportItem;
                }
            }
        }

        /// <summary>
        /// Set by GenerateGveReports, and used by GenerateReports as the base folder for every
        /// export.
        /// </summary>
        protected string PathName;

        /// <summary>
        /// Reads only the first exam and turns the dots in its date into underscores. First throws
        /// if Exams is empty.
        /// </summary>
        protected string GetDirectoryName(StationsReportItem reportItem)
        {
            return string.Format("{0}_PPE_{1}{2}_{3}",
                Key.RegionCode,
                reportItem.StationCode,
                "",
                reportItem.Exams.First().ExamDate.Replace(".", "_")
            );
        }

        /// <summary>
        /// For example, report code R, folder name D and subject code 2 give "R_D_subj_2.xls".
        /// </summary>
        private string GetFileName(StationsReportItem reportItem, string reportName)
        {
            var directory = GetDirectoryName(reportItem);
            return string.Format("{0}_{1}_subj_{2}.xls",
                reportName,
                directory,
                reportItem.Exams.First().SubjectCode
                );
        }

        public void GenerateGveReports(Guid[] stationIds, int[] examGlobalIds, string pathName, ReportExportType exportType)
        {
            SuccesfulExamIds = new List<int>();
            PathName = pathName;
            var repGeve = new StationsReportGve();
            var items = repGeve.GetItems(false, new Guid[0], stationIds, examGlobalIds, GiaForm.Written);
            var groupedItems = items.ToList();

            // Splitting is needed because the folder and file names, the empty check and the
            // recorded id all read only the first exam.
            var splitedReportItems = SplitReportItems(groupedItems).ToList();

            Generate(splitedReportItems);
        }

        public event Action<int> OnProgressChange;

        private void ProgressChange(int progress)
        {
            if (OnProgressChange != null)
                OnProgressChange(progress);
        }

        private void Generate(List<StationsReportItem> reportItems)
        {
            foreach (var reportItem in reportItems)
            {
                // A skipped item produces no files and no progress event, and its id is not added
                // to SuccesfulExamIds.
                if (!reportItem.Exams.First().DistributedPeople.Any())
                    continue;

                var reports = new List<ReportTemplate>
                               {
                                   new ReportTemplate52(),
                                   new ReportTemplate61(),
                                   new ReportTemplate72(),
                                   new ProtokolRezultatovGveReportTemplate()
                               };
                var dataSource = new List<StationsReportItem> { reportItem };

                // The Ctrl key state is checked again for each item as it is processed.
                if (Control.ModifierKeys == Keys.Control)
                {
                    // building one report which user chooses w/o saving to fs
                    var reportCodes = reports.Select(x => x.ReportName);
                    var reportName = ChooseReportForm.ChooseReport(reportCodes);
                    if (!string.IsNullOrEmpty(reportName))
                    {
                        var reportingService = PrepareReport(dataSource, reportName);
                        reportingService.ShowReport(new Form());
                    }
                    // Returns whether or not a template was chosen, so the remaining items are
                    // neither exported nor counted.
                    return;
                }

                GenerateReports(reports, dataSource, reportItem);

                // This is the item's 1-based position. For example, the second of four items gives
                // 2 / 4 * 100 = 50. The decimal cast keeps the division from truncating to zero.
                var progress = reportItems.IndexOf(reportItem) + 1;
                var currentProgress = (decimal)progress / reportItems.Count * 100;
                ProgressChange((int)currentProgress);
                var examGlobalId = reportItem.Exams.First().ExamGlobalId;
                SuccesfulExamIds.Add(examGlobalId);
            }
        }

        /// <summary>
        /// The folder is created before every export. Templates marked Landscape are reopened after
        /// export to change their page orientation.
        /// </summary>
        protected virtual void GenerateReports(List<ReportTemplate> reports, List<StationsReportItem> dataSource, StationsReportItem reportItem)
        {
            var directory = GetDirectoryName(reportItem);
            foreach (var reportTemplateItem in reports)
            {
                var rs = PrepareReport(dataSource, reportTemplateItem.ReportName);
                var fileName = GetFileName(reportItem, reportTemplateItem.ReportCode);
                PathHelper.CreateDirectory(PathName, directory);
                var filePath = PathHelper.Combine(PathName, directory, fileName);
                rs.ExportReportSilence(filePath, ReportExportType.Excel);

                if (reportTemplateItem.Landscape)
                    XlsService.ChangePageOrientationToLandscape(filePath);
            }
        }

        /// <summary>
        /// Registers the single-item list under the name "reportItems" before the named template is
        /// loaded.
        /// </summary>
        protected ReportingService PrepareReport(List<StationsReportItem> dataSource, string reportName)
        {
            var rs =
                ReportingSerivce
                    .AddDataSource("reportItems", dataSource)
                    .LoadReport(reportName);
            return rs;
        }
    }
}
