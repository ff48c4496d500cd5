/*
 * Builds the participants-quantity report. Waves are loaded into the view when it raises Load. On
 * a run, Prepare picks one of four queries by the grouping kind, each given the same Moyo, Ate, Oy
 * and wave filters, and passes the rows with the kind's description to the reporting service.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services.Reporting;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.MVP
{
    public class ParticipantsQuantityReportPresenter : Planing.MVP.ReportPresenter<IParticipantsQuantityReport, Form>
    {
        public ParticipantsQuantityReportPresenter(Type form)
            : base(form)
        {
            View.Load += View_Load;

            View.OnShowReport += delegate
            {
            };
        }

        private void View_Load(object sender, EventArgs e)
        {
            // The wave list is fetched again on each Load.
            View.WavesList = DatWaves.FindNameEntityAll();
        }

        protected override string ReportName
        {
            get { return "ParticipantsQuantityReport"; }
        }

        protected override ReportingService Prepare()
        {
            ParticipantsQuantityEntity[] items;
            // Kinds map one to one to queries, e.g. ReportDataType.Town runs ReportItemsTown; any
            // other kind, such as School, throws ArgumentOutOfRangeException instead of building a
            // report.
            switch (View.RerportKind)
            {
                case ReportDataType.MOUO:
                    items = ParticipantsQuantityReporting.ReportItemsGov(View.SelectedMoyo, View.SelectedAte, View.SelectedOy, View.SelectedWave);
                    break;
                case ReportDataType.ATE:
                    items = ParticipantsQuantityReporting.ReportItemsArea(View.SelectedMoyo, View.SelectedAte, View.SelectedOy, View.SelectedWave);
                    break;
                case ReportDataType.MOuOSchool:
                    items = ParticipantsQuantityReporting.ReportItemsSchool(View.SelectedMoyo, View.SelectedAte, View.SelectedOy, View.SelectedWave);
                    break;
                case ReportDataType.Town:
                    items = ParticipantsQuantityReporting.ReportItemsTown(View.SelectedMoyo, View.SelectedAte, View.SelectedOy, View.SelectedWave);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("sender");
            }
            // reportKind carries the enum's description text, not its number, and the rows are
            // passed on even when the array is empty.
            return ServicesPresenter.ReportingSerivce
                .AddParam("reportKind", View.RerportKind.GetDescription())
                .AddDataSource("reportItems", items);
        }
    }
}
