/*
 * Presenter for the SB07_StationPlacesReport. Prepare runs StationPlacesReportQuery with the
 * view's SelectedMoyo and SelectedAte. It rewrites each item's VerbalPlaces through
 * PreparationAuditoryVolumePolicy, then passes grouping and display flags along with the items to
 * the shared reporting service.
 */
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Domain.Queryes;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Reporting.ReportQueries;
using RBD.Client.Services.Reporting;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.MVP
{
    public class StationPlacesReportPresenter : ReportPresenter<IStationPlacesReport, System.Windows.Forms.Form>
    {
        public StationPlacesReportPresenter(System.Type form) : base(form) { }

        protected override string ReportName 
            => "SB07_StationPlacesReport";

        protected override ReportingService Prepare()
        {
            var items = (new StationPlacesReportQuery(View.SelectedMoyo, View.SelectedAte).Execute());
            // VerbalPlaces is overwritten in place with the result GetAuditoriumVoiceVolume gives
            // for its current value.
            items.Do(x => x.VerbalPlaces = PreparationAuditoryVolumePolicy.GetAuditoriumVoiceVolume(x.VerbalPlaces));
            // An empty result shows a warning and returns null instead of a service. Boolean view
            // options go to the report as 1 or 0; e.g. DoubleGroup true gives sv_doublegroup 1.
            if (items.Length > 0)
            {
                return ServicesPresenter.ReportingSerivce
                    .AddParam("sv_grouptype", (int)View.RerportKind)
                    .AddParam("sv_doublegroup", View.DoubleGroup ? 1 : 0)
                    .AddParam("sv_detailed", View.StationDetailed ? 1 : 0)
                    .AddDataSource("reportItems", items);
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр", "Предупреждение", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return null;
            }
        }
    }
}
