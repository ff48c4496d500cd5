/*
 * Presenter for the PF05_PCenterControl report. Prepare builds PCenterControlReport for the region
 * chosen in the view. The shared reporting service it returns gets the item count under
 * sv_itemscount and the items as the reportItems data source.
 */
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services.Reporting;

namespace RBD.Client.Forms.Reporting.MVP
{
    public class PCenterControlPresenter : ReportPresenter<INoFilterReport, System.Windows.Forms.Form>
    {
        public PCenterControlPresenter(System.Type form) : base(form)
        {
            View.FormCaption = "ПФ-05 Справочник ППОИ";
        }

        protected override ReportingService Prepare()
        {
            var report = new PCenterControlReport(View.SelectedRegion);
            var items = report.GetItems();

            return ServicesPresenter.ReportingSerivce
                .AddParam("sv_itemscount", (object)items.Count)
                .AddDataSource("reportItems", items);
        }

        protected override string ReportName => "PF05_PCenterControl";
    }
}
