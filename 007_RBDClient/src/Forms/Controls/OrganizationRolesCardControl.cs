/*
 * Shows organizer roles in a grid and edits the selected role's code and name in two text fields
 * that CardLayout builds in the constructor. The IOrganizationRolesCard members convert between
 * these fields and values: the name is trimmed text, and the code is trimmed text converted to
 * int. SwitchToMode locks the tabs in view mode and focuses the code field for new or edited
 * records. UpdateRowGrid returns to view mode before putting the row into the grid.
 */
using RBD.Client.Common;
using RBD.Client.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Common.Enums;

// Элемент карточки роли организатора

namespace RBD.Client.Forms.Controls
{
    /// <summary>
    /// Карточка ролей организаторов: таблица ролей и поля выбранной роли (код, наименование).
    /// Устроена как карточка МСУ; печатной формы у карточки нет.
    /// </summary>
    [SecureAccess(ObjectType = SecureObjectType.OrganizerRole, AvailablePermissions = Permissions.Read | Permissions.Create | Permissions.Update | Permissions.Delete)]
    public class OrganizationRolesCardControl : UserControlSbor, IOrganizationRolesCard
    {
        private readonly DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private readonly RbdTextEdit tb_code;
        private readonly TextEditUpperLetter tb_Name;

        public OrganizationRolesCardControl()
        {
            var layout = new CardLayout(this, "Роль организатора",
                CardLayout.Column("Код", "OrgRoleCode"),
                CardLayout.Column("Наименование роли", "OrgRoleName"));
            tb_code = layout.Field("Код:", new RbdTextEdit { Name = "tb_code" }, 80);
            tb_Name = layout.Field("Наименование:", new TextEditUpperLetter { Name = "tb_Name" }, 450);

            xtraTabControl1 = layout.Tabs;
            SetupControls(layout.Tabs, layout.Buttons, layout.Grid);
        }

        public override void SwitchToMode(ControlMode mode)
        {
            base.SwitchToMode(mode);
            // The base call must come first so that IsViewMode already reflects the new mode when
            // the tab controls are enabled or disabled.
            xtraTabControl1.DisableControls(IsViewMode);
            if (IsNewMode || IsEditMode)
            {
                tb_code.Focus();
            }
        }

        #region IOrganizationRolesCard

        public string OrgRoleName
        {
            get { return tb_Name.Text.Trim(); }
            set { tb_Name.Text = value; }
        }

        public int OrgRoleCode
        {
            // The text is trimmed before conversion, so surrounding spaces never reach To<int>.
            get { return tb_code.Text.Trim().To<int>(); }
            set { tb_code.Text = value.ToString(); }
        }

        public RbdOrganizationRoles SelectedRow
        {
            // Falls back to NullObject when nothing is selected or the selection is not a role, so
            // callers never receive null.
            get { return SelectedObject as RbdOrganizationRoles ?? RbdOrganizationRoles.NullObject; }
        }

        public void UpdateRowGrid(RbdOrganizationRoles row)
        {
            if (!IsViewMode)
            {
                // Leaves new or edit mode first, so the saved row shows up in a grid that is
                // already in view mode.
                SwitchToMode(ControlMode.View);
            }
            GridController.AddOrUpdateRow(row);
        }

        #endregion

        public override bool AllowUpdateExceptCode
        {
            set
            {
                // The code field is locked whenever value is true; when value is false, it stays
                // locked unless Key.IsValnoren holds.
                base.AllowUpdateExceptCode = value;
                // As on the MSU card: the code is editable only by the regional centre.
                tb_code.Properties.ReadOnly = value || !Key.IsValnoren;
            }
        }
    }
}
