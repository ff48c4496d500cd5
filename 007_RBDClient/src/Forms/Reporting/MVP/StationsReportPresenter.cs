/*
 * Produces station (PPE) report forms for a filtered list of stations, one station per step, and
 * sends each step's output to a PDF viewer, a printer or an export folder. ShowReport loads the
 * station list and resets Step and StepsCount. The print and next handlers then walk Step forward
 * through ReportItems. For each station, GeneratePdf renders every selected form into temporary
 * PDFs, copies each as many times as the settings ask, and merges them into one file.
 * ShowReportByStepNew decides where that merged file goes. Printer settings and the export folder
 * are cached in fields, so a batch run asks for them only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Common.Entity.Reporting.StationsReport;
using rd = RBD.Client.Common.Entity.Reporting;
using System.Windows.Forms;
using RBD.Client.Services;
using RBD.Client.Domain;
using RBD.Client.Domain.Reporting;
using DevExpress.XtraEditors;
using System.Drawing.Printing;
using RBD.Common.Enums;
using System.IO;
using RBD.Common;
using System.Diagnostics;
using RBD.Client.Services.Reporting;
using ReportingService = RBD.Client.Services.Reporting.ReportingService;
using RBD.Client.Reporting;
using RBD.Client.Services.LogServices;
using RBD.Client.Forms.Reporting.StationsReport.MVP;
using RBD.Client.Forms.Reporting.StationsReport.MVP.ReportCreators;
using RBD.Client.Services.SeatingServices;
using RBD.Client.Domain.Extensions;

namespace RBD.Client.Forms.Reporting.MVP
{
    using StationsReport = RBD.Client.Common.Entity.Reporting.StationsReport;

    /// <summary>
    /// Presenter that keeps the stepping state between view events; every handler reads ReportItems
    /// and Step as left by ShowReport or by an earlier step.
    /// </summary>
    public class StationsReportPresenter : RBD.Client.MVP.Presenter<IStationsReport, Form>
    {
        /// <summary>
        /// Cached by ShowPrintDialog and reused by PrintPdf until the print-all handler clears it.
        /// </summary>
        private PrinterSettings _lastPrinterSettings;
        /// <summary>
        /// True when the export button started the run, false after the show button; it picks the
        /// export branch in ShowReportByStepNew.
        /// </summary>
        private bool _exportMode;
        /// <summary>
        /// Folder chosen once per print-all batch; it is cleared only when a batch runs to its end.
        /// </summary>
        private string _exportPath;
        /// <summary>
        /// Zero-based index into ReportItems of the next station to output; it equals
        /// ReportItems.Count once every station has been passed.
        /// </summary>
        private int? Step { get; set; }
        private int? StepsCount { get; set; }
        private List<StationsReportItem> ReportItems { get; set; }
        private List<StationsReportItem> ReportItemsVoice { get; set; }
        private List<StationsReportItem> ReportItemsGiaVerbal { get; set; }

        /// <summary>
        /// Resolved from the container on each access, not stored.
        /// </summary>
        public ProfileService Profile { get { return WinsdorContainer.GetContainer.Resolve<ProfileService>(); } }

        public StationsReportPresenter(Type form)
            : base(form)
        {
            // Every view action is routed to one handler here; the constructor must run before the
            // view raises any of them.
            View.OnShowReport += new EventHandler(View_OnShowReport);
            View.OnPrintNext += new EventHandler(View_OnPrintNext);
            View.OnPrintNextAll += new EventHandler(View_OnPrintNextAll);
            View.OnNext += new EventHandler(View_OnNext);
            View.OnSaveList += new EventHandler(View_OnSaveList);
            // Loading a list is handled by View_OnShowReportExport, which restores the saved
            // report list from the profile.
            View.OnLoadList += new EventHandler(View_OnShowReportExport);
            View.OnShowReportExport += View_OnExportReport;
        }

        /// <summary>
        /// Same as the show handler except that it sets export mode, so later steps copy PDFs to
        /// disk instead of previewing or printing.
        /// </summary>
        private void View_OnExportReport(object sender, EventArgs e)
        {
            _exportMode = true;
            ShowReport();
        }

        /// <summary>
        /// Shows the first station as the current step. It relies on ShowReport having set a
        /// non-empty ReportItems, Step 0 and StepsCount.
        /// </summary>
        private void StartShowReports()
        {
            var first = ReportItems.GetRange(0, 1);
            View.SetStep(StepsCount.Value, Step.Value, first[0].StationCode, first[0].StationName);
        }

        /// <summary>
        /// Skips the current station without producing output and moves the view to the next one.
        /// </summary>
        private void NextStep()
        {
            List<StationsReportItem> next = null;
            
            // Once the last station is reached there is no next item, and null code and name are
            // passed to the view to mark the end.
            if (Step + 1 < ReportItems.Count)
                next = ReportItems.GetRange(Step.Value + 1, 1);
            Step += 1;
            
            View.SetStep(StepsCount.Value, Step.Value, next == null ? null : (int?)next[0].StationCode, next == null ? null : next[0].StationName);
        }

        /// <summary>
        /// Builds the suggested PDF name from the region, station and exam date; the GIA-9 variant
        /// also includes the school code and a form tag.
        /// </summary>
        private string GetDefaultPdfFileName(StationsReportItem item)
        {
            if (Modules.IsRennefenGia9)
            {
                // Zero-padded formats: school code 123 becomes 000123 (a null code gives 000000)
                // and station 45 becomes 0045; the last part is OGE for the Ege test type and GVE
                // otherwise.
                return string.Format("{0}_OO_{1:000000}_PPE_{2:0000}_{3}_{4}.pdf", ServicesPresenter.Key.RegionCode, item.SchoolCode ?? 0, item.StationCode, View.SelectedExamDate, View.CurrentTestType == TestTypeCode.Ege ? "OGE" : "GVE");
            }
            else
            {
                return String.Format("{0}_PPE_{1:0000}_{2}.pdf", ServicesPresenter.Key.RegionCode, item.StationCode, View.SelectedExamDate);
            }
        }

        /// <summary>
        /// Deletes the files in the station report folder, so every step starts with that folder
        /// empty.
        /// </summary>
        private void ClearStationReportPath()
        {
            var di = new DirectoryInfo(ServicesPresenter.FolderService.StationReportPath);
            FileService.DeleteFiles(di);
        }

        private void WriteSeatingLog(Guid stationId)
        {
            SeatingLogService.StationReports(new[] { stationId }, View.SelectedExamDate);
        }

        /// <summary>
        /// Produces the output for the station at Step and advances Step. It returns false only
        /// when the output was cancelled or stopped, which ends a print-all loop.
        /// </summary>
        private bool ShowReportByStepNew(bool printAll)
        {
            var result = true;
            View.InProgress = true;
            ClearStationReportPath();
            // Step must be below ReportItems.Count, or GetRange throws.
            var stations = new List<StationsReportItem>() {ReportItems.GetRange(Step.Value, 1)[0]};
            var pdfFileName = GeneratePdf(stations);
            List<StationsReportItem> nextStation = null;
            // The next station is captured before Step moves, so the view can show what follows
            // once this output is done.
            if (Step + 1 < ReportItems.Count)
            {
                nextStation = ReportItems.GetRange(Step.Value + 1, 1);
            }

            // Step advances before the output is attempted, so a cancelled or failed output still
            // moves on to the next station.
            Step++;
            if (View.WithSeating) WriteSeatingLog(stations[0].StationId);

            // When seating exists, the journal is generated from the first exam only, with a
            // registration code built from that exam's planting date.
            if (stations[0].SeatingExists && stations[0].Exams.Any())
            {
                var regCode = Seat.RegistrationCode(stations[0].Exams.First().PlantingDate);
                ReportJournalRepository.GenerateReportWithSeating(stations[0].StationId, stations[0].Exams.First().ExamDate, (int)stations[0].Exams.First().TestTypeCode, regCode);
            }

            // An empty name means no form produced a file, or a form was shown interactively with
            // Ctrl held. In both cases the method returns here, before SetStep.
            if (string.IsNullOrEmpty(pdfFileName)) return true;

            var defaultFileName = GetDefaultPdfFileName(stations[0]);
            
            if (_exportMode)
            {
                // In a batch the folder is asked for once and every station's file goes there
                // under its default name.
                if (printAll)
                {
                    if (string.IsNullOrEmpty(_exportPath))
                    {
                        _exportPath = GetExportPath();
                    }

                    if (string.IsNullOrEmpty(_exportPath))
                    {
                        return false;
                    }

                    var fileName = Path.Combine(_exportPath, defaultFileName);

                    // An existing file with the same name halts the whole batch rather than
                    // overwriting it.
                    if (File.Exists(fileName))
                    {
                        MessageBox.Show(CurrentView, string.Format("В указанной директории уже сущетвуют файлы отчета.\n{0}", _exportPath), "Экспорт остановлен", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    // Copy and then delete, so the temporary merged PDF is not left in the temp
                    // location.
                    File.Copy(pdfFileName, fileName);
                    FileService.DeleteFile(pdfFileName);
                }
                else
                {
                    // A single export asks for the destination of each file separately.
                    SavePdfFileWithDialog(pdfFileName, defaultFileName);
                }
            }
            else if (View.HasPreview)
            {
                PreviewPdf(pdfFileName, defaultFileName);
            }
            else
            {
                // Only the print branch can fail here, when the print dialog is cancelled; preview
                // and single export always report success.
                result = PrintPdf(pdfFileName);
            }

            View.SetStep(StepsCount.Value, Step.Value, nextStation == null ? null : (int?)(nextStation[0].StationCode), nextStation == null ? null : nextStation[0].StationName);
            return result;
        }

        /// <summary>
        /// Lets the user save the temporary PDF under a chosen path. The source is deleted only
        /// when the dialog is confirmed.
        /// </summary>
        private void SavePdfFileWithDialog(string pdfFileName, string defaultPdfFileName)
        {
            var save = new SaveFileDialog();
            save.RestoreDirectory = true;
            save.Filter = "Файл PDF|*.pdf";
            save.FilterIndex = 1;
            save.FileName = defaultPdfFileName;

            if (save.ShowDialog(CurrentView) == DialogResult.OK)
            {
                // SaveFileDialog.FileName holds the full chosen path, so Path.Combine returns that
                // path unchanged.
                var destFileName = Path.Combine(save.InitialDirectory, save.FileName);
                File.Copy(pdfFileName, destFileName, true);
                FileService.DeleteFile(pdfFileName);
            }
        }

        /// <summary>
        /// Opens the PDF with whatever program the shell associates with it. If that fails, it
        /// offers to save the file instead.
        /// </summary>
        private void PreviewPdf(string pdfFileName, string defaultPdfFileName)
        {
            try
            {
                Process.Start(pdfFileName);
            }
            catch (Exception ex)
            {
                var result = MessageBox.Show(
                    CurrentView,
                    string.Format("Не удалось открыть отчет для просмотра.\nВозможно не установлена программа просмотра PDF файлов\n\nСведения:\n{0}\n\nСохранить файл для последующего просмотра?", ex.Message),
                    "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                if (result == DialogResult.Yes)
                {
                    SavePdfFileWithDialog(pdfFileName, defaultPdfFileName);
                }
            }
        }

        private bool PrintPdf(string pdfFileName)
        {
            // The dialog appears only when no settings are cached. A single print after an earlier
            // print reuses the same printer without asking.
            if (_lastPrinterSettings == null)
                if (!ShowPrintDialog())
                    return false;

            PdfHelper.PrintPdf(pdfFileName, _lastPrinterSettings);
            return true;
        }

        private void SetProgressTitle(StationReportListItem report)
        {
            string text = string.Format("Формирование отчета: {0}", report.ReportName);
            View.SetProgressTitle(text);
        }

        /// <summary>
        /// Rewrites data in place for mixed standard-and-voice runs, merging the written station
        /// item with its voice counterpart according to the report code. data must hold at least
        /// one item. If no voice item matches the station, data is left as it was.
        /// </summary>
        void MixFormPrepareDataSource(IList<StationsReportItem> data, StationsReport.StationReportCode reportCode)
        {
            var stationId = data.First().StationId;
            var voiceItem = ReportItemsVoice.FirstOrDefault(x => x.StationId == stationId);
            if (voiceItem == null)
            {
                return;
            }

            // For these forms the written copy keeps only auditoriums that the matching voice exam
            // does not use. The result is two items: the trimmed written copy, then the voice
            // item.
            if (reportCode == StationsReport.StationReportCode.Ppe51 || reportCode == StationsReport.StationReportCode.Ppe51Gve)
            {
                var exam51 = (StationsReportItem)data[0].Clone();

                foreach (var item in exam51.Exams)
                {
                    var exam = item;
                    var writtneExam = DatExams.Find(exam.ExamGlobalId).TryFindVoiceExam();
                    if (writtneExam != null)
                    {
                        var voiceExam = voiceItem.Exams.FirstOrDefault(x => x.ExamGlobalId == writtneExam.ExamGlobalID);
                        if (voiceExam != null)
                        {
                            var voiceAuditoriumIds = voiceExam.AvgAuditoriums.Select(x => x.AuditoriumId).ToArray();
                            // Auditoriums shared with the voice exam are removed from the cloned
                            // written exam. For example, written auditoriums A, B, C with voice
                            // auditoriums B, C leave only A.
                            exam.AvgAuditoriums.RemoveAll(x => voiceAuditoriumIds.Contains(x.AuditoriumId));
                        }
                    }
                }

                data.Clear();
                data.Add(exam51);
                data.Add(voiceItem);
            }
            else if (
                reportCode == StationsReport.StationReportCode.Ppe1mix 
                || reportCode == StationsReport.StationReportCode.Ppe141
                || reportCode == StationsReport.StationReportCode.Ppe142
                || reportCode == StationsReport.StationReportCode.Ppe62
                || reportCode == StationsReport.StationReportCode.Ppe16
                || reportCode == StationsReport.StationReportCode.Ppe61
                || reportCode == StationsReport.StationReportCode.Ppe131)
            {
                // For these summary forms the voice figures are folded into one written item, so
                // the report counts both forms together.
                var data141 = (StationsReportItem)data[0].Clone();
                foreach (var item in data141.Exams)
                {
                    var exam = item;
                    var voiceDatExam = DatExams.Find(exam.ExamGlobalId).TryFindVoiceExam();
                    if (voiceDatExam != null)
                    {
                        var voiceExam = voiceItem.Exams.FirstOrDefault(x => x.ExamGlobalId == voiceDatExam.ExamGlobalID);
                        if (voiceExam != null)
                        {
                            exam.Auditoriums += voiceExam.Auditoriums;
                            exam.LimitAuditoriums += voiceExam.LimitAuditoriums;
                            exam.TrainingAuditoriumsPlaning += voiceExam.TrainingAuditoriumsPlaning;
                            exam.VoiceAuditoriumsPlaning += voiceExam.VoiceAuditoriumsPlaning;
                            // Example: VoicePlacesShare 10, VoicePlacesLimit 2 and TrainingPlaces
                            // 3 add 15 to Places and 2 to LimitPlaces, and set
                            // WorkerPlacesCountInVoice to 12.
                            exam.Places += voiceExam.VoicePlacesShare + voiceExam.VoicePlacesLimit + voiceExam.TrainingPlaces;
                            exam.LimitPlaces += voiceExam.VoicePlacesLimit;
                            exam.TrainingPlaces += voiceExam.TrainingPlaces;
                            exam.WorkerPlacesCountInVoice = voiceExam.VoicePlacesShare + voiceExam.VoicePlacesLimit;
                        }
                    }
                }

                // Voice exams whose written counterpart is missing from the station are added as
                // clones labelled with the written subject.
                foreach (var voice in voiceItem.Exams)
                {
                    var voiceExam = voice;
                    var writtenDatExam = DatExams.Find(voiceExam.ExamGlobalId).TryFindWrittenExam();
                    if (writtenDatExam != null)
                    {
                        var writtenExam = data141.Exams.FirstOrDefault(x => x.ExamGlobalId == writtenDatExam.ExamGlobalID);
                        if (writtenExam == null)
                        {
                            var cloneExam = (StationsReportExamsItem)voiceExam.Clone();
                            cloneExam.SubjectCode = writtenDatExam.SubjectCode.SubjectCode;
                            cloneExam.SubjectName = writtenDatExam.SubjectCode.SubjectName;
                            cloneExam.Places = voiceExam.VoicePlacesShare + voiceExam.VoicePlacesLimit;
                            cloneExam.LimitPlaces = voiceExam.VoicePlacesLimit;
                            cloneExam.WorkerPlacesCountInVoice = voiceExam.VoicePlacesShare + voiceExam.VoicePlacesLimit;
                            if (
                                reportCode == StationsReport.StationReportCode.Ppe1mix
                                || reportCode == StationsReport.StationReportCode.Ppe62
                                || reportCode == StationsReport.StationReportCode.Ppe142
                                || reportCode == StationsReport.StationReportCode.Ppe16
                                )
                            {
                                // For these forms, existing exams with the same subject code or
                                // with a code 20 higher are dropped first. A clone with code 1
                                // removes exams coded 1 and 21.
                                data141.Exams.RemoveAll(x => x.SubjectCode == cloneExam.SubjectCode || x.SubjectCode - 20 == cloneExam.SubjectCode);
                            }

                            data141.Exams.Add(cloneExam);
                        }
                    }
                }

                data.Clear();
                data.Add(data141);
            }
            else
            {
                // Any other code reports only the voice item.
                data.Clear();
                data.Add(voiceItem);
            }
        }

        /// <summary>
        /// Moves a clone of the first station item to the end of data. Exams whose written
        /// counterpart is not in that clone take the written exam's subject code and name.
        /// </summary>
        private void FixSubjectCodeFoxMixExams(IList<StationsReportItem> data)
        {
            var data161 = (StationsReportItem)data[0].Clone();
            data.Remove(data[0]);
            data.Add(data161);
            // When data holds a single item, data[0] is now the clone, so this loop relabels the
            // clone's own exams.
            foreach (var item in data[0].Exams)
            {
                var writtenDatExam = DatExams.Find(item.ExamGlobalId).TryFindWrittenExam();
                if (writtenDatExam != null)
                {
                    var writtenExam = data161.Exams.FirstOrDefault(x => x.ExamGlobalId == writtenDatExam.ExamGlobalID);
                    if (writtenExam == null)
                    {
                        item.SubjectCode = writtenDatExam.SubjectCode.SubjectCode;
                        item.SubjectName = writtenDatExam.SubjectCode.SubjectName;
                    }
                }
            }
        }

        /// <summary>
        /// Renders every selected form for the given station into temporary PDFs and merges them
        /// into one new PDF. It returns that file's path, or an empty string when nothing was
        /// produced or a form was shown with Ctrl held.
        /// </summary>
        private string GeneratePdf(List<StationsReportItem> dataSource)
        {
            var pdfFilesInfo = new List<StationsReport.StationReportPdfFile>();
            View.SetProgress(0);

            var reports = View.SelectedReportItems.ToList();

            foreach (var report in reports)
            {
                // IKT forms are skipped for a station without an IKT exam. Like every skip in this
                // loop, it also skips the progress update.
                if (
                    (report.Code == StationsReport.StationReportCode.Ikt51
                    || report.Code == StationsReport.StationReportCode.Ikt53
                    || report.Code == StationsReport.StationReportCode.Ppe11Ikt
                    || report.Code == StationsReport.StationReportCode.Ppe131Ikt)
                    && dataSource[0].IktExamExists == false)
                {
                    continue;
                }

                SetProgressTitle(report);
                // A new list for each form, so the add and remove steps of the mixed-form
                // preparation do not change dataSource for the forms that follow.
                var data = new List<StationsReportItem>(dataSource);

                // Verbal layout is on for a verbal run. In mixed runs it is also turned on for
                // voice-data forms with the Verbal flag and for Ppe1mix, but never for Ppe62.
                bool ppe2Verbal = View.GiaForm == GiaForm.Verbal;

                if (Modules.IsUltimateGia9)
                {
                    if (View.GiaForm == GiaForm.StandardAndVoice)
                    {
                        if (report.SConfiguration.ContainsFlag(ShowConfiguration.UseVoiceData))
                        {
                            MixFormPrepareDataSource(data, report.Code);
                            if ((report.SConfiguration.ContainsFlag(ShowConfiguration.Verbal) || report.Code == StationsReport.StationReportCode.Ppe1mix) &&
                                report.Code != StationsReport.StationReportCode.Ppe62
                                )
                            {
                                ppe2Verbal = true;
                            }
                        }
                        else if (
                            report.Code == StationsReport.StationReportCode.Ppe51
                            || report.Code == StationsReport.StationReportCode.Ppe52
                            || report.Code == StationsReport.StationReportCode.Ppe52
                            || report.Code == StationsReport.StationReportCode.Ppe132Mash
                            || report.Code == StationsReport.StationReportCode.Ppe142
                            || report.Code == StationsReport.StationReportCode.Ppe16)
                        {
                            FixSubjectCodeFoxMixExams(data);
                        }
                    }
                }

                int gia9Form = StationsReportExtensions.GetExamForm(View);

                if (!string.IsNullOrEmpty(report.TemplateFileName))
                {
                    // This verbal form is skipped when every planting in every exam has
                    // AuditoriumLimitPotencial 1. All is true on empty sequences, so a station
                    // with no exams is skipped too.
                    if (report.Code == StationsReport.StationReportCode.Ppe52y && View.GiaForm == GiaForm.Verbal && data[0].Exams.All(x => x.Planting.All(y => y.AuditoriumLimitPotencial == 1)))
                        continue;

                    // With sorting by subject, each exam gets its own rendered report tagged with
                    // its subject code, so the merge step can group pages by subject.
                    if (View.SortBySubject &&
                        (report.Code != StationsReport.StationReportCode.Ppe52y || View.GiaForm != GiaForm.Verbal))
                    {
                        foreach (var d in data)
                        {
                            var mdata = d;
                            var exams = mdata.Exams;
                            // Forms common to the whole exam date are rendered once from the first
                            // exam and carry no subject code.
                            if (report.CommonByExamDate)
                            {
                                exams = exams.Take(1).ToList();
                            }

                            foreach (var item in exams)
                            {
                                var exam = item;

                                // An exam with no auditoriums yields no pages.
                                if (exam.AvgAuditoriumsCount == 0)
                                {
                                    continue;
                                }

                                var clone = (StationsReportItem) mdata.Clone();
                                clone.Exams.Clear();
                                clone.Exams.Add(exam);
                                var onestation = new List<StationsReportItem> {clone};
                                ReportingService report1 = PrepareReport(onestation, report.TemplateFileName, ppe2Verbal,
                                    gia9Form);
                                // Holding Ctrl opens the first rendered report in the interactive
                                // viewer and abandons the rest of the run.
                                if (Control.ModifierKeys == Keys.Control)
                                {
                                    report1.ShowReport(CurrentView);
                                    return string.Empty;
                                }
                                else
                                {
                                    var fileName = PathHelper.NewPdfFileName();
                                    report1.ExportReportSilence(fileName, ReportExportType.Pdf);
                                    var file = new StationsReport.StationReportPdfFile()
                                    {
                                        SubjectCode = report.CommonByExamDate ? (int?) null : exam.SubjectCode,
                                        FileName = fileName,
                                        ReportCode = report.Code
                                    };

                                        // The same file is listed report.Count times, multiplied
                                        // by the exam's auditorium count when copies go per
                                        // auditorium. Count 2 with 3 auditoriums lists it 6 times.
                                        if (View.ReportCountByAuditoriums && report.Code.GetInfo().ByAuditoriumCount)
                                        {
                                            for (int idx = 0; idx < report.Count; ++idx)
                                            {
                                                for (int idax = 0; idax < exam.AvgAuditoriumsCount; ++idax)
                                                {
                                                    pdfFilesInfo.Add(file);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            for (int idx = 0; idx < report.Count; ++idx)
                                            {
                                                pdfFilesInfo.Add(file);
                                            }
                                        }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without subject sorting, a per-auditorium form is still rendered per
                        // exam, because the copy count depends on each exam's auditoriums.
                        if (View.ReportCountByAuditoriums && report.Code.GetInfo().ByAuditoriumCount)
                        {
                            var mdata = data[0];
                            var exams = mdata.Exams;

                            foreach (var item in exams)
                            {
                                var exam = item;

                                if (exam.AvgAuditoriumsCount == 0)
                                {
                                    continue;
                                }

                                var clone = (StationsReportItem) mdata.Clone();
                                clone.Exams.Clear();
                                clone.Exams.Add(exam);
                                var onestation = new List<StationsReportItem> {clone};
                                ReportingService report1 = PrepareReport(onestation, report.TemplateFileName, ppe2Verbal,
                                    gia9Form);
                                if (Control.ModifierKeys == Keys.Control)
                                {
                                    report1.ShowReport(CurrentView);
                                    return string.Empty;
                                }
                                else
                                {
                                    var fileName = PathHelper.NewPdfFileName();
                                    report1.ExportReportSilence(fileName, ReportExportType.Pdf);
                                    var file = new StationsReport.StationReportPdfFile()
                                    {
                                        SubjectCode = report.CommonByExamDate ? (int?) null : exam.SubjectCode,
                                        FileName = fileName,
                                        ReportCode = report.Code
                                    };
                                    for (int idx = 0; idx < report.Count; ++idx)
                                    {
                                        for (int idax = 0; idax < exam.AvgAuditoriumsCount; ++idax)
                                        {
                                            pdfFilesInfo.Add(file);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Otherwise a single report covers the whole station; in seating mode,
                            // exams without auditoriums are left out of it.
                            var clone = (StationsReportItem) data[0].Clone();
                            if (View.WithSeating)
                            {
                                clone.Exams.RemoveAll(x => x.AvgAuditoriumsCount == 0);
                            }
                            var onestation = new List<StationsReportItem> {clone};
                            ReportingService report1 = PrepareReport(onestation, report.TemplateFileName, ppe2Verbal,
                                gia9Form);
                            if (Control.ModifierKeys == Keys.Control)
                            {
                                report1.ShowReport(CurrentView);
                                return string.Empty;
                            }
                            else
                            {
                                var fileName = PathHelper.NewPdfFileName();
                                report1.ExportReportSilence(fileName, ReportExportType.Pdf);
                                var file = new StationsReport.StationReportPdfFile()
                                {
                                    SubjectCode = null,
                                    FileName = fileName,
                                    ReportCode = report.Code
                                };
                                for (int idx = 0; idx < report.Count; ++idx)
                                {
                                    pdfFilesInfo.Add(file);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Forms without a template are built by a creator chosen by report code. A
                    // code with no creator contributes nothing.
                    var creator = ReportCreatorFactory.GetCreator(report.Code);
                    if (creator != null)
                    {
                        var files = creator.Execute(View, data).ToArray();

                        // In per-auditorium mode only the creator's first file is used, repeated
                        // for each exam's auditoriums and tagged with that exam's subject.
                        if (View.ReportCountByAuditoriums && report.Code.GetInfo().ByAuditoriumCount)
                        {
                            foreach (var item in data[0].Exams)
                            {
                                var exam = item;
                                for (int idx = 0; idx < report.Count; ++idx)
                                {
                                    for (int idax = 0; idax < exam.AvgAuditoriumsCount; ++idax)
                                    {
                                        pdfFilesInfo.Add(new StationsReport.StationReportPdfFile()
                                        {
                                            FileName = files[0].FileName,
                                            ReportCode = files[0].ReportCode,
                                            SubjectCode = exam.SubjectCode
                                        });
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (int idx = 0; idx < report.Count; ++idx)
                            {
                                // This form lists the creator's first file once per exam with that
                                // exam's subject, so subject sorting can place it beside each
                                // subject's pages.
                                if (report.Code == StationsReport.StationReportCode.Ppe1204Mash && data[0].Exams.Any())
                                {
                                    foreach (var item in data[0].Exams)
                                    {
                                        var exam = item;
                                        pdfFilesInfo.Add(new StationsReport.StationReportPdfFile()
                                        {
                                            FileName = files[0].FileName,
                                            ReportCode = files[0].ReportCode,
                                            SubjectCode = exam.SubjectCode
                                        });
                                    }
                                }
                                else
                                {
                                    pdfFilesInfo.AddRange(files);
                                }
                            }
                        }
                    }
                }

                // Progress counts finished forms out of one more than their number, leaving the
                // last share for the merge. With 3 forms it reads 25, 50, 75 and then 100 after
                // merging.
                var isStepByStep = reports.IndexOf(report);
                decimal progress = ((decimal) isStepByStep + 1)/(decimal) (reports.Count + 1)*100;
                View.SetProgress((int) progress);
            }

            View.SetProgressTitle("Завершение формирования отчетов...");

            string file1window;
            // Nothing to merge gives an empty string, which the caller takes as no output for this
            // station.
            if (!pdfFilesInfo.Any()) file1window = string.Empty;
            else
            {
                string fileName = PathHelper.NewPdfFileName();
                var names = pdfFilesInfo.Select(x => x.FileName).ToArray();

                // Sorting orders files by ascending subject code, and files without a subject go
                // last. Subjects 5, 2, none, 5 give the order 2, 5, 5, none.
                if (View.SortBySubject)
                {
                    var pdfSortedFilesInfo = new List<StationsReport.StationReportPdfFile>();
                    var subjectCodes =
                        pdfFilesInfo.Where(x => x.SubjectCode.HasValue)
                            .Select(x => x.SubjectCode.Value)
                            .Distinct()
                            .OrderBy(x => x);
                    foreach (var subjectCode in subjectCodes)
                    {
                        pdfSortedFilesInfo.AddRange(pdfFilesInfo.Where(x => x.SubjectCode == subjectCode));
                    }

                    pdfSortedFilesInfo.AddRange(pdfFilesInfo.Where(x => !x.SubjectCode.HasValue));
                    names = pdfSortedFilesInfo.Select(x => x.FileName).ToArray();
                }

                // The parts are merged in list order, so repeated entries become repeated copies,
                // and the parts are then deleted.
                PdfHelper.ConcatenatePdfs(names, fileName);
                FileService.DeleteFiles(names);

                View.SetProgressTitle(string.Empty);
                View.SetProgress(100);
                file1window = fileName;
            }

            return file1window;
        }

        /// <summary>
        /// Loads the template with its parameters and the single data source named reportItems.
        /// Each call sets the full parameter set on the shared reporting service.
        /// </summary>
        ReportingService PrepareReport(List<StationsReportItem> dataSource, string reportName, bool isVerbal, int examForm)
        {
            return ServicesPresenter.ReportingSerivce
                .AddParam("without_seating", View.WithoutSeating)
                .AddParam("with_seating", View.WithSeating)
                .AddParam("seating_exists", dataSource[0].SeatingExists)
                .AddParam("sv_printDirectorFIO", View.PrintDirectorFIO)
                .AddParam("sv_printAgent", View.PrintAgentFIO)
                .AddParam("sv_managerAutoSet", true)
                .AddParam("sv_audNumber", View.AudNumber)
                .AddParam("IsVerbal", isVerbal)
                .AddParam("examForm", examForm)
                .AddParam("sv_withPreview", View.HasPreview ? "1" : "0")
                .AddDataSource("reportItems", dataSource)
                .LoadReport(reportName);
        }

        /// <summary>
        /// Returns the chosen folder, or an empty string when the dialog is cancelled. An empty
        /// string stops the print-all batch.
        /// </summary>
        private string GetExportPath()
        {
            var folderDlg = new FolderBrowserDialog();

            if (folderDlg.ShowDialog() == DialogResult.OK)
            {
                return folderDlg.SelectedPath;
            }

            return string.Empty;
        }

        /// <summary>
        /// Caches the chosen printer settings only when the dialog is confirmed; a cancel leaves
        /// the cache unchanged and returns false.
        /// </summary>
        private bool ShowPrintDialog()
        {
            using (var dlg = new PrintDialog())
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    _lastPrinterSettings = dlg.PrinterSettings;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Loads the stations that match the view's filter and restarts stepping at the first one.
        /// Nothing changes when no form is selected.
        /// </summary>
        private void ShowReport()
        {
            if (View.SelectedReports == 0)
            {
                XtraMessageBox.Show(CurrentView, "Должна быть выбрана хотя бы одна отчетная форма", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var report = new RBD.Client.Reporting.StationsReport();

            // Both seating options selected pass null; otherwise the WithSeating value passes, so
            // WithoutSeating alone or neither option gives false.
            bool? withSeating = View.WithoutSeating && View.WithSeating ? null : (bool?)View.WithSeating;

            var items = report.GetItems(withSeating, View.SelectedGovernmentIds, View.SelectedStations, View.SelectedExamGlobalIds, View.GiaForm).ToList();

            // When the filter matches nothing, ReportItems, Step and StepsCount keep their previous values.
            if (items == null || items.Count == 0)
            {
                XtraMessageBox.Show(CurrentView, "Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // ReportItems, Step and StepsCount are reset together, so stepping always starts over
            // at the first station of the new list.
            ReportItems = items;

            Step = 0;
            StepsCount = ReportItems.Count();

            StartShowReports();
        }

        /// <summary>
        /// Adds voice data into each written station item: the voice auditoriums, auditorium
        /// assignments for voice workers, and plantings for voice participants missing from the
        /// written exam.
        /// </summary>
        private void SelvotorStandardAndVoiceProcessing()
        {
            foreach (var item in ReportItems)
            {
                var stationId = item.StationId;
                // First throws when ReportItemsVoice has no item with this station id.
                var voiceItem = ReportItemsVoice.First(x => x.StationId == stationId);

                foreach (var exam141 in item.Exams)
                {
                    // Every written exam gets the auditoriums of all voice exams at the station,
                    // not just those of its own voice counterpart.
                    exam141.AvgAuditoriumsMixVoice = new List<SRAuditoriumsItem>();
                    voiceItem.Exams.ForEach(x => exam141.AvgAuditoriumsMixVoice.AddRange(x.AvgAuditoriums));
                    var voiceDatExam = DatExams.Find(exam141.ExamGlobalId).TryFindVoiceExam();
                    var voiceExam = voiceDatExam == null ? null : voiceItem.Exams.FirstOrDefault(x => x.ExamGlobalId == voiceDatExam.ExamGlobalID);
                    if (voiceExam != null)
                    {
                        // A voice worker without an auditorium takes the auditorium of the same
                        // worker in the written exam, when that one is set.
                        var workers = voiceExam.Workers.Where(x => x.AuditoriumId == Guid.Empty);
                        foreach (var worker in workers)
                        {
                            var worker141 = exam141.Workers.FirstOrDefault(x => x.StationWorkerId == worker.StationWorkerId);
                            if (worker141 != null && worker141.AuditoriumId != Guid.Empty)
                            {
                                worker.AuditoriumId = worker141.AuditoriumId;
                                worker.AuditoriumCode = worker141.AuditoriumCode;
                            }
                        }

                        // A voice participant already planted in the written exam is not added
                        // again, which keeps each participant once per exam.
                        foreach (var plan in voiceExam.PlantingVoice)
                        {
                            if (!exam141.Planting.Any(x => x.ParticipantId == plan.ParticipantId))
                            {
                                // The copied planting uses the voice exam's id, and the training
                                // auditorium code is filled from the voice auditorium code.
                                exam141.Planting.Add(new StationsReportPlantingItem()
                                {
                                    AuditoriumCode = plan.AuditoriumCode,
                                    AuditoriumId = plan.AuditoriumId,
                                    AuditoriumName = plan.AuditoriumName,
                                    Col = plan.Col,
                                    DocumentNumber = plan.DocumentNumber,
                                    DocumentSeries = plan.DocumentSeries,
                                    ExamDate = plan.ExamDate,
                                    ExamGlobalId = voiceExam.ExamGlobalId,
                                    Name = plan.Name,
                                    ManagerFIO = plan.ManagerFIO,
                                    PClass = plan.PClass,
                                    ParticipantId = plan.ParticipantId,
                                    PlacesCount = plan.PlacesCount,
                                    QueueNumber = plan.QueueNumber,
                                    Row = plan.Row,
                                    SchoolCode = plan.SchoolCode,
                                    SchoolName = plan.SchoolName,
                                    SchoolId = plan.SchoolId,
                                    SecondName = plan.SecondName,
                                    StationId = plan.StationId,
                                    SubjectCode = plan.SubjectCode,
                                    SubjectName = plan.SubjectName,
                                    Surname = plan.Surname,
                                    TrainingAuditoriumCode = plan.VoiceAuditoriumCode,
                                    VoiceAuditoriumCode = plan.VoiceAuditoriumCode,
                                    VoiceAuditoriumId = plan.VoiceAuditoriumId,
                                    VoiceAuditoriumName = plan.VoiceAuditoriumName,
                                });

                                // The voice auditorium is added to the written exam only once, and
                                // only if the voice exam lists it.
                                if (!exam141.AvgAuditoriums.Any(x => x.AuditoriumId == plan.VoiceAuditoriumId))
                                {
                                    var avgAudr = voiceExam.AvgAuditoriums.FirstOrDefault(x => x.AuditoriumId == plan.VoiceAuditoriumId);
                                    if (avgAudr != null)
                                    {
                                        exam141.AvgAuditoriums.Add(avgAudr);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears export mode so that steps preview or print the output.
        /// </summary>
        private void View_OnShowReport(object sender, EventArgs e)
        {
            _exportMode = false;
            ShowReport();
        }

        /// <summary>
        /// Outputs only the current station; the result is ignored because the single step has
        /// nothing further to stop.
        /// </summary>
        private void View_OnPrintNext(object sender, EventArgs e)
        {
            ShowReportByStepNew(false);
        }

        private void View_OnPrintNextAll(object sender, EventArgs e)
        {
            // Clearing the cached settings makes each batch ask for a printer once, at its first
            // printed station.
            _lastPrinterSettings = null;
            // Loops until every station is done or a step returns false. Step is advanced inside
            // ShowReportByStepNew.
            while (Step < ReportItems.Count)
            {
                var result = ShowReportByStepNew(true);
                // Lets the UI process messages between stations so the window stays responsive
                // during long batches.
                Application.DoEvents();
                if (!result)
                    return;
            }

            // Reached only when the batch finishes. After an early stop the folder stays set, and
            // a later batch reuses it without asking.
            _exportPath = string.Empty;
        }

        private void View_OnNext(object sender, EventArgs e)
        {
            NextStep();
        }

        /// <summary>
        /// Stores the current report list in the profile under the same key that the load handler
        /// reads.
        /// </summary>
        private void View_OnSaveList(object sender, EventArgs e)
        {
            Profile.SerializeToXML("StationsReportParameters", View.ReportList);
        }

        /// <summary>
        /// Restores the saved report list only when the profile holds one; otherwise the view keeps
        /// its current list.
        /// </summary>
        private void View_OnShowReportExport(object sender, EventArgs e)
        {
            if (Profile.HasValue("StationsReportParameters"))
            {
                View.ReportList = Profile.GetObject<StationsPrm>("StationsReportParameters");
            }
        }

    }
}
