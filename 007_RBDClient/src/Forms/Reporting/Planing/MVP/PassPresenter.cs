/*
 * Builds the PL07_Pass pass report from the wave and filters chosen in the view, then prints it,
 * previews it or exports it to files. ShowReport picks the path. Print and preview go through
 * GetData and then either show all items at once or walk them one school at a time as the view
 * raises OnPrintNext. Export fetches the data and opens the PassProgress dialog, and when that
 * dialog raises OnStart, DoExport runs on a new thread. DoExport reports each file through the
 * OnResultDisplay delegate and finishes by raising OnEnd, and the constructor subscribes the
 * progress form to both. Prepare builds every report instance.
 */
namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;

    using RBD.Client.Common.Entity.Reporting;
    using RBD.Client.MVP;
    using RBD.Client.Reporting;
    using RBD.Client.Services.Reporting;
    using RBD.Client.Services.LogServices;
    using RBD.Common.Extensions;
    using System.Diagnostics;

    public class PassPresenter : ReportPresenter<IPassReport, Form>
    {
        /// <summary>
        /// Shared delegate: the constructor adds the progress form's handler, and the public
        /// OnResultDisplay event adds any further handlers to the same delegate, so DoExport calls
        /// all of them from the export thread.
        /// </summary>
        private PassProgressResultHandler _onResultDisplay;
        private EventHandler _onEnd;

        /// <summary>
        /// Index of the item ShowReportByStep will output next. It stays null until ShowReportImpl
        /// starts step mode, and ShowReportByStep reads it with .Value.
        /// </summary>
        private int? _step;
        private int? _stepsCount;

        private List<PassReportItem> _reportItems;

        private PassProgress _progressForm;

        public PassPresenter(Type form)
            : base(form)
        {
            // One progress form is created per presenter and reused by every later export, since
            // ExportReport calls ShowDialog on this same instance.
            this.ProgressForm = new PassProgress();
            this.View.OnPrintNext += this.View_OnPrintNext;

            // Export work starts only when the progress dialog raises OnStart, not when
            // ExportReport opens it.
            this._progressForm.OnStart += this.View_OnStartExport;
            this._onEnd += this._progressForm.OnEnd;
            this._onResultDisplay += this._progressForm.OnResultDisplay;
        }

        protected override string ReportName
        {
            get
            {
                return "PL07_Pass";
            }
        }

        private int? Step
        {
            get { return this._step; }
            set { this._step = value; }
        }

        private int? StepsCount
        {
            get { return this._stepsCount; }
            set { this._stepsCount = value; }
        }

        private List<PassReportItem> ReportItems
        {
            get { return this._reportItems; }
            set { this._reportItems = value; }
        }

        private PassProgress ProgressForm
        {
            get { return this._progressForm; }
            set { this._progressForm = value; }
        }

        public event PassProgressResultHandler OnResultDisplay
        {
            add { this._onResultDisplay += value; }
            remove { this._onResultDisplay -= value; }
        }

        public event EventHandler OnEnd
        {
            add { this._onEnd += value; }
            remove { this._onEnd -= value; }
        }

        private bool GetData()
        {
            // GetItems receives null instead of an empty government or area selection, while the
            // school selection is passed through unchanged.
            this.ReportItems =
                 PassReport.GetItems(
                    this.View.SelectedWave,
                    (this.View.SelectedGovernments != null && this.View.SelectedGovernments.Any()) ? this.View.SelectedGovernments : null,
                    (this.View.SelectedAreas != null && this.View.SelectedAreas.Any()) ? this.View.SelectedAreas : null,
                    this.View.SelectedSchools,
                    this.View.PrintNewOnly,
                    this.View.PrintNoActual,
                    this.View.PrintAllParcipantPass,
                    this.View.WithBlocked,
                    this.View.AllRegPlaces,
                    this.View.ExamIds).ToList();

            // Returning false makes ShowReportImpl and ExportReport stop before any step setup or
            // dialog.
            if (this.ReportItems == null || this.ReportItems.Count == 0)
            {
                XtraMessageBox.Show(
                    this.CurrentView,
                    "Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр",
                    "Предупреждение",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                return false;
            }

            // Printing is logged once the data is fetched and before anything is printed or
            // exported. A stepped print that is never advanced, or an export cancelled in the
            // dialog, is therefore still logged.
            PrintPassLogService.AddPrintPass(this.ReportItems);

            return true;
        }

        protected override void ShowReport()
        {
            // Registration-code-only mode skips the wave check and the print/export choice and
            // always goes to print or preview.
            if (View.OnlyRegistrationCode)
            {
                ShowReportImpl();
                return;
            }
             
                if (this.View.SelectedWave.HasValue)
                {
                    if (View.Print)
                    {
                        ShowReportImpl();
                    }
                    else
                    {
                        // The export folder must already exist. DoExport only creates subfolders
                        // inside it.
                        if (!Directory.Exists(View.ExportPath))
                        {
                            View.ShowInfoMessage("Укажите путь к папке экспорта");
                        }
                        else
                        {
                            ExportReport();
                        }
                    }
                }
                else
                {
                    View.ShowInfoMessage("Выберите этап");
                }
            }
        

        private void ShowReportImpl()
        {
            if (!GetData())
            {
                return;
            }

            // In step mode nothing prints yet. With 3 items, Step becomes 0 and StepsCount 3, and
            // each OnPrintNext outputs one item.
            if (this.View.IsDistinct)
            {
                this.Step = 0;
                this.StepsCount = this.ReportItems.Count;
                this.StartShowReports();
            }
            else
            {
                ShowAll();
            }
        }

        private void View_OnPrintNext(object sender, EventArgs e)
        {
            this.ShowReportByStep();
        }

        /// <summary>
        /// Trims the text and keeps only the characters whose one-character string passes
        /// IsDocSeries. Null or empty input gives an empty string, and DoExport then leaves that
        /// name part out of the file name.
        /// </summary>
        private string RemoveWrongChars(string str)
        {
            if (String.IsNullOrEmpty(str))
            {
                return String.Empty;
            }
            var result = String.Empty;
            foreach (var ch in str.Trim())
            {
                if (ch.ToString().IsDocSeries())
                {
                    result += ch.ToString();
                }
            }
            return result;
        }

        private void View_OnStartExport(object sender, EventArgs e)
        {
            // DoExport runs off the UI thread, so the progress handlers and the report service are
            // called from this new thread while the dialog stays modal.
            var thread = new Thread(this.DoExport);
            thread.Start();
        }

        private void DoExport()
        {
            try
            {
                // School mode writes one file per report item, named after its school, inside a
                // folder named after its government code.
                if (View.DetailedToSchool)
                {
                    for (var i = 0; i < this.ReportItems.Count; i++)
                    {
                        var items = this.ReportItems.GetRange(i, 1);
                        var schoolDir = Path.Combine(View.ExportPath, "MSU_" + items[0].GovernmentCode);
                        Directory.CreateDirectory(schoolDir);
                        var filePath = Path.Combine(schoolDir, "ОO_" + items[0].SchoolCode + "." + GetExtention(View.ExportType));
                        var args = new ShowPassProgressArgs(schoolDir, "ОO_" + items[0].SchoolCode + "." + GetExtention(View.ExportType), i + 1, this.ReportItems.Count);
                        // Progress is raised before the file is written, so a cancel set by a
                        // handler stops the loop before that school is exported.
                        this._onResultDisplay(null, args);
                        if (args.Cancel)
                        {
                            break;
                        }
                        this.Prepare(items).ExportReportSilence(filePath, View.ExportType);
                    }
                }
                else
                {
                    // The progress total counts distinct participants over all items. Two schools
                    // with 3 and 2 participants give sum 5, so fileCount runs from 1 to 5.
                    var sum = this.ReportItems.Select(x => x.Exams.Select(y => y.ParticipantId).Distinct().Count()).Sum();
                    int fileCount = 1;
                    for (var i = 0; i < this.ReportItems.Count; i++)
                    {
                        Stopwatch sw = new Stopwatch();
                        sw.Start();
                        var items = this.ReportItems.GetRange(i, 1);
                        var schoolDir = Path.Combine(View.ExportPath, "MSU_" + items[0].GovernmentCode);
                        Directory.CreateDirectory(schoolDir);
                        var splitedSchool = Path.Combine(schoolDir, "ОO_" + items[0].SchoolCode);
                        Directory.CreateDirectory(splitedSchool);
                        // Participant mode replaces items[0].Exams with one participant's exams on
                        // each pass, so every exported report covers exactly one participant. The
                        // list kept in exams is used as the source for filtering.
                        var sParticipantIds = items[0].Exams.Select(x => x.ParticipantId).Distinct().ToList();
                        var exams = items[0].Exams;
                        items[0].Exams = items[0].Exams.OrderBy(x => x.ParticipantCode).ToList();
                        for (int j = 0; j < sParticipantIds.Count; j++)
                        {
                            items[0].Exams = exams.Where(x => x.ParticipantId == sParticipantIds[j]).ToList();
                            string surname = this.RemoveWrongChars(items[0].Exams[0].Surname);
                            surname = surname.Length > 0 ? "_" + surname : string.Empty;
                            string name = this.RemoveWrongChars(items[0].Exams[0].Name);
                            name = name.Length > 0 ? "_" + name.Substring(0, 1) : string.Empty;
                            string secondName = this.RemoveWrongChars(items[0].Exams[0].SecondName);
                            secondName = secondName.Length > 0 ? "_" + secondName.Substring(0, 1) : string.Empty;
                            // The file name is GetRandomString of the participant id, then an
                            // underscore and the filtered surname, then an underscore and the
                            // first letter of the name and of the second name. Any part that is
                            // empty after filtering is left out.
                            var fileName = items[0].Exams[0].ParticipantId.GetRandomString() + surname + name + secondName;
                            var filePath = Path.Combine(splitedSchool, fileName);
                            
                            var args = new ShowPassProgressArgs(splitedSchool, fileName, fileCount++, sum);
                            if (args.Cancel)
                            {
                                return;
                            }

                            if (View.DetailedToExam)
                            {
                                // Per-exam mode exports each piece returned by Split into its own
                                // file, suffixed with the ExamGlobalId of the piece's first exam.
                                var splited = items[0].Split();
                                foreach (var sp in splited)
                                {
                                    var ofilename = fileName;
                                    var olist = new List<PassReportItem>();
                                    olist.Add(sp);
                                    var ollist = sp.Exams.FirstOrDefault();
                                    // A piece with no exams produces no file.
                                    if (ollist != null)
                                    {
                                        ofilename = ofilename + "_" + ollist.ExamGlobalId + "." + GetExtention(View.ExportType);
                                        var ofilePath2 = Path.Combine(splitedSchool, ofilename);
                                        this.Prepare(olist).ExportReportSilence(ofilePath2, View.ExportType);
                                    }
                                }
                            }
                            else
                            {
                                filePath = filePath + "." + GetExtention(View.ExportType);
                                this.Prepare(items).ExportReportSilence(filePath, View.ExportType);
                            }

                            // Progress is reported after the participant's files are written. A
                            // cancel here returns from DoExport and ends the export for all
                            // remaining schools, and the finally block still runs.
                            this._onResultDisplay(null, args);
                            if (args.Cancel)
                            {
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error box has no owner window because it is shown from the export thread.
                // The export stops at the first failure.
                XtraMessageBox.Show(
                    ex.Message,
                    "Ошибка",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
                // OnEnd is raised on every exit path, including cancel and error, with a null
                // sender and null arguments.
                this._onEnd(null, null);
            }
        }

        protected override void ExportReport()
        {
            if (!GetData())
            {
                return;
            }

            // The dialog is modal, so this call returns only after the progress form closes.
            this.ProgressForm.ShowDialog();
        }

        private void StartShowReports()
        {
            // GetData has already returned true, so at least one item exists. The view is told
            // about step 0 and the first school before anything prints.
            var itemForReport = this.ReportItems.GetRange(0, 1);

            this.View.SetStep(
                this.StepsCount.Value, 
                this.Step.Value, 
                itemForReport[0].SchoolCode,
                itemForReport[0].SchoolName);
        }

        private void ShowReportByStep()
        {
            // The item at Step is output, and the view is told about the following item. With 3
            // items and Step 2, item 2 is output, Step becomes 3 and the next school code and name
            // are null.
            var itemForReport = this.ReportItems.GetRange(this.Step.Value, 1);

            List<PassReportItem> itemForPrint = null;
            if (this.Step + 1 < this.ReportItems.Count)
            {
                itemForPrint = this.ReportItems.GetRange(this.Step.Value + 1, 1);
            }

            this.Step += 1;
            this.View.SetStep(
                this.StepsCount.Value,
                this.Step.Value, 
                itemForPrint == null ? default(int?) : itemForPrint[0].SchoolCode, 
                itemForPrint != null ? itemForPrint[0].SchoolName : null);

            if (this.View.HasPreview)
            {
                this.Prepare(itemForReport).ShowReport(this.CurrentView);
            }
            else
            {
                this.Prepare(itemForReport).PrintReport();
            }
        }

        private void ShowAll()
        {
            if (this.View.HasPreview)
            {
                this.Prepare(this.ReportItems).ShowReport(this.CurrentView);
            }
            else
            {
                this.Prepare(this.ReportItems).PrintReport();
            }            
        }

        /// <summary>
        /// Every report gets the same data source name and parameters. RennefenMode is true only when
        /// the region's config enables it and the Accounts table exists.
        /// </summary>
        private ReportingService Prepare(List<PassReportItem> dataSource)
        {
            // The parameters are worked out again on every call, so the config lookup and the
            // Accounts table check run once per exported file.
            return ServicesPresenter.ReportingSerivce.AddDataSource(
                    "reportItems",
                    dataSource)
                .AddParam("OnlyRegistrationCode", View.OnlyRegistrationCode)
                .AddParam("RennefenMode", ServicesPresenter.ConfigService.PassRennefenMode(ServicesPresenter.Key.RegionCode) && Domain.SqlUtils.CheckExistTable("Accounts"))
                .LoadReport(this.ReportName);
        }
    }
}
