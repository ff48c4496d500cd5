/*
 * Gives each planning view a new Guid, records it as the active form in a global events service
 * resolved from the container, and passes an optional startup item to the view.
 */
using System;
using System.Windows.Forms;
using RBD.Client.MVP;

namespace RBD.Client.Forms.MVP
{
    public class PlanningFormPresenter : Presenter<IPlanningForm, Form>
    {
        protected PlanningFormPresenter(Type form) : this(form, null)
        {
        }

        public PlanningFormPresenter(Type form, PlanningFormStartupItem? item) : base(form)
        {
            // The same Guid goes to the view and to the service, so the newest constructed form
            // becomes the active one.
            GlobalEvents.ActiveFormId = View.FormId = Guid.NewGuid();
            View.StartupItem = item;
        }

        public Guid FormId
        {
            get { return View.FormId; }
        }

        public static Services.GlobaEventsServiceManager GlobalEvents
        {
            // Resolved again on every access rather than cached here.
            get { return WinsdorContainer.GetContainer.Resolve<Services.GlobaEventsServiceManager>(); }
        }
    }
}
