/*
 * Presenter for the PF02_GovernmentControl report. The constructor sets the view's caption.
 * Prepare loads GovernmentControlReport items for the selected region and returns the shared
 * reporting service, with their count as sv_itemscount and the items as reportItems.
 */
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services.Reporting;

namespace RBD.Client.Forms.Reporting.MVP
{
    public class GovernmentControlPresenter : ReportPresenter<INoFilterReport, System.Windows.Forms.Form>
    {
        public GovernmentControlPresenter(System.Type form) : base(form)
        {
            View.FormCaption = "ПФ-02 Справочник ОИВ/МСУ";
        }

        protected override ReportingService Prepare()
        {
            var report = new GovernmentControlReport(View.SelectedRegion);
            var items = report.GetItems();

            return ServicesPresenter.ReportingSerivce
                .AddParam("sv_itemscount", (object)items.Count)
                .AddDataSource("reportItems", items);
        }

        protected override string ReportName => "PF02_GovernmentControl";
    }
}
