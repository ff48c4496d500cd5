using System.Windows.Forms;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services.Reporting;

namespace RBD.Client.Forms.Reporting.MVP
{
    /// <summary>
    /// Builds the K-06 readiness report for one exam: per authority or per district (the
    /// dialog's grouping kind), narrowed by the chosen authority and district.
    /// </summary>
    public class ReadyToExamReportPresenter : ReportPresenter<IReadyToExamReport, Form>
    {
        public ReadyToExamReportPresenter(System.Type form)
            : base(form)
        {
        }

        protected override string ReportName
        {
            get
            {
                // The distribution setting chooses between two report templates, as for K-04/K-08.
                return ConfigService.IsDistribGia9 ? "K06g_ReadyToExamReport" : "K06_ReadyToExamReport";
            }
        }

        /// <summary>
        /// Stops the run before any query when no exam has been chosen.
        /// </summary>
        protected override bool CheckBeforeRunReport()
        {
            if (!View.SelectedExam.HasValue)
            {
                View.ShowInfoMessage("Выберите экзамен (этап, предмет, дата экзамена)");
                return false;
            }
            return true;
        }

        protected override ReportingService Prepare()
        {
            var items = ReadyToExamReport.GetItems(View.SelectedExam.Value, View.SelectedMoyo, View.SelectedAte, View.RerportKind, CurrentView);
            return ServicesPresenter.ReportingSerivce
                .AddParam("sv_itemscount", items.Length)
                .AddParam("sv_grouptype", (int)View.RerportKind)
                .AddDataSource("reportItems", items);
        }
    }
}
