/*
 * Prepares the OP08_RespectableCause report from the filter held by the ISchoolTotalCheckReport
 * view. Prepare refuses to run without an exam and then queries school rows by exam, Moyo, area
 * and schools. It returns a configured reporting service when rows exist, otherwise it shows a
 * warning and returns null.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Domain;
using RBD.Client.Domain.Reporting;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Services.Reporting;
using RBD.Common.Extensions;

namespace RBD.Client.Forms.Reporting.Opus.MVP
{
    public class SchoolRescpectableCauseReportPresenter : ReportPresenter<ISchoolTotalCheckReport, Form>
    {
        public SchoolRescpectableCauseReportPresenter(System.Type form)
            : base(form)
        {
            // DialogTitle only sets the form's Text, so this replaces the designer caption.
            View.DialogTitle = "ИС-08 Акт о дострочном завершениии";
        }

        protected override string ReportName
        {
            get { return "OP08_RespectableCause"; }
        }

        protected override ReportingService Prepare()
        {
            // This check must come first because the exam lookup below dereferences
            // SelectedExam.Value.
            if (View.SelectedExam == null)
            {
                XtraMessageBox.Show(
                    CurrentView,
                    "Укажите вид работы и дату проведения.",
                    "Предупреждение",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return null;
            }

            // The query and the exam lookup both run before the empty-result check, so an empty
            // filter still costs one database round.
            var items = new PrimaryOpusSchoolInfoQuery(View.SelectedExam, View.SelectedMoyo, View.SelectedArea, View.SelectedOy).Execute();

            var exam = DatExams.Find(View.SelectedExam.Value);

            if (items.Length > 0)
            {
                // Parameters are chained onto the shared reporting service, and sv_itemscount
                // always equals the number of rows handed in as reportItems.
                return ServicesPresenter.ReportingSerivce
                    .AddParam("RegionCode", ServicesPresenter.Key.RegionCode)
                    .AddParam("wave", exam.WaveObjectCode.WaveName)
                    .AddParam("examDate", DateTime.Parse(exam.ExamDate).ToShortDate())
                    .AddParam("subject", exam.SubjectCode.SubjectCode + " - " + exam.SubjectCode.SubjectName)
                    .AddParam("sv_itemscount", items.Length)
                    .AddDataSource("reportItems", items);
            }

            // This point is reached only when the query returned zero rows.
            XtraMessageBox.Show(
                CurrentView,
                "Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр",
                "Предупреждение",
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
            return null;
        }
    }
}
