/*
 * Base presenter for the interview reports, filtering by ATE, MSU, a set of schools and an exam
 * taken from the view. GetData runs InterviewBySchoolReport with those filters. Prepare warns and
 * returns null when nothing is found; otherwise GetPreparedReport attaches the parameters and
 * rows. ExportReport reuses the same query and writes either one file per school, under an
 * MSU_<GovernmentCode> subfolder, or a single file. View_OnParamsChanged refreshes the participant
 * count, but this class hides the count and never subscribes it; derived presenters do both.
 */
using System;
using System.Collections.Generic;
using RBD.Client.MVP;
using RBD.Common;
using System.Windows.Forms;
using RBD.Client.Services.Reporting;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Client.Domain;
using RBD.Common.Extensions;
using RBD.Client.Common.Entity.Reporting.Opus;
using System.IO;
using RBD.Common.Enums;
using RBD.Client.Forms.Reporting.Planing.MVP;
using DevExpress.XtraEditors;
using System.Linq;
using System.Collections;

namespace RBD.Client.Forms.Reporting.Opus.MVP
{
    public class InterviewBySchoolPresenter : ReportPresenter<IInterviewBySchoolReportDialog, Form>
    {
        public InterviewBySchoolPresenter(Type form)
            : base(form)
        {
            // Count and page fields start hidden; subclasses that need the count switch it back
            // on.
            View.ParticipantCountVisible = false;
            View.PageCountVisible = false;
        }

        /// <summary>
        /// The count is recomputed only while the count field is visible and an exam is chosen. In
        /// every other case it is set to null, so a count from an earlier filter is not left on
        /// screen.
        /// </summary>
        protected void View_OnParamsChanged(object sender, EventArgs e)
        {
            if (this.View.ParticipantCountVisible && this.View.SelectedExam != null)
            {
                // The count query uses the same four filters as GetData, so the count matches the
                // rows the report would print.
                this.View.ParticipantCount = new InterviewParticipantCountReport()
                {
                    AreaId = this.View.SelectedAte,
                    GovernmentId = this.View.SelectedMoyo,
                    SchoolIds = this.View.SchoolIds,
                    ExamGlobalId = this.View.SelectedExam.Value
                }.ExecuteScalar();
            }
            else
            {
                this.View.ParticipantCount = null; 
            }
        }

        /// <summary>
        /// Переопределил перегрузку функции для проверки на выбор экзамена
        /// </summary>
        protected override bool CheckBeforeRunReport()
        {
            // GetData reads SelectedExam.Value, so an exam must be chosen before any data is
            // requested; this check refuses to continue with an info message when it is not.
            if (View.SelectedExam == null)
            {
                this.View.ShowInfoMessage("Выберите экзамен");
                return false;
            }
            return true;
        }
     protected override string ReportName
        {
            get { return "IV01_InterviewBySchool"; }
        }

        protected void NotFoundDataMessage()
        {
            XtraMessageBox.Show(CurrentView, "Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// This query is shared by Prepare and ExportReport. It needs SelectedExam to be non-null.
        /// </summary>
        public InterviewBySchoolItem[] GetData()
        {
            InterviewBySchoolReport report = new InterviewBySchoolReport()
            {
                AreaId = View.SelectedAte,
                GovernmentId = View.SelectedMoyo,
                SchoolIds = View.SchoolIds,
                ExamGlobalId = View.SelectedExam.Value
            };

            return report.Execute();
        }

        protected override ReportingService Prepare()
        {
            InterviewBySchoolItem[] reportItems = GetData();
            if (reportItems.Length == 0)
            {
                NotFoundDataMessage();
                return null;
            }

            return GetPreparedReport(reportItems);
        }

        /// <summary>
        /// These parameters serve both the preview and every exported file. Because sv_itemscount
        /// is the length of the array passed in, a per-school export reports only that school's row
        /// count.
        /// </summary>
        private ReportingService GetPreparedReport(InterviewBySchoolItem[] reportItems)
        {
            DatExams exam = DatExams.Find(View.SelectedExam);

            return ServicesPresenter.ReportingSerivce
                .AddParam("RegionCode", ServicesPresenter.Key.RegionCode)
                .AddParam("examDate", DateTime.Parse(exam.ExamDate).ToShortDate())
                .AddParam("subject", exam.SubjectCode.SubjectName)
                .AddParam("sv_itemscount", reportItems.Length)
                .AddDataSource("reportItems", reportItems);
        }
        protected override void ExportReport()
        {
            //Диалог параметров вывода
            if (_exportSettingDialog == null)
            {
                // Получение настроек вывода
                _exportSettingDialog = new VerifyReportExportSettingsDialog
                {
                    ExportType = ReportExportType.Excel,
                    SingleFileText = "Одну ведомость с учетом разбивки по ОО",
                    MultiFileText = "Все ведомости с учетом разбивки по ОО",
                };
            }
            var dialogResult = _exportSettingDialog.ShowDialog(CurrentView);

            // Only Cancel stops the export; any other dialog result goes on.
            if (dialogResult == DialogResult.Cancel) return;

            // The folder is checked before the data query runs, so a bad path costs no database
            // work.
            if (!Directory.Exists(_exportSettingDialog.ExportPath))
            {
                XtraMessageBox.Show("Папка для экспорта задана некорректно.", "Внимание");
                return;
            }

            InterviewBySchoolItem[] data = GetData();
            if (data == null) return;
            var s = _exportSettingDialog;
            if (_exportSettingDialog.SplitFiles)
            {
                // Rows are grouped by SchoolCode and each group becomes its own report. For
                // example, rows for schools 101, 101 and 205 give two files, OO_101 and OO_205.
                foreach (var group in data.GroupBy(x => x.SchoolCode))
                {
                    string fileName = ConstructFileName(group, s);
                    GetPreparedReport(group.ToArray())
                        .LoadReport(ReportName)
                        .ExportReportSilence(fileName, s.ExportType);
                }
            }
            else
            {
                var report = GetPreparedReport(data).LoadReport(ReportName);
                string ext = GetExtention(s.ExportType);
                // In single-file mode the name comes from the loaded report's GenerateFileName
                // plus the extension for the chosen export type, placed directly in the export
                // folder.
                var fileName = string.Format("{0}.{1}", report.GenerateFileName(), ext);
                report.ExportReportSilence(Path.Combine(_exportSettingDialog.ExportPath, fileName), s.ExportType);
            }
            XtraMessageBox.Show("Отчеты успешно сформированы.");
        }

        /// <summary>
        /// Builds ExportPath/MSU_&lt;GovernmentCode&gt;/OO_&lt;SchoolCode&gt;.&lt;ext&gt; from the
        /// group's first row. For example, GovernmentCode 12 and SchoolCode 345 give
        /// ExportPath/MSU_12/OO_345.&lt;ext&gt;. The subfolder is created if it does not exist yet.
        /// </summary>
        private string ConstructFileName(IEnumerable<InterviewBySchoolItem> reportItems, IVerifyReportExportSettings settings)
        {
            var first = reportItems.First();
            string ext = GetExtention(settings.ExportType);
            string mcu = string.Format("MSU_{0}", first.GovernmentCode);
            string msuDir = Path.Combine(settings.ExportPath, mcu);
            Directory.CreateDirectory(msuDir);
            string fileName = string.Format("OO_{0}.{1}", first.SchoolCode, ext);

            return Path.Combine(msuDir, fileName);
        }
}


}
