/*
 * Manages editing of role records in a list view backed by ActiveRecord. It loads every role and
 * the available permission entries, then fills one tab page at a time with either the role name or
 * its access permissions. Before saving, it checks that the name is non-empty and unique. Updates,
 * inserts and deletes each run inside a transaction scope. After a save, the current user's
 * permissions are refreshed if that user holds the edited role, and a delete is refused while any
 * user still has the role.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Castle.ActiveRecord;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Interfaces;
using RBD.Client.MVP;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Controls.MVP
{
	internal class RolesViewPresenter : PresenterSbor<IRolesViewSbor, UserControlBase, Domain.Roles>
	{
		public RolesViewPresenter(Type form)
			: base(form)
		{
		}

		protected override void Load()
		{
			// The full permission list is placed on the view before the base class runs its own
			// loading.
			View.ObjectPermissionsList = PermissionsHolder.GetPermissionEntries();

			base.Load();

		}

        private static ISecureAccessPermissionsHolder PermissionsHolder
		{
			// The holder is resolved from the container on every access and is not cached.
			get { return WinsdorContainer.GetContainer.Resolve<ISecureAccessPermissionsHolder>(); }
		}

		protected override void PopulateInfo(ITabPageController pageController)
		{
			
			// Only one page is filled per call: page 1 is loaded only when page 0 does not need
			// loading.
			if (pageController.IsNeedLoadPage(0))
			{
				View.RoleName = SelectedRow.Name;
			}
            else if (pageController.IsNeedLoadPage(1))
            {
                // A new role shows the holder's minimal permission set instead of its own value.
                View.AccessPermissions = SelectedRow.IsNew
                                             ? PermissionsHolder.MinimalPermissions
                                             : SelectedRow.AccessPermissions;
                
            }
		}

		/// <summary>
		/// Both transaction-scoped write paths call this just before flushing.
		/// </summary>
		private void FillFromView(Roles role)
		{
			role.Name = View.RoleName;
			role.AccessPermissions = View.AccessPermissions;
		}

		protected override IEnumerable<Roles> GetData()
		{
			var ret = Roles.FindAll();

		    return ret;
		}

		protected override bool SaveRecord()
		{
			// With no selected row nothing is written, but the grid update still runs and the
			// method returns true.
			if (IsRowSelected)
			{
				using (new TransactionScope())
				{
					FillFromView(SelectedRow);
					SelectedRow.UpdateAndFlush();
				}

				// If the current user holds this role, their effective permissions are recomputed
				// so the edit applies at once.
				if (UserPrincipal.User.Roles.Contains(SelectedRow))
					UserPrincipal.SetPermissions();
			}

			View.UpdateRowGrid(SelectedRow);
			return true;
		}

		protected override bool InsertRecord(Roles record)
		{
			using (new TransactionScope())
			{
				// The entity inserted is the selected row, which gets a fresh Guid key before its
				// fields are filled.
				SelectedRow.Id = Guid.NewGuid();
				FillFromView(SelectedRow);
				SelectedRow.CreateAndFlush();
			}

			View.UpdateRowGrid(SelectedRow);
			return true;
		}

		protected override bool DeleteRecord()
		{
			// Returns false and leaves the row in place when the user does not confirm.
			if (!ConfirmDelete()) return false;
            
            using (new TransactionScope())
            {
                // Reloads the role from the database so the user count reflects the stored
                // assignments.
                SelectedRow.Refresh();
                if (SelectedRow.Users != null)
                {
                    if (SelectedRow.Users.Count > 0)
                    {
                        View.ShowWarningMessage("Роль назначнена пользователям. Невозможно удалить.");
                        // Returning inside the using block still disposes the scope, and nothing
                        // is deleted.
                        return false;
                    }
                }
                SelectedRow.DeleteAndFlush();
            }
            return true;
		}

		protected override bool Validate()
		{
		    // Messages accumulate so that both failures can appear in a single warning.
		    var message = new StringBuilder();
			
            // Проверка на имя. Имя не может быть пустым
            if (string.IsNullOrEmpty(View.RoleName))
			{
                message.Append("Название роли не задано\n\r");
			}

            // Проверка, что роль с таким именем уже существует
          Roles role = Roles.FindByName(View.RoleName);
          if (role != null)
          {
              // A name clash counts only when the match is a different role. Editing role A under
              // its own name finds A and passes, while a new row with A's name has a different Id
              // and fails.
              if (role.Id != SelectedRow.Id)
              {
                  message.Append("Роль с таким именем уже существует в системе. Название роли должно быть уникальным.\n\r");
              }
          }

            if (!string.IsNullOrEmpty(message.ToString()))
            {
                View.ShowWarningMessage(message.ToString());
                return false;

            }

			return true;

		}

		protected override Roles SelectedRow
		{
			get { return View.SelectedRow; }
		}

		protected override Roles CreateNewRow()
		{
			// A new role starts with the permissions of the currently selected row.
			return new Roles
			       	{
			       		AccessPermissions = SelectedRow.AccessPermissions,
			       	};
		}

		protected override bool IsDataRowChanged()
		{
			// Only the name and the permissions are compared to detect unsaved edits.
			return 
            View.RoleName != SelectedRow.Name 
            || View.AccessPermissions != SelectedRow.AccessPermissions;
		}

	}
}
