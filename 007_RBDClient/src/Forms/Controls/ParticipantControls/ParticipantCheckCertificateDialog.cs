/*
 * Shows counts supplied by a presenter and collects two include options, but runs no check itself.
 * The Check button only raises OnCheck, and the presenter reads IncludeNotRegistry and
 * IncludeAlreadyChecked when it handles the event. Counts arrive through write-only properties
 * that rewrite label and check box captions. A separate small form, opened from the account button
 * or by a direct call to SetLoginPassword, collects a login and password and passes them out
 * through OnSaveLogin. Neither event closes the dialog; only Close or Escape does, returning
 * Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    /// <summary>
    /// Проверка свидетельств выбранных участников в ФБС: сколько выбрано, сколько не
    /// зарегистрировано на дополнительный этап и сколько уже проверено, с выбором, включать ли их,
    /// и учётная запись ФБС, когда она не задана или не подошла.
    /// </summary>
    public class ParticipantCheckCertificateDialog : RbdForm, IParticipantCheckCertificate
    {
        private readonly Label _total = new Label { AutoSize = true };
        /// <summary>
        /// Each of the two check boxes shows a count in its caption and also holds the include
        /// choice; both start unticked.
        /// </summary>
        private readonly CheckBox _notRegistry = new CheckBox { AutoSize = true };
        private readonly CheckBox _alreadyChecked = new CheckBox { AutoSize = true };

        public event EventHandler OnCheck;
        public event Action<string, string> OnSaveLogin;

        public ParticipantCheckCertificateDialog()
        {
            Text = "Проверка свидетельств в ФБС";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(440, 170);
            // Chained assignment through the setters gives every caption a zero count until the
            // presenter supplies real numbers.
            Total = NotRegistry = AlreadyChecked = 0;

            var list = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(8) };
            list.Controls.AddRange(new Control[] { _total, _notRegistry, _alreadyChecked });
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var close = new Button { Text = "Закрыть", AutoSize = true, DialogResult = DialogResult.Cancel };
            var check = new Button { Text = "Проверить", AutoSize = true };
            var login = new Button { Text = "Учётная запись ФБС", AutoSize = true };
            // With no subscriber, clicking Check does nothing.
            check.Click += (s, e) => { if (OnCheck != null) OnCheck(this, EventArgs.Empty); };
            login.Click += (s, e) => SetLoginPassword();
            // The bar flows right to left, so Close ends up rightmost and the account button
            // leftmost.
            buttons.Controls.AddRange(new Control[] { close, check, login });
            Controls.Add(list);
            Controls.Add(buttons);
            CancelButton = close;
        }

        public int Total
        {
            set { _total.Text = string.Format("Выбрано участников: {0}", value); }
        }

        public int NotRegistry
        {
            // A value of 4 turns the caption into the include text ending in "(4)".
            set { _notRegistry.Text = string.Format("Включить не зарегистрированных на доп. этап ({0})", value); }
        }

        public int AlreadyChecked
        {
            set { _alreadyChecked.Text = string.Format("Включить уже проверенных ({0})", value); }
        }

        public bool IncludeNotRegistry
        {
            // Reflects the user's tick at the moment the presenter reads it; nothing is cached.
            get { return _notRegistry.Checked; }
        }

        public bool IncludeAlreadyChecked
        {
            get { return _alreadyChecked.Checked; }
        }

        /// <summary>
        /// Asks for the FBS login and password; an answer is handed to OnSaveLogin.
        /// </summary>
        public void SetLoginPassword()
        {
            // The temporary form is disposed on leaving the using block, after its text box values
            // have been read.
            using (var form = new Form())
            {
                form.Text = "Учётная запись ФБС";
                form.StartPosition = FormStartPosition.CenterParent;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = form.MaximizeBox = form.ShowInTaskbar = false;
                form.ClientSize = new Size(340, 120);
                var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
                var user = new TextBox { Dock = DockStyle.Fill };
                var password = new TextBox { Dock = DockStyle.Fill, UseSystemPasswordChar = true };
                table.Controls.Add(new Label { Text = "Логин", AutoSize = true }, 0, 0);
                table.Controls.Add(user, 1, 0);
                table.Controls.Add(new Label { Text = "Пароль", AutoSize = true }, 0, 1);
                table.Controls.Add(password, 1, 1);
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
                var cancel = new Button { Text = "Отмена", AutoSize = true, DialogResult = DialogResult.Cancel };
                var ok = new Button { Text = "Сохранить", AutoSize = true, DialogResult = DialogResult.OK };
                buttons.Controls.AddRange(new Control[] { cancel, ok });
                form.Controls.Add(table);
                form.Controls.Add(buttons);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // Login and password are passed exactly as typed, without trimming and possibly
                // empty. Cancel, Escape or a missing subscriber discards them, and the outer
                // dialog stays open either way.
                if (form.ShowDialog(this) == DialogResult.OK && OnSaveLogin != null)
                    OnSaveLogin(user.Text, password.Text);
            }
        }
    }
}
