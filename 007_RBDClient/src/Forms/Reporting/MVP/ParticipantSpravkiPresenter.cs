/*
 * Builds the M01 report of participant certificates. When the form loads, the wave list is filled
 * from every stored wave. Prepare then queries participants with the view's filters for place,
 * certificate, limited ability, date, search mode and wave, and passes the rows and their count to
 * the reporting service.
 */
using System;
using System.Windows.Forms;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Client.Domain.Reporting;
using RBD.Client.Services.Reporting;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Common;

namespace RBD.Client.Forms.Reporting.MVP
{
    public class ParticipantSpravkiPresenter : ReportPresenter<IParticipantSpravkiReport, Form>
    {
        public ParticipantSpravkiPresenter(Type form)
            : base(form)
        {
            // Subscribing in the constructor fills the wave list when the form loads, before the
            // user can choose a wave filter.
            View.Load += View_Load;
        }

        private void View_Load(object sender, EventArgs e)
        {
            
            View.WavesList = DatWaves.FindNameEntityAll();
        }

        protected override string ReportName
        {
            get { return "M01_ParticipantSpravki"; }
        }

        protected override ReportingService Prepare()
        {
            // If no school is selected, SchoolIds gets an empty array instead of null.
            var reportQuery = new ParticipantSpravkiReportQuery
            {
                MsuId = View.SelectedGovernment,
                AteId = View.SelectedArea,
                SchoolIds = View.SelectedSchool.HasValue
                                ? new[] { View.SelectedSchool.Value }
                                : new Guid[] { },
                HasSpravka = View.HasSpravka,
                LimitPotencial = View.LimitPotencial,
                DateTo = View.DateTo,
                SearchEqualType = View.SearchEqualType,
                WaveCode= View.SelectedWave
            };
            var items = reportQuery.Execute();
            // ItemCount is taken from the same array that is given as the items data source, so
            // the count always matches the rows.
            return ServicesPresenter.ReportingSerivce
                .AddDataSource("items", items)
                .AddParam("ItemCount", items.Length);
        }
    }
}
