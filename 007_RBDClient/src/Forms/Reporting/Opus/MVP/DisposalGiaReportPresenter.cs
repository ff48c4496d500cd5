/*
 * Two presenters for the interview-by-school report dialog that differ only in title and report
 * name. Each constructor sets the title and hides the participant count. Prepare requires a
 * selected exam, runs PrimaryOpusSchoolInfoQuery with the exam, MOYO, ATE and school filters, and
 * loads the exam record for the header parameters. When rows come back, it returns the reporting
 * service with region, wave, date, subject and row-count parameters plus the rows as reportItems;
 * otherwise it warns and returns null.
 */
using System;
using System.Windows.Forms;
using Castle.ActiveRecord;
using DevExpress.XtraEditors;
using RBD.Client.Domain;
using RBD.Client.Domain.Reporting;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Services.Reporting;
using RBD.Common.Extensions;

namespace RBD.Client.Forms.Reporting.Opus.MVP
{
    public class DisposalGiaReportPresenter : ReportPresenter<IInterviewBySchoolReportDialog, Form>
    {
        public DisposalGiaReportPresenter(Type form)
            : base(form)
        {
            View.FormTitle = "ИС-09 Акт об удалении участника";
            View.ParticipantCountVisible = false;
        }

        protected override string ReportName
        {
            get { return "IV09_Disposal"; }
        }

        protected override ReportingService Prepare()
        {
            // Without an exam there is nothing to filter or head the report by, so the user is
            // prompted and null is returned before any query runs.
            if (!View.SelectedExam.HasValue)
            {
                XtraMessageBox.Show(CurrentView, "Укажите дату проведения.", "Предупреждение",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }

            var query = new PrimaryOpusSchoolInfoQuery(View.SelectedExam, View.SelectedMoyo, View.SelectedAte, View.SchoolIds);
            var data = query.Execute();

            // The exam is looked up before the row check, so its wave, date and subject are
            // fetched even when no rows match.
            var exam = ActiveRecordBase<DatExams>.Find(View.SelectedExam);

            if (data.Length > 0)
            {
                // ExamDate is a string parsed with DateTime.Parse under the current culture and
                // then shortened; subject reads as code, dash, name; sv_itemscount carries the
                // number of rows.
                return ServicesPresenter.ReportingSerivce
                    .AddParam("RegionCode", ServicesPresenter.Key.RegionCode)
                    .AddParam("wave", exam.WaveObjectCode.WaveName)
                    .AddParam("examDate", DateTime.Parse(exam.ExamDate).ToShortDate())
                    .AddParam("subject", exam.SubjectCode.SubjectCode + " - " + exam.SubjectCode.SubjectName)
                    .AddParam("sv_itemscount", data.Length)
                    .AddDataSource("reportItems", data);
            }
            else
            {
                XtraMessageBox.Show(CurrentView,
                                    "Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр",
                                    "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // Reached after the warning when no rows match; null means no report.
            return null;
        }
    }

    /// <summary>
    /// Follows the same flow as DisposalGiaReportPresenter, for the early-completion act
    /// IV08_RespectableCause.
    /// </summary>
    public class SchoolRescpectableCauseGiaReportPresenter : ReportPresenter<IInterviewBySchoolReportDialog, Form>
    {
        public SchoolRescpectableCauseGiaReportPresenter(Type form)
            : base(form)
        {
            View.FormTitle = "ИС-08 Акт о досрочном завершениии";
            View.ParticipantCountVisible = false;
        }

        protected override string ReportName
        {
            get { return "IV08_RespectableCause"; }
        }

        protected override ReportingService Prepare()
        {
            if (!View.SelectedExam.HasValue)
            {
                XtraMessageBox.Show(CurrentView, "Укажите дату проведения.", "Предупреждение",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }

            var query = new PrimaryOpusSchoolInfoQuery(View.SelectedExam, View.SelectedMoyo, View.SelectedAte, View.SchoolIds);
            var data = query.Execute();

            var exam = ActiveRecordBase<DatExams>.Find(View.SelectedExam);

            if (data.Length > 0)
            {
                return ServicesPresenter.ReportingSerivce
                    .AddParam("RegionCode", ServicesPresenter.Key.RegionCode)
                    .AddParam("wave", exam.WaveObjectCode.WaveName)
                    .AddParam("examDate", DateTime.Parse(exam.ExamDate).ToShortDate())
                    .AddParam("subject", exam.SubjectCode.SubjectCode + " - " + exam.SubjectCode.SubjectName)
                    .AddParam("sv_itemscount", data.Length)
                    .AddDataSource("reportItems", data);
            }
            else
            {
                XtraMessageBox.Show(CurrentView,
                                    "Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр",
                                    "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return null;
        }
    }
}
