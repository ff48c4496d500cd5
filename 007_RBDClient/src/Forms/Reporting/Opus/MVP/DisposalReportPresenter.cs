/*
 * Prepares the disposal act report from the filters chosen in the dialog. When no exam is chosen
 * it warns and returns null. Otherwise it runs PrimaryOpusSchoolInfoQuery with the exam, MSU, area
 * and school selections and loads the matching exam record. When rows are found, it adds region
 * code, wave name, exam date, subject and row count as parameters, and the rows as the
 * "reportItems" source, to the shared reporting service. When no rows match it shows a warning and
 * returns null instead.
 */
using System;
using RBD.Client.MVP;
using RBD.Common;
using System.Windows.Forms;
using RBD.Client.Services.Reporting;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Client.Domain;
using RBD.Common.Extensions;
using RBD.Client.Domain.Reporting;
using RBD.Client.Common.Entity.Reporting.Opus;
using RBD.Common.Enums;
using RBD.Client.Forms.Reporting.Planing.MVP;
using DevExpress.XtraEditors;

namespace RBD.Client.Forms.Reporting.Opus.MVP
{
    /// <summary>
    /// Report - ИС-09 Акт об удалении участника
    /// </summary>
    public class DisposalReportPresenter : ReportPresenter<ISchoolTotalCheckReport, Form>
    {
        /// <summary>
        /// Primary class constructor.
        /// </summary>
        public DisposalReportPresenter(Type form) : base(form)
        {
            // The title is set after the base constructor, which is where View becomes available.
            View.DialogTitle = "ИС-09 Акт об удалении участника";
        }

        protected override string ReportName
        {
            get { return "OP09_Disposal"; }
        }

        protected override ReportingService Prepare()
        {
            if (this.View.SelectedExam == null)
            {
                XtraMessageBox.Show(CurrentView, "Укажите вид работы и дату проведения.", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }

            // The four view selections act as one combined filter; an unselected filter is passed
            // as it stands to the query.
            var reportItems = new PrimaryOpusSchoolInfoQuery(this.View.SelectedExam, this.View.SelectedMoyo, this.View.SelectedArea, this.View.SelectedOy).Execute();
            // The exam record is looked up by the same id used for the query, so its wave, date
            // and subject describe the rows being printed.
            var exam = DatExams.Find(this.View.SelectedExam);

            if (reportItems.Length > 0)
            {
                // The exam date is stored as text, so it is parsed and then shortened with the
                // ToShortDate extension; the subject is shown as its code joined to its name with
                // " - ".
                return ServicesPresenter.ReportingSerivce
                        .AddParam("RegionCode", ServicesPresenter.Key.RegionCode)
                        .AddParam("wave", exam.WaveObjectCode.WaveName)
                        .AddParam("examDate", DateTime.Parse(exam.ExamDate).ToShortDate())
                        .AddParam("subject", exam.SubjectCode.SubjectCode + " - " + exam.SubjectCode.SubjectName)
                        .AddParam("sv_itemscount", reportItems.Length)
                        .AddDataSource("reportItems", reportItems);
            }
            else
            {
                XtraMessageBox.Show(CurrentView, "Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }


        }
    }
}
