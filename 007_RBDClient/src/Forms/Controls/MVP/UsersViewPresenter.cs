/*
 * Drives the user accounts editor: it lists all users, copies a selected user into the view's
 * fields and role checklist, and writes edited fields back when saving or inserting. The base
 * presenter calls these overrides: Validate gates a save, IsDataRowChanged reports unsaved edits,
 * and PopulateInfo fills whichever tab page needs loading. Saving the logged-in user's own record
 * re-applies that user's permissions, and deleting one's own account is refused.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

using RBD.Client.Common;
using RBD.Client.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Client.Components;

namespace RBD.Client.Forms.Controls.MVP
{
    class UsersViewPresenter : PresenterSbor<IUsersView, UserControl, Users>
    {
        public UsersViewPresenter(Type form): base(form)
        {
        }

        protected override void Load()
        {
            // Fills the role list before the base load runs; Validate later reads RolesList to
            // decide whether to run its login and admin checks.
            View.RolesList = Roles.FindAll();
            base.Load();
        }

        protected virtual void FillFromView(Users user)
        {
            user.Login = View.Login;
            user.Password = View.Password;
            user.UserName = View.UserName;
            user.JobTitle = View.JobTitle;
            user.Phone = View.Phone;
            user.Email = View.Email;
            user.Active = View.Active;
            // The view holds only the ids of checked roles, so the matching Roles entities are
            // looked up by those ids before being set on the record.
            user.Roles = Roles.FindAll(View.RolesSelected.ToArray());
        }
        
        #region override methods
        
        protected override IEnumerable<Users> GetData()
        {
            return Users.FindAll().ToSerialize();
        }

        protected override bool SaveRecord()
        {
            using (new Castle.ActiveRecord.TransactionScope())
            {
                FillFromView(this.SelectedRow);
                this.SelectedRow.UpdateAndFlush();
            }

            // If the saved record is the current principal's user, permissions are recomputed so
            // role changes take effect in this session at once.
            if (this.SelectedRow == UserPrincipal.User)
            {
                UserPrincipal.SetPermissions();
            }

            return true;
        }

        protected override bool InsertRecord(Users record)
        {
            using (new Castle.ActiveRecord.TransactionScope())
            {
                // A fresh Guid is set before CreateAndFlush, so each inserted user gets its own
                // id.
                this.SelectedRow.Id = Guid.NewGuid();
                FillFromView(this.SelectedRow);
                this.SelectedRow.CreateAndFlush();
            }
            return true;
        }

        protected override bool DeleteRecord()
        {
            if (!ConfirmDelete())
                return false;

            using (new Castle.ActiveRecord.TransactionScope())
            {
                // The user is asked to confirm first; only then is a self-delete refused with a
                // warning and false.
                if (View.SelectedRow == UserPrincipal.User)
                {
                    View.ShowWarningMessage("Нельзя удалить свою учетную запись.");
                    return false;
                }

                View.SelectedRow.DeleteAndFlush();
            }
            return true;
        }
        
        protected override bool Validate()
        {
            var errorMessage = new RBD.Client.Common.MessageList();

            if (String.IsNullOrEmpty(View.Login))
            {
                errorMessage.Add("Логин не задан");
            }

            // The uniqueness and admin checks run only when the role list is non-empty, and the
            // admin check runs only if the login check did not fire. For example, an unchanged
            // login skips Exists, because it equals the row's own login.
            if (View.RolesList.Any())
            {
                if (View.SelectedRow.Login != View.Login && Users.Exists(View.Login))
                {
                    errorMessage.Add("Пользователь с таким логином уже существует");
                }
                else if (View.SelectedRow.IsAdmin && !View.Active)
                {
                    errorMessage.Add("Нельзя деактивировать пользователя admin");
                }
            }

            if (String.IsNullOrEmpty(View.Password))
            {
                errorMessage.Add("Пароль не задан");
            }
            if (String.IsNullOrEmpty(View.UserName))
            {
                errorMessage.Add("ФИО не задано");
            }

            if (!String.IsNullOrEmpty(View.UserName) && !View.UserName.IsCyrillic())
            {
                errorMessage.Add("Поле ФИО должно быть ну русском");
            }

            // All failures are gathered and shown in one warning, and the save is blocked. For
            // example, an empty login and an empty password give two lines in a single message.
            if (!String.IsNullOrEmpty(errorMessage.ToString()))
            {
                View.ShowWarningMessage(errorMessage.ToString());
                return false;
            }

            return true;
        }

        protected override void PopulateInfo(ITabPageController pageController)
        {
            // Only one page is filled per call: page 0 takes the text fields and flags, and page 1
            // takes the selected role ids only when page 0 did not need loading.
            if (pageController.IsNeedLoadPage(0))
            {
                View.Login = SelectedRow.Login;
                View.Password = SelectedRow.Password;
                View.UserName = SelectedRow.UserName;
                View.JobTitle = SelectedRow.JobTitle;
                View.Phone = SelectedRow.Phone;
                View.Email = SelectedRow.Email;
                View.Active = SelectedRow.Active;
                View.IsAdmin = SelectedRow.IsAdmin;
            }
            else
                if (pageController.IsNeedLoadPage(1))
                {
                    View.RolesSelected = SelectedRow.Roles.Select(p => p.Id).ToArray();
                }
        }
            
        protected override Users SelectedRow
        {
            get
            {
                return View.SelectedRow;
            }
        }
                
        protected override Users CreateNewRow()
        {
            return new Users();
        }

        protected override bool IsDataRowChanged()
        {
            // True when any field, or the set of role ids, differs from the stored row; roles are
            // compared as collections of ids.
            return
                View.Login != SelectedRow.Login ||
                View.Password != SelectedRow.Password ||
                View.UserName != SelectedRow.UserName ||
                View.JobTitle != SelectedRow.JobTitle ||
                View.Phone != SelectedRow.Phone ||
                View.Email != SelectedRow.Email ||
                View.Active != SelectedRow.Active ||
                !View.RolesSelected.IsCollectionsEquals(SelectedRow.Roles.Select(p => p.Id));
        }

        #endregion
    }
}
