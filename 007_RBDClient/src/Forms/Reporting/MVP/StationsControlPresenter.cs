/*
 * Builds the stations control report: reads the region, the Moyo and Ate selections and the
 * grouping kind from the view, loads the matching items, then hands them to the reporting service.
 */
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services.Reporting;

using System.Windows.Forms;

namespace RBD.Client.Forms.Reporting.MVP {
    public class StationsControlPresenter : ReportPresenter<IStationsControlReport, Form> {
        public StationsControlPresenter(System.Type form)
            : base(form) {
        }

        protected override string ReportName {
            get { return "PF08_StationsControl"; }
        }

        protected override ReportingService Prepare() {
            StationsControlReport report = new StationsControlReport(View.SelectedRegion);
            // Items come from the constructor's region, narrowed by the Moyo and Ate selections.
            var items = report.GetItems(View.SelectedMoyo, View.SelectedAte);
            // The grouping kind is passed as its int value.
            return ServicesPresenter.ReportingSerivce
                .AddParam("sv_itemscount", items.Count)
                .AddParam("sv_grouptype", (int)View.RerportKind).AddDataSource("reportItems", items);
        }
    }
}
