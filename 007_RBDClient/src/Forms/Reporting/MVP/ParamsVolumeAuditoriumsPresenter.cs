/*
 * Prepares a report on auditorium volumes. It runs a query filtered by the view's SelectedMoyo,
 * SelectedAte and SelectedStations. When rows come back, it passes the report kind and the
 * double-group and station-detail flags as integer parameters, with the rows as the data source.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Reporting.ReportQueries;
using RBD.Client.Services.Reporting;

// ReSharper disable once CheckNamespace

namespace RBD.Client.Forms.Reporting.MVP
{
    public class ParamsVolumeAuditoriumsPresenter : ReportPresenter<IParamsVolumeAuditoriumsReport, Form>
    {
        public ParamsVolumeAuditoriumsPresenter(Type form) : base(form)
        {
        }

        protected override string ReportName { get { return "SB11_ParamsVolumeAuditoriumsReport"; } }

        protected override ReportingService Prepare()
        {
            var source = new ParamsVolumeAuditoriumsQuery(View.SelectedMoyo, View.SelectedAte, View.SelectedStations).Execute();
            // An empty result shows a warning and returns null instead of a reporting service.
            if (source.Length > 0)
                return ServicesPresenter.ReportingSerivce
                    .AddParam("sv_grouptype", (int)View.RerportKind)
                    .AddParam("sv_doublegroup", View.DoubleGroup ? 1 : 0)
                    .AddParam("sv_detailed", View.StationDetailed ? 1 : 0)
                    .AddDataSource("reportItems", source);
            XtraMessageBox.Show(@"Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return null;
        }
    }
}
