/*
 * Edits organization roles in a card form. It copies the row selected in the view into the name
 * and code fields, checks the edited values, and writes an update, insert or delete. After a
 * change it notifies the rest of the client. SelectedRow always reads View.SelectedRow, so the
 * view and the presenter work on the same entity object. Changes to a role code clear the main
 * tree and request a full update, because that tree is built using the codes.
 */
using System;
using System.Collections.Generic;
using Castle.ActiveRecord;
using RBD.Client.MVP;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Common;

namespace RBD.Client.Forms.Controls.MVP
{
    public class OrganizationRolesCardPresenter : PresenterSbor<IOrganizationRolesCard,
                                               UserControlBase,
                                               RbdOrganizationRoles>
    {
        public OrganizationRolesCardPresenter(Type form)
            : base(form)
        {   
        }

        protected override void PopulateInfo(ITabPageController pageController)
        {
            View.OrgRoleName = SelectedRow.OrgRoleName;
            View.OrgRoleCode = SelectedRow.OrgRoleCode;
        }

        protected override IEnumerable<RbdOrganizationRoles> GetData()
        {
            return RbdOrganizationRoles.FindAll();
        }

        /// <summary>
        /// Compares names without regard to case, so changing "Admin" to "admin" counts as
        /// unchanged and skips the duplicate-name lookup. A row with no stored name (a new row)
        /// always counts as changed.
        /// </summary>
        private bool IsNameChanged()
        {
            return View.SelectedRow.OrgRoleName == null ||
                   View.SelectedRow.OrgRoleName.ToLower() != View.OrgRoleName.ToLower();
        }

        /// <summary>
        /// Gathers every problem first and shows them all in one warning, rather than stopping at
        /// the first one. The database uniqueness lookups, scoped to the key's region code, run
        /// only when the code or name differs from the stored row. This keeps an unedited row from
        /// clashing with itself.
        /// </summary>
        protected override bool Validate()
        {
            MessageList msgs = new MessageList();
            if (View.OrgRoleCode <= 0)
            {
                msgs.Add("Код роли должен быть числом больше нуля");
            }
            if (string.IsNullOrEmpty(View.OrgRoleName))
            {
                msgs.Add("Поле наименовние не заполнено");
            }
            else if(View.OrgRoleName.Contains("#") || !View.OrgRoleName.IsAllCharsGt32())
            {
                msgs.Add("Поле наименовние заполнено неверно");
            }
            if(View.SelectedRow.OrgRoleCode != View.OrgRoleCode && RbdOrganizationRoles.ExistsByCode(View.OrgRoleCode, ServicesPresenter.Key.RegionCode))
            {
                msgs.Add("Роль с таким кодом уже существует");
            }
            if(IsNameChanged() && RbdOrganizationRoles.ExistsByName(View.OrgRoleName, ServicesPresenter.Key.RegionCode))
            {
                msgs.Add("Роль с таким наименованием уже существует");
            }
            if (msgs.HasMessages)
            {
                View.ShowWarningMessage(msgs.ToString());
                return false;
            }
            return true;
        }

        protected override bool SaveRecord()
        {
            // The code is captured before it is overwritten, so after the transaction the code can
            // tell whether the tree needs rebuilding.
            Int32 oldCode = SelectedRow.OrgRoleCode;
            using (new TransactionScope())
            {
                SelectedRow.OrgRoleCode = View.OrgRoleCode;
                SelectedRow.OrgRoleName = View.OrgRoleName;
                SelectedRow.Update();
            }
            // Only a code change clears the main tree and triggers a full update; a change to the
            // name alone just refreshes the grid row.
            if(oldCode != SelectedRow.OrgRoleCode)
            {
                ServicesPresenter.MainTreeBuilder.Clear();
                ServicesPresenter.MessagesService.CallMainTreeUpdateAll();
            }
            View.UpdateRowGrid(SelectedRow);
            ServicesPresenter.MessagesService.OrganizationRolesChanged();
            return true;
        }

        protected override bool InsertRecord(RbdOrganizationRoles record)
        {
            // Only users with the IsValnoren or IsMoyo key write the new role to the database; for
            // others the grid is still updated and the change message still sent.
            if(ServicesPresenter.Key.IsValnoren || ServicesPresenter.Key.IsMoyo)
            {
                using (new TransactionScope())
                {
                    // A new Guid is assigned before CreateAndFlush, so the role gets its key on
                    // the client side.
                    SelectedRow.Id = Guid.NewGuid();
                    SelectedRow.OrgRoleName = View.OrgRoleName;
                    SelectedRow.OrgRoleCode = View.OrgRoleCode;
                    SelectedRow.CreateAndFlush();
                }
                ServicesPresenter.MainTreeBuilder.Clear();
            }
            View.UpdateRowGrid(SelectedRow);
            ServicesPresenter.MessagesService.OrganizationRolesChanged();
            return true;
        }

        /// <summary>
        /// Deletion is refused when any station worker appointment uses this role. That check runs
        /// before the confirmation prompt, so the user is not asked to confirm a delete that cannot
        /// happen. A refused or cancelled delete sends no change message.
        /// </summary>
        protected override bool DeleteRecord()
        {
            if(RbdStationWorkerOnExam.IsAnyAppointmentsWithCurOrgRole(View.SelectedRow.Id))
            {
                View.ShowInfoMessage("Нельзя удалить роль. Есть назначения работников с такой ролью.");
                return false;
            }

            if (!ConfirmDelete())
                return false;
            
            View.SelectedRow.DeleteAndFlush();
            
            ServicesPresenter.MessagesService.OrganizationRolesChanged();
            return true;
        }

        /// <summary>
        /// Compares the view fields with the stored row. The name comparison here is
        /// case-sensitive, unlike IsNameChanged.
        /// </summary>
        protected override bool IsDataRowChanged()
        {
            return  View.OrgRoleName != SelectedRow.OrgRoleName ||
                    View.OrgRoleCode != SelectedRow.OrgRoleCode;
        }

        protected override RbdOrganizationRoles SelectedRow
        {
            get { return View.SelectedRow; }
        }

        protected override RbdOrganizationRoles CreateNewRow()
        {
            return new RbdOrganizationRoles();
        }
    }
}
