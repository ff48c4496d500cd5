/*
 * Builds the IV04_ExpertDraft report with a data source of placeholder rows, one for each copy the
 * view asks for, through the shared reporting service.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Reporting.MVP
{
    public class ExpertDraftReportPresenter : ReportPresenter<IExpertDraftReportView, Form>
    {
        public ExpertDraftReportPresenter(Type form)
            : base(form)
        {
        
        }

        protected override string ReportName
        {
            get { return "IV04_ExpertDraft"; }
        }

        protected override Services.Reporting.ReportingService Prepare()
        {
            // The array holds only zeros and is only there for its length, so the report gets
            // View.Copies rows; for example, 3 copies gives three rows.
            return ServicesPresenter.ReportingSerivce
                .AddDataSource("items", new int[View.Copies]);            
        }
    }
}
