/*
 * Gives each reporting form a new Guid, stored both on the view and as GlobalEvents.ActiveFormId,
 * and passes the optional startup item to the view. GlobalEvents resolves the event manager from
 * the Windsor container on every access.
 */
using System;
using RBD.Client.Services;
using RBD.Client.MVP;

namespace RBD.Client.Forms.MVP
{
    public class ReportingFormPresenter:Presenter<IReportingForm,System.Windows.Forms.Form>
    {
        public ReportingFormPresenter(Type form,ReportingFormStartupItem? item):base(form)
        {
            GlobalEvents.ActiveFormId = View.FormId = Guid.NewGuid();
            View.StartupItem = item;
            View.Load += (o,e) => { };
        }

        public Guid FormId
        {
            get { return View.FormId; }
        }

		public static GlobaEventsServiceManager GlobalEvents
		{
			get { return WinsdorContainer.GetContainer.Resolve<GlobaEventsServiceManager>(); }
		}
    }
}
