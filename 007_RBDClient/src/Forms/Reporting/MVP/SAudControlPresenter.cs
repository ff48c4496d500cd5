/*
 * Prepare builds the data for the report named by ReportName. It loads the items of a report
 * object for the view's selected region, filtered by government, area and station. It then hands
 * the reporting service the item count, the grouping kind as an int, and the items.
 */
using System;
using System.Linq;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.Forms.Reporting;
using System.Windows.Forms;
using RBD.Client.Reporting;
using RBD.Client.Services.Reporting;
using RBD.Common.Enums;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Reporting.MVP
{
    public class SAudControlPresenter : ReportPresenter<ISAudControlReport, Form>
    {
        public SAudControlPresenter(Type form) : base(form) 
        {
        }

        protected override string ReportName
        {
            get { return @"PF09_SAudControl"; }
        }

        protected override ReportingService Prepare()
        {
            var report = new SAudControlReport(View.SelectedRegion);
            var items = report.GetItems(View.SelectedGovernment, View.SelectedArea, View.SelectedStation); 

            // The AddParam and AddDataSource calls chain, so the returned service carries both
            // parameters and the data source together.
            return ServicesPresenter.ReportingSerivce
                .AddParam("sv_itemscount", items.Count)
                .AddParam("sv_grouptype", (int)View.RerportKind)
                .AddDataSource("reportItems", items);
        }
    }
}
