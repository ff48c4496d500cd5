/*
 * Presenter for the PF04_SchoolControl report, backed by an ISchoolControlReport view. Unlike the
 * directory presenters, it sets no caption and filters items by the view's SelectedMoyo and
 * SelectedAte as well as its region.
 */
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services.Reporting;

namespace RBD.Client.Forms.Reporting.MVP
{
    public class SchoolControlPresenter : ReportPresenter<ISchoolControlReport, System.Windows.Forms.Form>
    {
        public SchoolControlPresenter(System.Type form) : base(form)
        {
        }

        protected override string ReportName
            => "PF04_SchoolControl";

        protected override ReportingService Prepare()
        {
            var report = new SchoolControlReport(View.SelectedRegion);
            var items = report.GetItems(View.SelectedMoyo, View.SelectedAte);

            // sv_grouptype carries the grouping choice as the integer value of RerportKind, next
            // to the item count.
            return ServicesPresenter.ReportingSerivce
                .AddParam("sv_itemscount", (object)items.Count)
                .AddParam("sv_grouptype", (int)View.RerportKind)
                .AddDataSource("reportItems", items);
        }
    }

}
