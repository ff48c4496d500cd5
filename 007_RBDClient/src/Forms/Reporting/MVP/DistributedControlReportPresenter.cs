/*
 * Builds the distributed-control report: it refuses to run without a selected exam, loads report
 * rows for that exam and the Moyo, Ate, kind and flag filters, and hands them with header
 * parameters to the reporting service under a fixed layout name.
 */
using System;
using System.Windows.Forms;
using Castle.ActiveRecord;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services.Reporting;
using RBD.Common.Extensions;

namespace RBD.Client.Forms.Reporting.MVP
{
    public class DistributedControlReportPresenter : Planing.MVP.ReportPresenter<IDistributedControlReport, Form>
    {
        public DistributedControlReportPresenter(Type form)
            : base(form)
        {
        }

        protected override string ReportName
        {
            get { return "K02_DistributedControlReport"; }
        }

        protected override bool CheckBeforeRunReport()
        {
            // Prepare relies on a selected exam, so the run stops here with a prompt.
            if (!View.SelectedExam.HasValue)
            {
                View.ShowInfoMessage("Выберите экзамен (этап, предмет, дата экзамена)");
                return false;
            }
            return true;
        }

        protected override ReportingService Prepare()
        {
            var reportData = DistributedControlReport.GetItems(View.SelectedExam, View.SelectedMoyo, View.SelectedAte,
                View.UndividedOnly.Value, View.RerportKind, View.NotEmpty);
            // When no rows match, the user is warned and null is returned instead of a service.
            if (reportData.Length == 0)
            {
                XtraMessageBox.Show("Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }
            // The exam record feeds the report header; ExamDate is held as text and parsed, so it
            // must be in a form DateTime.Parse accepts.
            var exam = DatExams.Find(View.SelectedExam);
            // Boolean options reach the layout as "1"/"0" strings, and the kind is passed as its
            // integer value.
            return ServicesPresenter.ReportingSerivce
                .AddParam("sv_doublegroup", View.DoubleGroup.Value ? "1" : "0")
                .AddParam("sv_oudetailed", View.OUDetailed.Value ? "1" : "0")
                .AddParam("sv_grouptype", (int) View.RerportKind)
                .AddParam("wave", exam.WaveObjectCode.WaveName)
                .AddParam("examDate", DateTime.Parse(exam.ExamDate).ToShortDate())
                .AddParam("subject", exam.SubjectCode.SubjectCode + " - " + exam.SubjectCode.SubjectName)
                .AddDataSource("reportItems", reportData);
        }
    }
}
