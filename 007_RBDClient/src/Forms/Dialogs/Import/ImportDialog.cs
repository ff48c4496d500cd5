/*
 * Provides a resizable window for the import wizard. Its one panel fills the form and holds
 * whichever UserControl was last passed to LoadWizardPanel. Size, position and maximized state are
 * read from the wizard settings when the form is built, and written back to them when it closes.
 * The wizard message manager's close event shuts the window, and can also ask the messages service
 * to close all parent windows. Managers are resolved from their containers on every property
 * access, not cached.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Client.Services.Import.Messaging;
using RBD.Client.Interfaces;
using RBD.Client.Forms.Dialogs.MVP.Import;

namespace RBD.Client.Forms.Dialogs.Import
{
    public class ImportDialog : FormCommon.RbdForm, IImportDialog
    {
        public event EventHandler OnCloseDialog;
        /// <summary>
        /// Starts as an empty handler, so the call in the Closing handler works even with no
        /// subscribers.
        /// </summary>
        public event Action OnClose = () => { };

        #region Поля

        private Panel pnl_Wizard;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region конструктор

        public ImportDialog()
        {
            //
            // Необходимо для поддержки конструктора форм Windows
            //
            InitializeComponent();
            // InitializeComponent's ResumeLayout scales the form by its font (AutoScaleMode.Font; under Mono the font
            // is larger than the designed 6x13), the saved size too: the saved size is set again, so it is the size
            // restored and the window no longer grows at every start.
            WizardSettings wizSettings = WizardSettings.LoadSettings();
            // Both values must be positive. A zero, for example before any size was saved, keeps
            // the size InitializeComponent chose (935x715 by default).
            if (wizSettings.WizardWidth > 0 && wizSettings.WizardHeight > 0)
                ClientSize = new System.Drawing.Size(wizSettings.WizardWidth, wizSettings.WizardHeight);
            Icon = FormCommon.RbdFormBase.Resource.Icon();
            
            WizardManagers.Initialize();

            // Overrides the ShowInTaskbar = false set in InitializeComponent.
            ShowInTaskbar = true;
            MinimizeBox = true;
            MaximizeBox = true;

            // Used on the cross-thread path; parent windows are closed there only when the
            // closeall flag is set.
            OnCloseDialog += (a, b) => { Close(); };

            // The handler can fire from any thread, so MessageManager_OnCloseEvent checks which
            // thread it runs on.
            MessageManager.OnCloseEvent += new Action<bool>(MessageManager_OnCloseEvent);
            Closing += new CancelEventHandler(ImportDialog_Closing);
        }

        void MessageManager_OnCloseEvent(bool closeall)
        {
            // When the event comes from a non-UI thread, Invoke runs the close on the UI thread
            // and waits for it to finish.
            if (InvokeRequired)
                Invoke(new Action(() => { OnCloseDialog(this, EventArgs.Empty); if (closeall) Messages.CallCloseAllParentWindow(); }));
            else
            {
                Close();
                // Parent windows are closed only after this form's Close call returns.
                if (closeall) Messages.CallCloseAllParentWindow();
            }
        }

        void ImportDialog_Closing(object sender, CancelEventArgs e)
        {
            // Subscribers are notified before the window geometry is saved.
            OnClose();

            // Settings are reloaded and only the window fields are overwritten before saving; the size is the client
            // size, which the load restores.
            WizardSettings wizSettings = WizardSettings.LoadSettings();
            wizSettings.WizardWidth = ClientSize.Width;
            wizSettings.WizardHeight = ClientSize.Height;
            wizSettings.WizardX = Location.X;
            wizSettings.WizardY = Location.Y;
            // On the next load the window starts maximized if this flag is true or the saved width
            // is 0. For example, a first run with no saved width opens maximized.
            wizSettings.WizardMaximized = this.WindowState == FormWindowState.Maximized;
            WizardSettings.SaveSettings(wizSettings);
        }

        #endregion

        #region Свойства

        /// <summary>
        /// Write-only; it only sets the form caption.
        /// </summary>
        public string DialogTitle
        {
            set
            {
                Text = value;
            }
        }

        #endregion

        #region Методы

        /// <summary>
        /// Инициализировать Wizard
        /// </summary>
        /// <param name="ctrl"></param>
        public void LoadWizardPanel(UserControl ctrl) 
        {
            // Removes the previous wizard page, so the panel holds one control at a time.
            pnl_Wizard.Controls.Clear();
            // Fill docking makes the page resize with the panel, which itself fills the form.
            ctrl.Dock = DockStyle.Fill;
            ctrl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnl_Wizard.Controls.Add(ctrl);
        }

        /// <summary>
        /// Менеджер Сообщений для Wizard
        /// </summary>
        static WizardMessageManager MessageManager
        {
            get { return WizardManagers.GetManager.Resolve<WizardMessageManager>(); }
        }

        /// <summary>
        /// Настройки Wizard
        /// </summary>
        public static WizardSettingsManager WizardSettings
        {
            get { return WizardManagers.GetManager.Resolve<WizardSettingsManager>(); }
        }

        static IMessages Messages
        {
            get { return WinsdorContainer.GetContainer.Resolve<IMessages>(); }
        }

        #endregion

        #region Освобождение ресурсов

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Вспомогат. методы, сгенерированные дизайнером Windows Forms

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            WizardSettings wizSettings = WizardSettings.LoadSettings();
            pnl_Wizard = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnl_Wizard
            // 
            this.pnl_Wizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Wizard.Location = new System.Drawing.Point(0, 0);
            this.pnl_Wizard.Name = "pnl_Wizard";
            this.pnl_Wizard.TabIndex = 0;
            // 
            // ImportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            if (wizSettings.WizardWidth > 0 && wizSettings.WizardHeight > 0)
            {
                this.pnl_Wizard.Size = new System.Drawing.Size(wizSettings.WizardWidth, wizSettings.WizardHeight);
                this.ClientSize = new System.Drawing.Size(wizSettings.WizardWidth, wizSettings.WizardHeight);
            }
            else
            {
                this.pnl_Wizard.Size = new System.Drawing.Size(935, 715);
                this.ClientSize = new System.Drawing.Size(935, 715);
            }

            this.Controls.Add(this.pnl_Wizard);
            this.Cursor = Cursors.Default;
            
            this.MinimumSize = new System.Drawing.Size(935, 650);
            this.Name = "ImportDialog";
            this.ShowInTaskbar = false;
            this.ShowIcon = true;
            if (wizSettings.WizardX > 0 && wizSettings.WizardY > 0)
            {
                this.StartPosition = FormStartPosition.Manual;
                this.Location = new System.Drawing.Point(wizSettings.WizardX, wizSettings.WizardY);
            }
            else
                this.StartPosition = FormStartPosition.CenterParent;
            this.WindowState = (!wizSettings.WizardMaximized && wizSettings.WizardWidth != 0 ? FormWindowState.Normal : FormWindowState.Maximized);
            this.Text = "Импорт данных";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
