using System;
using System.Windows.Forms;
using RBD.Client.MVP;
using RBD.Client.Services;

namespace RBD.Client.Forms.MVP
{
    /// <summary>
    /// Presenter of the data-collection window (ContentForm): the window gets a new id, becomes
    /// the active form for the shared events and opens on the given task panel.
    /// </summary>
    public class ContentFormPresenter : Presenter<IContentForm, Form>
    {
        public ContentFormPresenter(Type form)
            : this(form, null)
        {
        }

        public ContentFormPresenter(Type form, ContentFormStartup? startupItem)
            : base(form)
        {
            GlobalEvents.ActiveFormId = View.FormId = Guid.NewGuid();
            View.FormStartupItem = startupItem;
        }

        public Guid FormId
        {
            get { return View.FormId; }
        }

        public static GlobaEventsServiceManager GlobalEvents
        {
            // Resolved from the container on every access.
            get { return WinsdorContainer.GetContainer.Resolve<GlobaEventsServiceManager>(); }
        }
    }
}
