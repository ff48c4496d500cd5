/*
 * Builds three caption-and-editor rows for server, login and password and exposes their values.
 * The error methods put a message on the matching editor and focus it. Each editor clears its own
 * error as soon as its value changes.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Forms.Controls.AutomaticUpdate.MVP;

namespace RBD.Client.Forms.Controls.AutomaticUpdate
{
    /// <summary>
    /// Адрес технологического портала, логин и пароль (три строки: подпись и поле).
    /// Ошибку подключения показывает у поля, к которому она относится; правка поля ее снимает.
    /// </summary>
    public class CredentialsControl : UserControl, ICredentialsControl
    {
        private readonly TextEdit tb_Server;
        private readonly TextEdit tb_Login;
        private readonly TextEdit tb_Pass;

        public CredentialsControl()
        {
            tb_Server = AddRow("Сервер:", "tb_Server", 0);
            tb_Login = AddRow("Логин:", "tb_Login", 1);
            tb_Pass = AddRow("Пароль:", "tb_Pass", 2);
            tb_Pass.Properties.PasswordChar = '*';
            Size = new Size(273, 82);
        }

        private TextEdit AddRow(string caption, string name, int row)
        {
            // Rows are 27 px apart from a 3 px top margin, so they start at 3, 30 and 57. Labels
            // take x 0–60 and editors x 64–269, which fits the 273 px width. The right anchor lets
            // an editor stretch when the control is widened.
            var top = 3 + row * 27;
            Controls.Add(new Label { Text = caption, AutoSize = false, TextAlign = ContentAlignment.MiddleLeft, Location = new Point(0, top), Size = new Size(60, 20) });
            var edit = new TextEdit
            {
                Name = name,
                Location = new Point(64, top),
                Width = 205,
                TabIndex = row,
                Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right
            };
            // The lambda captures this row's editor, so editing one field clears only that field's
            // error.
            edit.EditValueChanged += (s, e) => edit.ErrorText = null;
            Controls.Add(edit);
            return edit;
        }

        public string Server
        {
            get { return tb_Server.Text.Trim(); }
            set { tb_Server.Text = value; }
        }

        public string Login
        {
            get { return tb_Login.Text.Trim(); }
            set { tb_Login.Text = value; }
        }

        public string Pass
        {
            // The password is returned untrimmed, unlike server and login, so leading and trailing
            // spaces stay part of it.
            get { return tb_Pass.Text; }
            set { tb_Pass.Text = value; }
        }

        /// <summary>
        /// Портал по адресу не отвечает
        /// </summary>
        public void DoServerError()
        {
            tb_Server.ErrorText = "Неверно указан адрес, либо Технологический портал недоступен";
            tb_Server.Focus();
        }

        /// <summary>
        /// Портал не принял логин или пароль
        /// </summary>
        public void DoLoginError()
        {
            tb_Login.ErrorText = "Неверно указан логин или пароль";
            // Both fields get the same message, and each loses it separately when edited. Focus
            // goes to the login.
            tb_Pass.ErrorText = "Неверно указан логин или пароль";
            tb_Login.Focus();
        }
    }
}
