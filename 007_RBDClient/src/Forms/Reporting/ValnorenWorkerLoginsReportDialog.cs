using System;
using System.Windows.Forms;
using RBD.Client.Forms.Reporting.MVP;

namespace RBD.Client.Forms.Reporting
{
    /// <summary>
    /// Logins of the chosen RCOI staff (IValnorenWorkerLoginsReport): print the logins they have,
    /// make logins for those without one (NewOnly), make them all anew (Recreate) or anew for the
    /// inactive ones (RecreateInactive); for a chosen group (SetupForm(true)) "Удалить логины"
    /// raises OnRemove.
    /// </summary>
    public class ValnorenWorkerLoginsReportDialog : ReportFilterDialog, IValnorenWorkerLoginsReport
    {
        private readonly RadioButton _existing;
        private readonly RadioButton _newOnly;
        private readonly RadioButton _recreate;
        private readonly RadioButton _recreateInactive;
        private readonly DevExpress.XtraEditors.SimpleButton _remove;

        public ValnorenWorkerLoginsReportDialog()
        {
            Text = "Логины сотрудников РЦОИ";
            _existing = AddRow(string.Empty, new RadioButton { Text = "Печать имеющихся логинов", AutoSize = true, Checked = true });
            _newOnly = AddRow(string.Empty, new RadioButton { Text = "Сформировать логины для сотрудников без логина", AutoSize = true });
            _recreate = AddRow(string.Empty, new RadioButton { Text = "Переформировать все логины", AutoSize = true });
            _recreateInactive = AddRow(string.Empty, new RadioButton { Text = "Переформировать неактивные логины", AutoSize = true });
            _remove = AddRow(string.Empty, new DevExpress.XtraEditors.SimpleButton { Text = "Удалить логины", Visible = false });
            _remove.Anchor = AnchorStyles.Left;
            _remove.Click += (s, e) =>
                             {
                                 if (OnRemove != null) OnRemove(this, EventArgs.Empty);
                             };
            ClientSize = new System.Drawing.Size(520, 300);
        }

        public bool NewOnly
        {
            get { return _newOnly.Checked; }
        }

        public bool Recreate
        {
            get { return _recreate.Checked; }
        }

        public bool RecreateInactive
        {
            get { return _recreateInactive.Checked; }
        }

        /// <summary>
        /// Для выбранной группы сотрудников доступно удаление их логинов
        /// </summary>
        public void SetupForm(bool isMass)
        {
            _remove.Visible = isMass;
        }

        public event EventHandler OnRemove;
    }
}
