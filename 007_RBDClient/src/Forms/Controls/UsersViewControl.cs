/*
 * Users card view. A CardLayout builds the user grid, a tab of account fields and a Roles tab with
 * a checkable role list, and hands the tabs, buttons and grid to SetupControls. Two flags,
 * _isAdmin and _loginAndPasswordEnabled, control which fields may be edited, and changing either
 * flag or switching mode reapplies those locks. A presenter reads and writes the card through the
 * IUsersView properties and returns saved rows through UpdateRowGrid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common;
using RBD.Client.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Common.Enums;

// Элемент карточки пользователей системы

namespace RBD.Client.Forms.Controls
{
    /// <summary>
    /// Карточка пользователей: таблица пользователей, вкладка учетных данных (логин, пароль, ФИО,
    /// должность, телефон, e-mail, активность) и вкладка ролей (отмечаются роли пользователя).
    /// Администратора нельзя сделать неактивным: у него поле активности закрыто.
    /// </summary>
    [SecureAccess(ObjectType = SecureObjectType.RbdUsers, AvailablePermissions = Permissions.Read | Permissions.Create | Permissions.Update | Permissions.Delete)]
    public class UsersViewControl : UserControlSbor, IUsersView
    {
        private readonly DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private readonly TextEdit tb_Login;
        private readonly TextEdit tb_Password;
        private readonly TextEditUpperLetter tb_UserName;
        private readonly TextEdit tb_JobTitle;
        private readonly RbdTextEditInfo tb_Phone;
        private readonly RbdTextEditInfo tb_Email;
        private readonly CheckEdit ce_Active;
        private readonly CheckedListBox lb_Roles;
        /// <summary>
        /// Set through IsAdmin. Outside view mode it disables the active box.
        /// </summary>
        private bool _isAdmin;
        /// <summary>
        /// True by default, so login and password stay editable until the presenter sets
        /// LoginAndPasswordEnabled to false.
        /// </summary>
        private bool _loginAndPasswordEnabled = true;

        public UsersViewControl()
        {
            // Each grid column pairs a caption with a field name.
            var layout = new CardLayout(this, "Пользователь",
                CardLayout.Column("Логин", "Login"),
                CardLayout.Column("ФИО", "UserName"),
                CardLayout.Column("Должность", "JobTitle"),
                CardLayout.Column("Телефон", "Phone"),
                CardLayout.Column("E-mail", "Email"),
                CardLayout.Column("Активен", "Active"));
            tb_Login = layout.Field("Логин:", new TextEdit { Name = "tb_Login" }, 200);
            tb_Password = layout.Field("Пароль:", new TextEdit { Name = "tb_Password" }, 200);
            tb_Password.Properties.PasswordChar = '*';
            tb_UserName = layout.Field("ФИО:", new TextEditUpperLetter { Name = "tb_UserName" }, 450);
            tb_JobTitle = layout.Field("Должность:", new TextEdit { Name = "tb_JobTitle" }, 450);
            tb_Phone = layout.Field("Телефон:", new RbdTextEditInfo { Name = "tb_Phone" }, 300);
            tb_Email = layout.Field("E-mail:", new RbdTextEditInfo { Name = "tb_Email" }, 300);
            ce_Active = layout.Field("Активен:", new CheckEdit { Name = "ce_Active" }, 30);

            var rolesPage = layout.AddPage("xtraTabPage2", "Роли");
            // The role list fills the whole Roles page and is shown by each role's Name.
            lb_Roles = new CheckedListBox { Name = "lb_Roles", Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "Name" };
            rolesPage.Controls.Add(lb_Roles);

            xtraTabControl1 = layout.Tabs;
            SetupControls(layout.Tabs, layout.Buttons, layout.Grid);
        }

        public override void SwitchToMode(ControlMode mode)
        {
            // The order matters. The base call sets the mode flags first, DisableControls then
            // sets the state of every tab, and ApplyFieldLocks runs last so its per-field settings
            // sit on top of that tab-wide state.
            base.SwitchToMode(mode);
            xtraTabControl1.DisableControls(IsViewMode);
            ApplyFieldLocks();
            if (IsNewMode || IsEditMode)
            {
                // Focus goes to the first field the user can type in: the login, or the full name
                // when the login is locked.
                if (_loginAndPasswordEnabled) tb_Login.Focus(); else tb_UserName.Focus();
            }
        }

        private void ApplyFieldLocks()
        {
            // In view mode the tab-wide state is left as it is, and the per-field settings from
            // the last edit stay unchanged.
            if (IsViewMode)
            {
                return;
            }
            // Example: editing an administrator whose login cannot change makes the login and
            // password read-only and disables the active box.
            tb_Login.Properties.ReadOnly = !_loginAndPasswordEnabled;
            tb_Password.Properties.ReadOnly = !_loginAndPasswordEnabled;
            ce_Active.Enabled = !_isAdmin;
        }

        #region IUsersView

        public string Login
        {
            // Login, full name, job title, phone and e-mail are trimmed on read; the password is
            // returned exactly as typed.
            get { return tb_Login.Text.Trim(); }
            set { tb_Login.Text = value; }
        }

        public string Password
        {
            get { return tb_Password.Text; }
            set { tb_Password.Text = value; }
        }

        public string UserName
        {
            get { return tb_UserName.Text.Trim(); }
            set { tb_UserName.Text = value; }
        }

        public string JobTitle
        {
            get { return tb_JobTitle.Text.Trim(); }
            set { tb_JobTitle.Text = value; }
        }

        public string Phone
        {
            get { return tb_Phone.Text.Trim(); }
            set { tb_Phone.Text = value; }
        }

        public string Email
        {
            get { return tb_Email.Text.Trim(); }
            set { tb_Email.Text = value; }
        }

        public bool Active
        {
            get { return ce_Active.Checked; }
            set { ce_Active.Checked = value; }
        }

        public bool IsAdmin
        {
            // Write-only. The lock is applied at once, without waiting for a mode switch.
            set
            {
                _isAdmin = value;
                ApplyFieldLocks();
            }
        }

        public IEnumerable<Guid> RolesSelected
        {
            // Returns the IDs of the checked Roles items; items of any other type are skipped.
            get { return lb_Roles.CheckedItems.OfType<Roles>().Select(x => x.Id).ToArray(); }
            set
            {
                // Null unchecks all roles, and IDs not present in the list are ignored. RolesList
                // must be set first, since only loaded items can be checked.
                var ids = new HashSet<Guid>(value ?? new Guid[0]);
                for (var i = 0; i < lb_Roles.Items.Count; i++)
                {
                    var role = lb_Roles.Items[i] as Roles;
                    lb_Roles.SetItemChecked(i, role != null && ids.Contains(role.Id));
                }
            }
        }

        public IEnumerable<Roles> RolesList
        {
            get { return lb_Roles.Items.OfType<Roles>().ToArray(); }
            set
            {
                // Replacing the list clears all check marks, so RolesSelected must be set again
                // afterwards. Null leaves the list empty.
                lb_Roles.Items.Clear();
                foreach (var role in value ?? new Roles[0])
                {
                    lb_Roles.Items.Add(role);
                }
            }
        }

        public bool LoginAndPasswordEnabled
        {
            get { return _loginAndPasswordEnabled; }
            set
            {
                _loginAndPasswordEnabled = value;
                ApplyFieldLocks();
            }
        }

        /// <summary>
        /// Активность не показывается (пользователи всегда активны)
        /// </summary>
        public void HideActiveField()
        {
            ce_Active.Visible = false;
            // Also hides every Label in the same parent whose Top equals the check box's, which
            // hides the field's caption when it sits on the same row.
            foreach (Control control in ce_Active.Parent.Controls)
            {
                if (control is Label && control.Top == ce_Active.Top)
                {
                    control.Visible = false;
                }
            }
        }

        public Users SelectedRow
        {
            // Returns Users.NullObject instead of null when nothing, or a non-Users row, is
            // selected.
            get { return SelectedObject as Users ?? Users.NullObject; }
        }

        public void UpdateRowGrid(Users row)
        {
            // Leaves new or edit mode before touching the grid, so the card returns to view mode
            // and shows the saved row.
            if (!IsViewMode)
            {
                SwitchToMode(ControlMode.View);
            }
            GridController.AddOrUpdateRow(row);
        }

        #endregion
    }
}
