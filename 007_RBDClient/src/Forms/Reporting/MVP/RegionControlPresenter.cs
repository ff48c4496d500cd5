/*
 * Presenter for the PF01_RegionControl report. Besides the item count and the reportItems data
 * source that the other directory presenters also send, Prepare adds a region heading parameter.
 */
using RBD.Client.Domain;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services.Reporting;

namespace RBD.Client.Forms.Reporting.MVP
{
    public class RegionControlPresenter : ReportPresenter<INoFilterReport, System.Windows.Forms.Form>
    {
        public RegionControlPresenter(System.Type form) : base(form)
        {
            View.FormCaption = "ПФ-01 Справочник РЦОИ/ГЭК";
        }

        protected override ReportingService Prepare()
        {
            var report = new RegionControlReport(View.SelectedRegion);
            var items = report.GetItems();
            // The report query gets the view's region as it is, even when null, but the heading
            // falls back to the key's region code when no region is picked; e.g. code 77 yields
            // "77 - " followed by the name RbdRegions.Find returns for 77.
            var region = View.SelectedRegion.HasValue
                                  ? View.SelectedRegion.Value
                                  : ServicesPresenter.Key.RegionCode;

            return ServicesPresenter.ReportingSerivce
                .AddParam("region", string.Concat(region, " - ", RbdRegions.Find(region).RegionName))
                .AddParam("sv_itemscount", (object)items.Count)
                .AddDataSource("reportItems", items);
        }

        protected override string ReportName => "PF01_RegionControl";
    }
}
