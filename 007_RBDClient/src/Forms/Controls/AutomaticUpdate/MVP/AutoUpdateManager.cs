/*
 * Connects the update service's events to one AutoUpdateState that the status-bar observer and the
 * update dialog both read. The constructor builds the state and the status-bar observer,
 * subscribes to every AutoUpdateService event, and only then initializes TechPortalService. Each
 * service event becomes a SetState or AddMessage call on the shared state, and the views react to
 * those changes. The modal dialog is created on first use and then reused. While it is open,
 * manual mode is on and the status bar is disabled, and closing it reverses both.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.MVP;
using RBD.Client.Services.TechnicalPortal;

namespace RBD.Client.Forms.Controls.AutomaticUpdate.MVP
{
    class AutoUpdateManager : ServicesPresenter
    {
        /// <summary>
        /// Null until the first OpenDialog call and never reset here, so the subscriptions in
        /// CreateDialog are made only once.
        /// </summary>
        private TechPortalUpdateDialog _dialog;
        private StatusBarUpdateObserver _status;
        /// <summary>
        /// The single state object handed to both views; the service handlers below write to it and
        /// the views only read it.
        /// </summary>
        private readonly AutoUpdateState _state;

        public AutoUpdateManager(ToolStripDropDownButton button)
        {
            _state = new AutoUpdateState();
            _status = new StatusBarUpdateObserver(button, _state);
            _status.OnShowUpdateDialog += ShowUpdateDialog;
            // Download and Install from the status bar and from the dialog are wired the same way,
            // so both views start the same actions.
            SubscribeViewEvents(_status);


            AutoUpdateService.OnCheckStart += AutoUpdateService_OnCheckStart;
            AutoUpdateService.OnUpdateFind += AutoUpdateService_OnUpdateFind;
            AutoUpdateService.OnUpdateNotFind += AutoUpdateService_OnUpdateNotFind;
            AutoUpdateService.OnDownloadStart += AutoUpdateService_OnDownloadStart;
            AutoUpdateService.OnDownloadComplete += AutoUpdateService_OnDownloadComplete;
            AutoUpdateService.OnAlreadyDownloaded += AutoUpdateService_OnAlreadyDownloaded;
            AutoUpdateService.OnDownloadCanceled += AutoUpdateService_OnDownloadCanceled;
            AutoUpdateService.OnError += AutoUpdateService_OnError;
            // Progress percentages go straight into the state, which the observer forwards to its
            // progress bar.
            AutoUpdateService.OnProgressChanged += (s, e) => _state.ProgressChanged(e);
            AutoUpdateService.OnShowUpdateDialog += ShowUpdateDialog;

            // Called after every handler above is attached, so any event raised during
            // initialization already has a listener.
            TechPortalService.Initialize();
        }

        private void SubscribeViewEvents(IUpdateObserverView view)
        {
            view.OnDownload += (s, e) => DonwloadUpdate();
            view.OnInstall += (s, e) => AutoUpdateService.InstallUpdate();
        }

        /// <summary>
        /// Runs once per manager, because IsNeedCreateDialog is only true while _dialog is null.
        /// </summary>
        private void CreateDialog()
        {
            _dialog = new TechPortalUpdateDialog(_state);
            SubscribeViewEvents(_dialog);
            _dialog.Closed += _dialog_Closed;
            // Cancel goes to TechPortalService directly rather than through AutoUpdateService.
            _dialog.OnCancelDownload += (s, e) => TechPortalService.CancelDownload();
        }

        private bool IsNeedCreateDialog
        {
            get { return _dialog == null; }
        }

        /// <summary>
        /// Manual mode and the disabled status bar are set before ShowDialog, which blocks until
        /// the dialog closes; while disabled, the observer ignores state changes, so its alerts do
        /// not appear behind the modal dialog. RefreshState lets a reused dialog show state that
        /// changed while it was hidden.
        /// </summary>
        private void OpenDialog()
        {
            if (IsNeedCreateDialog) CreateDialog();
            AutoUpdateService.IsManualMode = true;
            _status.Enabled = false;
            _dialog.RefreshState();
            _dialog.ShowDialog();
        }

        /// <summary>
        /// Re-enabling the observer makes its Enabled setter refresh the buttons from the current
        /// state, but alerts skipped while the dialog was open are not shown again.
        /// </summary>
        private void _dialog_Closed(object sender, EventArgs e)
        {
            _status.Enabled = true;
            AutoUpdateService.IsManualMode = false;
        }

        private void ShowUpdateDialog(object sender, EventArgs e)
        {
            OpenDialog();
        }

        private void AutoUpdateService_OnError(object sender, TechPortalResultEventArgs e)
        {
            // An IsAlreadyRunning result leaves the state unchanged; every other result is stored
            // as the new state.
            if (e.Result != TechPortalResult.IsAlreadyRunning)
            {
                _state.SetState(e.Result);
            }
        }

        private void AutoUpdateService_OnAlreadyDownloaded(object sender, EventArgs e)
        {
            _state.SetState(SborUpdateStates.AlreadyExist, "Файл уже загружен");
        }

        private void AutoUpdateService_OnDownloadCanceled(object sender, EventArgs e)
        {
            _state.SetState(SborUpdateStates.Stopped, "Загрузка отменена");
        }

        private void AutoUpdateService_OnDownloadComplete(object sender, EventArgs e)
        {
            var message = string.Format("Обновление версии {0} загружено в папку: {1} ", AutoUpdateService.UpdateFileInfo.Version, AutoUpdateService.UpdateFileName);
            _state.SetState(SborUpdateStates.CompleteDownload, message);
        }

        private void AutoUpdateService_OnDownloadStart(object sender, EventArgs e)
        {
            _state.SetState(SborUpdateStates.Downloading, "3. Загрузка обновления...");
        }

        private void AutoUpdateService_OnUpdateNotFind(object sender, EventArgs e)
        {
            _state.SetState(SborUpdateStates.UpdateNotFound, "Обновление не требуется");
        }

        private void AutoUpdateService_OnUpdateFind(object sender, EventArgs e)
        {
            // Appends to the log begun in AutoUpdateService_OnCheckStart instead of clearing it,
            // and sets the state only after both messages are added.
            _state.AddMessage(string.Format("Последнее обновление: {0}", AutoUpdateService.UpdateFileInfo.Version))
                .AddMessage("Рекомендуется установка последней версии!")
                .SetState(SborUpdateStates.UpdateFound);
        }

        private void AutoUpdateService_OnCheckStart(object sender, EventArgs e)
        {
            // Each check starts a fresh message log; the password line is fixed masked text and
            // never the stored password.
            _state
                .ClearMessages()
                .AddMessage(string.Format("Адрес: {0}", ConfigService.TechPortalAddress))
                .AddMessage(string.Format("Логин: {0}", ConfigService.TechPortalUser))
                .AddMessage("Пароль: ********")
                .AddMessage(String.Empty)
                .AddMessage("1. Подключение к технологическому порталу ЕГЭ...")
                .AddMessage("Подключен!")
                .AddMessage("2. Проверка наличия обновлений...")
                .SetState(SborUpdateStates.CheckUpdates);
        }

        /// <summary>
        /// The download runs on a separate thread so the UI thread stays free; events it raises
        /// reach the observer, which moves them back to the UI thread through RunHandler.
        /// </summary>
        private void DonwloadUpdate()
        {

            System.Threading.ThreadStart starter = () => AutoUpdateService.DownloadUpdate();
            new System.Threading.Thread(starter).Start();
        }
    }
}
