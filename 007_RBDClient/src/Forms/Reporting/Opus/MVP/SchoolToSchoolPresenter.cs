/*
 * Builds the school-to-school report as an override of ReportPresenter's hooks.
 * CheckBeforeRunReport stops the run when no exam is chosen. Prepare then queries connected and
 * disconnected item rows for the selected exam, MOYO and ATE, and loads the exam record. It
 * returns the reporting service with wave, date, subject and report-kind parameters plus both row
 * sets as data sources.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Services.Reporting;
using RBD.Client.Domain;
using RBD.Client.Reporting;
using RBD.Common.Extensions;
using RBD.Client.Extensions;
using Castle.ActiveRecord;
using RBD.Client.Common.Entity.Reporting.Opus;
using DevExpress.XtraEditors;

namespace RBD.Client.Forms.Reporting.Opus.MVP
{

    public class SchoolToSchoolPresenter : ReportPresenter<ISchoolToSchoolReport, Form>
    {
        public SchoolToSchoolPresenter(Type form)
            : base(form)
        {
        }

        /// <summary>
        /// Fixed identifier that the base class uses for this report.
        /// </summary>
        protected override string ReportName
        {
            get
            {
                return "OP02_SchoolToSchoolReport";
            }
        }

        protected override bool CheckBeforeRunReport()
        {
            // Prepare reads SelectedExam.Value without a check, so this guard must pass before
            // Prepare runs.
            if (View.SelectedExam == null)
            {
                View.ShowInfoMessage("Выберите экзамен (этап, предмет, дата экзамена)");
                return false;
            }
            return true;
        }

        protected override ReportingService Prepare()
        {
            // Rows are filtered by the exam id together with the current MOYO and ATE selections.
            var items = SchoolToSchoolReport.GetItemsConnected(View.SelectedExam.Value, View.SelectedMoyo, View.SelectedAte);
            // Both lists are always queried, even when the connected list turns out empty.
            var items2 = SchoolToSchoolReport.GetItemsDisconnected(View.SelectedExam.Value, View.SelectedMoyo, View.SelectedAte);
            // The exam's wave, subject and date properties are read below without null checks.
            DatExams exam = ActiveRecordBase<DatExams>.Find(View.SelectedExam);
            // The report runs when either list has rows; the "no records" warning is shown only
            // when both are empty.
            if (items.Length > 0 || items2.Length > 0)
                return ServicesPresenter.ReportingSerivce
                    .AddParam("wave", exam.WaveObjectCode.WaveName)
                    .AddParam("examDate", DateTime.Parse(exam.ExamDate).ToShortDate())
                    .AddParam("subject", exam.SubjectCode.SubjectCode + @" - " + exam.SubjectCode.SubjectName)
                    .AddParam("sv_reportkind", (int)View.RerportKind)
                    .AddDataSource("reportItemsConnected", items)
                    .AddDataSource("reportItemsDisconnected", items2);
            else
            {
                XtraMessageBox.Show(CurrentView, "Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр", "Предупреждение", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                // Null stands for "nothing to report" after the user has been warned.
                return null;
            }
        }

    }
}
