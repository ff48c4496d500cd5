using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services.Reporting;

namespace RBD.Client.Forms.Reporting.MVP
{
    /// <summary>
    /// Builds report PF10: participants whose mandatory fields are not filled, narrowed by the
    /// authority, district or school chosen in the dialog and grouped by its grouping kind, with
    /// the participants that have no school.
    /// </summary>
    public class ParticipantControlPresenter : ReportPresenter<IParticipantControlReport, System.Windows.Forms.Form>
    {
        public ParticipantControlPresenter(System.Type form) : base(form)
        {
        }

        protected override string ReportName
            => "PF10_ParticipantControl";

        protected override ReportingService Prepare()
        {
            var report = new ParticipantControlReport(View.SelectedRegion);
            var items = report.GetItems(View.SelectedGovernment, View.SelectedArea, View.SelectedSchool);
            var withoutSchool = report.GetSPItems();

            return ServicesPresenter.ReportingSerivce
                .AddParam("sv_itemscount", items.Length)
                .AddParam("sv_grouptype", (int)View.RerportKind)
                .AddDataSource("reportItems", items)
                .AddDataSource("spLinkItems", withoutSchool);
        }
    }
}
