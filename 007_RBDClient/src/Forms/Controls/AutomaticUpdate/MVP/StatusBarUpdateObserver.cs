/*
 * Shows auto-update progress in a status strip: a drop-down button with Open, Install and Download
 * items, plus a progress bar inserted just before the button. It listens to AutoUpdateState and,
 * while Enabled, moves each change onto the UI thread through RunHandler. There it sets the button
 * text and icon, may show an alert, and recomputes what is visible from State.State and _enabled.
 * Menu items and alert clicks raise OnShowUpdateDialog, OnDownload or OnInstall for the owning
 * manager to handle, mostly after a Yes/No confirmation. Setting Enabled to false hides every
 * element and makes state and progress changes be ignored.
 */
using System;
using RBD.Client.MVP;
using RBD.Client.Services.TechnicalPortal;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RBD.Client.Properties;
using RBD.Client.Services;

namespace RBD.Client.Forms.Controls.AutomaticUpdate.MVP
{
    /// <summary>
    /// Отображает состояние автообновления
    /// </summary>
    public class StatusBarUpdateObserver : ServicesPresenter, IUpdateObserverView
    {
        /// <summary>
        /// The button's Owner is the status strip into which the progress bar is inserted.
        /// </summary>
        private readonly ToolStripDropDownButton _button;
        private ToolStripProgressBar _progressBar;
        private ToolStripItem _openToolStripItem;
        private ToolStripItem _installToolStripItem;
        private ToolStripItem _downloadToolStripItem;
        private readonly Form _ownerForm;
        private bool _enabled;


        public StatusBarUpdateObserver(ToolStripDropDownButton button, AutoUpdateState state)
        {
            _button = button;
            // Resolved once here and used as the Invoke target and the owner of message boxes and
            // alerts; button.Owner must already be set.
            _ownerForm = button.Owner.FindForm();
            Initialize();
            State = state;
            State.OnStateChanged += OnStateOnStateChanged;
            State.OnProgressChanged += State_OnProgressChanged;
            // Set through the property, whose setter calls RefreshButtons, which reads State; this
            // only works once State has been assigned above.
            Enabled = true;
        }

        void State_OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Progress that arrives while disabled is dropped; the bar is reset to 0 the next time
            // Downloading is entered.
            if (Enabled)
            {
                RunHandler((a, b) => _progressBar.Value = e.ProgressPercentage);
            }
        }

        void OnStateOnStateChanged(object sender, EventArgs e)
        {
            if (Enabled)
            {
                // State changes can come from the download thread, so the update is marshalled to
                // the form's thread.
                RunHandler((a, b) => SetStateSync(State.State));
            }
        }

        public StatusBarUpdateObserver(StatusStrip strip)
        {
            // The button starts hidden and is added to the strip before Initialize, because
            // Initialize looks up its index in the owning strip.
            _button = new ToolStripDropDownButton("Автоматическое обновление") { Visible = false };
            strip.Items.Add(_button);
            Initialize();
        }

        private void Initialize()
        {
            _progressBar = new ToolStripProgressBar { Visible = false };
            // Inserting at the button's current index puts the bar immediately before it; IndexOf
            // needs the button to be on the strip already.
            StatusBar.Items.Insert(StatusBar.Items.IndexOf(_button), _progressBar);

            _openToolStripItem = new ToolStripMenuItem("Открыть", Properties.Resources.apps, _openToolStripItem_Click);
            _installToolStripItem = new ToolStripMenuItem("Установить обновление", Properties.Resources.ok, _installToolStripItem_Click);
            _downloadToolStripItem = new ToolStripMenuItem("Загрузить обновление", Properties.Resources.down, _downloadToolStripItem_Click);

            // Open is never hidden by RefreshButtons; only Install and Download visibility changes
            // with the state.
            _button.DropDown.Items.AddRange(new[] { _openToolStripItem, _installToolStripItem, _downloadToolStripItem });
        }


        /// <summary>
        /// Empty default handlers let these events be raised even when nobody has subscribed.
        /// </summary>
        public event EventHandler OnShowUpdateDialog = (a, b) => { };
        public event EventHandler OnDownload = (a, b) => { };
        public event EventHandler OnInstall = (a, b) => { };
        public AutoUpdateState State { get; private set; }

        private void SetStateSync(SborUpdateStates state)
        {
            // CheckUpdates, UpdateNotFound and Stopped change only visibility through
            // RefreshButtons. Clicking the alert for an Error opens the connection dialog.
            switch (state)
            {
                case SborUpdateStates.CheckUpdates:
                    break;
                case SborUpdateStates.UpdateFound:
                    SetStatusText("Найдено подходящее обновление", Properties.Resources.ok);
                    ShowAlert("Найдено подходящее обновление. Загрузить его?", DownloadClick);
                    break;
                case SborUpdateStates.UpdateNotFound:
                    break;
                case SborUpdateStates.Downloading:
                    SetStatusText("Загрузка обновления", Properties.Resources.down);
                    // Already on the UI thread here, so RunHandler runs ClearProgressBar directly.
                    SyncCall(ClearProgressBar);
                    break;
                case SborUpdateStates.CompleteDownload:
                    SetStatusText("Обновление готово к установке", Properties.Resources.ok);
                    ShowAlert("Загрузка обновлений завершена. Приступить к обновлению системы Сбор РБД?", InstallUpdateClick);
                    break;
                case SborUpdateStates.AlreadyExist:
                    SetStatusText("Обновление готово к установке", Properties.Resources.ok);
                    ShowAlert("Есть неустановленное обновление. Приступить к обновлению системы Сбор РБД?", InstallUpdateClick);
                    break;
                case SborUpdateStates.Stopped:
                    break;
                case SborUpdateStates.Error:
                    ShowAlert(State.Error.GetDescription(), ConnectError_Click);
                    break;
            }

            RefreshButtons();
        }

        private void RefreshButtons()
        {
            // Example: in Downloading, SetStatusText first makes the button visible, then this
            // line hides it because neither download nor install applies, so only the progress bar
            // stays. In UpdateFound with _enabled true, the button and the Download item are shown
            // and the bar is hidden.
            _button.Visible = _enabled && (IsVisibleDownloadButton || IsVisibleInstallButton);
            _downloadToolStripItem.Visible = _enabled && IsVisibleDownloadButton;
            _progressBar.Visible = _enabled && IsVisibleProgressBar;
            _installToolStripItem.Visible = _enabled && IsVisibleInstallButton;
        }

        private bool IsVisibleDownloadButton
        {
            // Each of these three checks matches only the current state, so at most one of
            // download, progress or install is active at a time.
            get { return State.State == SborUpdateStates.UpdateFound; }
        }

        private bool IsVisibleProgressBar
        {
            get { return State.State == SborUpdateStates.Downloading; }
        }

        private bool IsVisibleInstallButton
        {
            get { return State.State == SborUpdateStates.CompleteDownload || State.State == SborUpdateStates.AlreadyExist; }
        }

        private void ClearProgressBar()
        {
            _progressBar.Value = 0;
        }

        private void SyncCall(Action action)
        {
            // Wraps an Action in the EventHandler shape that RunHandler expects.
            RunHandler((a, b) => action());
        }

        private void SetStatusText(string text, Image image)
        {
            _button.Text = text;
            _button.Image = image;
            // This forced visibility can still be overridden by the RefreshButtons call that
            // follows in SetStateSync.
            _button.Visible = true;
            RefreshStatusBar();
        }

        /// <summary>
        /// Alert click target: after confirmation it calls AutoUpdateService.InstallUpdate itself
        /// instead of raising OnInstall.
        /// </summary>
        private void InstallUpdateClick(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show(_ownerForm, "Хотите установить обновление?", "Автоматическое обновление", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                AutoUpdateService.InstallUpdate();
            }
        }

        private void HideDownloadButton()
        {
            // A one-shot WinForms timer: after 5000 ms its first Tick hides the button, then stops
            // and disposes the timer.
            var timer = new Timer { Interval = 5000 };
            timer.Tick += (a, b) =>
            {
                _button.Visible = false;
                timer.Stop();
                timer.Dispose();
            };
            timer.Start();
        }

        private Form OwnerForm
        {
            get { return _button.Owner.FindForm(); }
        }

        private void RefreshStatusBar()
        {
            _button.Owner.Refresh();
        }

        private void _openToolStripItem_Click(object sender, EventArgs e)
        {
            // The manager responds by opening the modal update dialog.
            OnShowUpdateDialog(this, EventArgs.Empty);
        }

        private void _downloadToolStripItem_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show(_button.Owner.FindForm(), "Загрузить обновление?", "Автоматическое обновление", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                OnDownload(this, EventArgs.Empty);
            }
        }

        void DownloadClick(object sender, EventArgs args)
        {
            // Unlike the Download menu item, the alert click raises OnDownload without asking for
            // confirmation.
            OnDownload(this, EventArgs.Empty);
        }

        private void RunHandler(EventHandler handler)
        {
            // Invoke blocks the calling thread until the handler has run on the form's thread; the
            // handlers used here ignore their arguments.
            if (_ownerForm.InvokeRequired)
            {
                _ownerForm.Invoke(handler);
            }
            else
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void ConnectError_Click(object sender, EventArgs e)
        {
            // Opens the connection dialog modally, preloaded with the stored error result so the
            // user can correct the settings.
            var connectPresenter = new TechPortalConnectPresenter(typeof(TechPortalConnectDialog));
            connectPresenter.SetConnectResult(State.Error);
            connectPresenter.CurrentView.ShowDialog(_ownerForm);
        }

        private void ShowAlert(string text, EventHandler handler)
        {
            // The alert is created on the UI thread, and the given handler is passed along as its
            // click action.
            RunHandler((a, b) => new AlertService().ShowAlert(_ownerForm, "Обновление Сбор РБД", text, handler));
        }

        private ToolStrip StatusBar
        {
            get { return _button.Owner; }
        }

        #region Реализация IUpdateObserverView
        /// <summary>
        /// Активен?
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                // The setter refreshes visibility at once from the current state, but it does not
                // replay state changes or alerts missed while disabled.
                _enabled = value;
                RefreshButtons();
            }
        }

        #endregion

        private void _installToolStripItem_Click(object sender, EventArgs e)
        {
            // After confirmation it raises OnInstall, and the manager handles that by calling
            // AutoUpdateService.InstallUpdate.
            if (XtraMessageBox.Show(OwnerForm, "Хотите установить обновление?", "Автоматическое обновление", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                OnInstall(this, EventArgs.Empty);
            }
        }
    }
}
