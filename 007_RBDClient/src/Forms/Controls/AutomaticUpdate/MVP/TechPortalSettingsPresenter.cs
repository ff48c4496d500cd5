/*
 * Connects a settings view for the technical portal and automatic updates to the shared
 * configuration service. The constructor subscribes to the view's events. On load, the view is
 * filled from ConfigService, and the two save events write values back. One save path stores the
 * address, credentials and update schedule and then reinitializes the portal service. The other
 * stores only the download folder and the auto-download flag. Checking the connection or checking
 * for updates first requires the server field to be a domain name or an IP address.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Client.Services;
using RBD.Client.Services.TechnicalPortal;

namespace RBD.Client.Forms.Controls.AutomaticUpdate.MVP
{
	class TechPortalSettingsPresenter : Presenter<ITechPortalSettingsView, UserControl>
	{
		public TechPortalSettingsPresenter(Type form) : base(form)
		{
			// View is used right after the base constructor runs, so it must already be available
			// by then.
			View.OnCheckSetting += View_OnCheckSetting;
			View.OnCheckUpdate += View_OnCheckUpdate;
			View.OnSaveTechPortal += View_OnSaveTechPortal;
			View.Load += View_Load;

			View.OnSaveAutoUpdate += View_OnSaveAutoUpdate;
		}

		void View_OnSaveAutoUpdate(object sender, EventArgs e)
		{
			// Only the folder and the auto-download flag are saved here. SaveSettings writes the
			// remaining fields.
			ServicesPresenter.ConfigService.UpdateStoragePath = View.Folder;
			ServicesPresenter.ConfigService.AutomaticDownloadUpdate = View.AutoDownload;
		}
		void View_OnSaveTechPortal(object sender, EventArgs e)
		{
			// Configuration is written before the portal service is reinitialized.
			SaveSettings();
			ServicesPresenter.TechPortalService.Initialize();
		}
		void View_Load(object sender, EventArgs e)
		{
			View.Server = ServicesPresenter.ConfigService.TechPortalAddress;
			View.UserName = ServicesPresenter.ConfigService.TechPortalUser;
			View.Password = ServicesPresenter.ConfigService.TechPortalPassword;
			View.Folder = ServicesPresenter.ConfigService.UpdateStoragePath;
			View.AutoDownload = ServicesPresenter.ConfigService.AutomaticDownloadUpdate;
			View.PeriodicTime = ServicesPresenter.ConfigService.UpdatePeriodicTime;
			View.AtTime = ServicesPresenter.ConfigService.UpdateAtTime;
			View.AtTimeEnabled = ServicesPresenter.ConfigService.UpdateAtTimeEnabled;
			View.StartupEnabled = ServicesPresenter.ConfigService.UpdateStartupEnabled;
			View.PeriodicEnabled = ServicesPresenter.ConfigService.UpdatePeriodicEnabled;
		}
		bool CheckServerAddress()
		{
			// The address is accepted if either validator passes. Otherwise an error is shown and
			// false is returned, and both callers then stop.
			if (DataValidators.IsDomainName(View.Server) || DataValidators.IsIpAddress(View.Server))
				return true;
			((IShowMessage)View).ShowErrorMessage("Должно быть указано имя сервера или его ip адрес");
			return false;
		}
		void View_OnCheckUpdate(object sender, EventArgs e)
		{
			if (!CheckServerAddress())
				return;
			ServicesPresenter.AutoUpdateService.BeginCheckUpdates();
			ServicesPresenter.AutoUpdateService.ShowUpdateDialog();
		}
		void View_OnCheckSetting(object sender, EventArgs e)
		{
			if (!CheckServerAddress())
				return;

			// The test button stays disabled while the test runs; the result handler enables it
			// again.
			View.TestSettingsButtonEnable = false;
			try
			{
				// The test runs synchronously, and its result is passed straight to the result
				// handler with a null sender instead of arriving through the service event.
				TechPortalResult result = ServicesPresenter.TechPortalService.TestConnection(View.Server, View.UserName, View.Password);
				TechPortalService_OnTestConnectionResult(null, new TechPortalResultEventArgs(result));
			}
			catch (Exception exception)
			{
				// Any failure during the test is shown as the full exception text.
				XtraMessageBox.Show(exception.ToString());
			}
		}


		void TechPortalService_OnTestConnectionResult(object sender, TechPortalResultEventArgs e)
		{
			// The handler detaches itself from the service event, so a later raise of that event
			// does not run it.
			ServicesPresenter.TechPortalService.OnTestConnectionResult -= TechPortalService_OnTestConnectionResult;
			EventHandler act = delegate
			{
				View.TestSettingsButtonEnable = true;
				View.CheckResult(e.Result);
			};
			// Control updates are wrapped in a delegate and passed to ViewInvoke instead of being
			// touched directly.
			View.ViewInvoke(act);
		}
		/// <summary>
		/// Folder and AutoDownload are not written here; View_OnSaveAutoUpdate saves them.
		/// </summary>
		void SaveSettings()
		{
			ServicesPresenter.ConfigService.TechPortalAddress = View.Server;
			ServicesPresenter.ConfigService.TechPortalUser = View.UserName;
			ServicesPresenter.ConfigService.TechPortalPassword = View.Password;
			ServicesPresenter.ConfigService.UpdatePeriodicTime = View.PeriodicTime;
			ServicesPresenter.ConfigService.UpdateAtTime = View.AtTime;
			ServicesPresenter.ConfigService.UpdateAtTimeEnabled = View.AtTimeEnabled;
			ServicesPresenter.ConfigService.UpdateStartupEnabled = View.StartupEnabled;
			ServicesPresenter.ConfigService.UpdatePeriodicEnabled = View.PeriodicEnabled;
		}
	}
}
