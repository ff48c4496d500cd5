/*
 * Drives the technical-portal connection dialog. On load it fills the server, user and password
 * fields from the config service. On Connect it tests the entered credentials synchronously; on
 * success it saves them, closes the view and reinitializes the portal service, otherwise it shows
 * the result. A result passed in before the view has loaded is applied once loading finishes.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.MVP;
using RBD.Client.Services.TechnicalPortal;

namespace RBD.Client.Forms.Controls.AutomaticUpdate.MVP
{
    internal class TechPortalConnectPresenter : Presenter<ITechPortalConnectDialog, Form>
    {
        /// <summary>
        /// Set at the end of View_Load; tells SetConnectResult whether the Load event has already
        /// fired.
        /// </summary>
        private bool _viewIsLoaded;

        public TechPortalConnectPresenter(Type form) : base(form)
        {
            View.Load += View_Load;
            View.OnConnect += View_OnConnect;
        }

        private void View_OnConnect(object sender, EventArgs e)
        {
            TechPortalResult result;
            // The test runs on the UI thread, so a wait cursor is shown until it returns.
            using (new WaitCursor())
            {
                result = TechPortalService.TestConnection(View.Server, View.UserName, View.Password);
            }

            if (result == TechPortalResult.Ok)
            {
                // The new settings are stored before TechPortalService.Initialize is called below.
                ServicesPresenter.ConfigService.TechPortalAddress = View.Server;
                ServicesPresenter.ConfigService.TechPortalUser = View.UserName;
                ServicesPresenter.ConfigService.TechPortalPassword = View.Password;
                View.Close();
                TechPortalService.Initialize();
            }
            else
            {
                View.SetConnectResult(result);
                XtraMessageBox.Show(result.GetDescription());
            }
        }

        private void View_Load(object sender, EventArgs e)
        {
            View.Server = ServicesPresenter.ConfigService.TechPortalAddress;
            View.UserName = ServicesPresenter.ConfigService.TechPortalUser;
            View.Password = ServicesPresenter.ConfigService.TechPortalPassword;
            _viewIsLoaded = true;
        }

        public void SetConnectResult(TechPortalResult result)
        {

            // Before load, the result is applied by an extra Load handler; it is added after
            // View_Load, so it runs after the fields are filled.
            if (_viewIsLoaded) View.SetConnectResult(result); else View.Load += (s, e) => View.SetConnectResult(result);
        }

        private static ITechPortalService TechPortalService
        {
            // Resolved from the container on each access rather than cached.
            get { return WinsdorContainer.GetContainer.Resolve<ITechPortalService>(); }
        }
    }
}
