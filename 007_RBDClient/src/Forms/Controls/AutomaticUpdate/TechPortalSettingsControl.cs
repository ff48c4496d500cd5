/*
 * Settings page with two groups. The first holds the portal address and credentials, delegated to
 * CredentialsControl, with buttons to check the connection and save. The second holds the update
 * folder, an auto-download switch and three check schedules, with buttons to check updates now and
 * save. The buttons only raise events for the presenter; the properties read and write the
 * editors. CheckResult shows the outcome of a connection check. ViewInvoke runs a handler on the
 * UI thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Forms.Controls.AutomaticUpdate.MVP;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Services.TechnicalPortal;

namespace RBD.Client.Forms.Controls.AutomaticUpdate
{
    /// <summary>
    /// Настройки Технологического портала (адрес, логин, пароль; проверка соединения) и
    /// автоматического обновления (папка, автозагрузка, расписание проверки). Каждая группа
    /// сохраняется своей кнопкой.
    /// </summary>
    public class TechPortalSettingsControl : UserControlBase, ITechPortalSettingsView
    {
        private readonly CredentialsControl credentials;
        /// <summary>
        /// The only button kept in a field, because TestSettingsButtonEnable enables and disables
        /// it. The other buttons are not reachable after construction.
        /// </summary>
        private readonly SimpleButton btnCheckSetting;
        private readonly TextEdit tbFolder;
        private readonly CheckEdit chAutoDownload;
        private readonly CheckEdit chStartup;
        private readonly CheckEdit chPeriodic;
        private readonly SpinEdit sePeriodicTime;
        private readonly CheckEdit chAtTime;
        private readonly DateTimePicker dtAtTime;

        public TechPortalSettingsControl()
        {
            var portal = new GroupControl { Text = "Технологический портал", Location = new Point(3, 3), Size = new Size(420, 150) };
            credentials = new CredentialsControl { Location = new Point(8, 24) };
            portal.Controls.Add(credentials);
            // The lambda reads the event when the button is clicked, not when it is created, so
            // handlers subscribed after construction are still called.
            btnCheckSetting = AddButton(portal, "Проверить соединение", 8, 116, (s, e) => Raise(OnCheckSetting));
            AddButton(portal, "Сохранить", 290, 116, (s, e) => Raise(OnSaveTechPortal));

            var update = new GroupControl { Text = "Автоматическое обновление", Location = new Point(3, 160), Size = new Size(420, 230) };
            update.Controls.Add(new Label { Text = "Папка:", AutoSize = false, TextAlign = ContentAlignment.MiddleLeft, Location = new Point(8, 27), Size = new Size(60, 20) });
            // Declared as TextEdit but created as ButtonEdit. The cast gives access to the browse
            // button's click, while Folder still reads and writes Text.
            tbFolder = new ButtonEdit { Location = new Point(72, 27), Width = 336 };
            ((ButtonEdit)tbFolder).ButtonClick += (s, e) => ChooseFolder();
            update.Controls.Add(tbFolder);
            chAutoDownload = AddCheck(update, "Загружать обновления автоматически", 55);
            chStartup = AddCheck(update, "Проверять обновления при запуске", 80);
            chPeriodic = AddCheck(update, "Проверять обновления каждые (мин.):", 105);
            sePeriodicTime = new SpinEdit { Location = new Point(290, 105), Width = 118 };
            // The interval runs from 1 minute to 1440 minutes (24 hours).
            sePeriodicTime.Properties.MinValue = 1;
            sePeriodicTime.Properties.MaxValue = 1440;
            update.Controls.Add(sePeriodicTime);
            chAtTime = AddCheck(update, "Проверять обновления ежедневно в:", 130);
            // Shows only hours and minutes with up/down arrows. AtTime uses just the time of day
            // and ignores the date part.
            dtAtTime = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "HH:mm", ShowUpDown = true, Location = new Point(290, 130), Width = 118 };
            update.Controls.Add(dtAtTime);
            // These handlers run only when the checked state actually changes. Since the editors
            // start enabled while the boxes start unchecked, the setters below also set Enabled
            // directly.
            chPeriodic.CheckedChanged += (s, e) => sePeriodicTime.Enabled = chPeriodic.Checked;
            chAtTime.CheckedChanged += (s, e) => dtAtTime.Enabled = chAtTime.Checked;
            AddButton(update, "Проверить обновления", 8, 190, (s, e) => Raise(OnCheckUpdate));
            AddButton(update, "Сохранить", 290, 190, (s, e) => Raise(OnSaveAutoUpdate));

            Controls.Add(portal);
            Controls.Add(update);
            Size = new Size(430, 395);
        }

        private static SimpleButton AddButton(Control parent, string text, int left, int top, EventHandler click)
        {
            var button = new SimpleButton { Text = text, Location = new Point(left, top), Size = new Size(118, 25) };
            button.Click += click;
            parent.Controls.Add(button);
            return button;
        }

        private static CheckEdit AddCheck(Control parent, string text, int top)
        {
            var check = new CheckEdit { Text = text, Location = new Point(8, top), Width = 276 };
            parent.Controls.Add(check);
            return check;
        }

        /// <summary>
        /// With no subscribers a click does nothing, and no null reference occurs.
        /// </summary>
        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void ChooseFolder()
        {
            // The dialog opens at the current folder. Cancel leaves Folder unchanged, and the
            // dialog is disposed either way.
            using (var dialog = new FolderBrowserDialog { SelectedPath = Folder })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    Folder = dialog.SelectedPath;
            }
        }

        public string UserName
        {
            get { return credentials.Login; }
            set { credentials.Login = value; }
        }

        public string Password
        {
            get { return credentials.Pass; }
            set { credentials.Pass = value; }
        }

        public string Server
        {
            get { return credentials.Server; }
            set { credentials.Server = value; }
        }

        /// <summary>
        /// Период проверки, минуты
        /// </summary>
        public int PeriodicTime
        {
            // The spin value is a decimal, and the cast drops any fraction.
            get { return (int)sePeriodicTime.Value; }
            set { sePeriodicTime.Value = value; }
        }

        public string Folder
        {
            get { return tbFolder.Text.Trim(); }
            set { tbFolder.Text = value; }
        }

        /// <summary>
        /// Время ежедневной проверки, минуты от полуночи
        /// </summary>
        public int AtTime
        {
            // Minutes since midnight, with seconds dropped by the cast. For example, 07:30 gives
            // 450.
            get { return (int)dtAtTime.Value.TimeOfDay.TotalMinutes; }
            // Clamped to 0–1439 and placed on today's date. For example, -5 gives 00:00, 2000
            // gives 23:59, and 450 gives 07:30.
            set { dtAtTime.Value = DateTime.Today.AddMinutes(Math.Max(0, Math.Min(value, 24 * 60 - 1))); }
        }

        public bool AtTimeEnabled
        {
            get { return chAtTime.Checked; }
            // Sets Enabled as well, because setting the same checked state as before would not
            // raise CheckedChanged.
            set { chAtTime.Checked = value; dtAtTime.Enabled = value; }
        }

        public bool AutoDownload
        {
            get { return chAutoDownload.Checked; }
            set { chAutoDownload.Checked = value; }
        }

        public bool StartupEnabled
        {
            get { return chStartup.Checked; }
            set { chStartup.Checked = value; }
        }

        public bool PeriodicEnabled
        {
            get { return chPeriodic.Checked; }
            set { chPeriodic.Checked = value; sePeriodicTime.Enabled = value; }
        }

        public bool TestSettingsButtonEnable
        {
            get { return btnCheckSetting.Enabled; }
            set { btnCheckSetting.Enabled = value; }
        }

        /// <summary>
        /// Итог проверки соединения: ошибку отмечает у поля, к которому она относится, и
        /// показывает текст результата.
        /// </summary>
        public void CheckResult(TechPortalResult result)
        {
            // Ok shows an information message and returns. TimeoutExceeded marks the server field,
            // and AuthError or NotAutorized marks both credential fields. Any other result marks
            // no field and only shows the error text.
            switch (result)
            {
                case TechPortalResult.Ok:
                    ShowInfoMessage(result.GetDescription(), "Технологический портал");
                    return;
                case TechPortalResult.TimeoutExceeded:
                    credentials.DoServerError();
                    break;
                case TechPortalResult.AuthError:
                case TechPortalResult.NotAutorized:
                    credentials.DoLoginError();
                    break;
            }
            ShowErrorMessage(result.GetDescription(), "Технологический портал");
        }

        public event EventHandler OnCheckSetting;
        public event EventHandler OnCheckUpdate;
        public event EventHandler OnSaveTechPortal;
        public event EventHandler OnSaveAutoUpdate;

        public void ViewInvoke(EventHandler handler)
        {
            // A disposed control ignores the call. From another thread, Invoke runs the handler on
            // the UI thread and waits until it finishes.
            if (IsDisposed) return;
            if (InvokeRequired)
                Invoke(handler, this, EventArgs.Empty);
            else
                handler(this, EventArgs.Empty);
        }
    }
}
