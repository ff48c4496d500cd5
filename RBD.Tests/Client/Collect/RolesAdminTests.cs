/*
 * Drives the roles administration screen and checks what gets stored. The presenter type is looked
 * up by name in the control's assembly and created by reflection. The first test saves the same
 * role name twice and expects one refusal. It then creates a user of the stored role and signs in
 * through the container's IUserPrincipal to check the rights granted. The second test shows an
 * existing role's rights page before adding a new role, ticks one cell in the permissions grid,
 * and checks that only that right is stored for the new role.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD;
using RBD.Client.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls;
using RBD.Client.Interfaces;
using TORNETOR.Client.Common;

namespace RBD.Tests.Client.Collect
{
    /// <summary>
    /// The roles screen of the administration (RolesViewPresenter on RolesViewSborControl, as ContentForm opens it for
    /// the Role node) and the rights a user of a role gets at sign-in (UserPrincipal).
    /// </summary>
    [TestFixture]
    public class RolesAdminTests : CollectDatabase
    {
        /// <summary>
        /// Adds no rows; each test creates the roles and users it needs itself.
        /// </summary>
        protected override void Fill(FbConnection connection)
        {
        }

        [Test]
        public void ARoleSavedOnTheScreenGivesItsUsersItsRightsAndASecondRoleOfTheSameNameIsRefused()
        {
            var presenterType = typeof(RolesViewSborControl).Assembly.GetType("RBD.Client.Forms.Controls.MVP.RolesViewPresenter");
            // The presenter is constructed with the view type, and its CurrentView property hands
            // back the control it built.
            var presenter = Activator.CreateInstance(presenterType, typeof(RolesViewSborControl));
            var view = (RolesViewSborControl)presenterType.GetProperty("CurrentView").GetValue(presenter);
            var messages = OnForm(view, () =>
            {
                // The body runs twice with the same name, so the first save stores the role and
                // the second is expected to raise the single message checked below.
                foreach (var copy in new[] { 1, 2 })
                {
                    Click(view, "btnAdd");
                    view.RoleName = "Операторы";
                    // set returns the permissions object, so calls can chain; only View on School
                    // is granted, which the sign-in checks below rely on.
                    view.AccessPermissions = new SecureAccessPermissions().set(SecureObjectType.School, Permissions.View);
                    Click(view, "btnSave");
                }
            });
            Assert.That(messages.Single(), Does.Contain("Роль с таким именем уже существует"));

            using (new TransactionScope())
            {
                // Single fails if the refused second save had stored a row too, so this also
                // checks the refusal.
                var role = ActiveRecordBase<Roles>.FindAll().Single();
                new Users { Id = Guid.NewGuid(), Login = "oper", Password = "1", UserName = "Оператор", Active = true, Roles = new List<Roles> { role } }.CreateAndFlush();
            }
            var principal = WinsdorContainer.GetContainer.Resolve<IUserPrincipal>();
            string message;
            // The out message becomes the assert text, so a failed sign-in shows its reason.
            Assert.IsTrue(principal.Authorize("oper", "1", out message), message);
            // SetPermissions is called after Authorize, so the rights are taken for the user just
            // signed in.
            principal.SetPermissions();
            Assert.IsTrue(principal.UserPermissions.AllowAccess(SecureObjectType.School, Permissions.View));
            // Create was never granted, so the role's rights must not reach past View.
            Assert.IsFalse(principal.UserPermissions.AllowAccess(SecureObjectType.School, Permissions.Create));
        }

        /// <summary>
        /// «Добавить» after a role's rights were shown: the new role's rights page starts empty, its check cells take a
        /// tick, and the role saves that tick only.
        /// </summary>
        [Test]
        public void ANewRoleAddedAfterAnotherRoleWasShownSavesOnlyTheRightsTickedForIt()
        {
            // An existing role with rights on two objects, so the rights page has something to
            // show before «Добавить».
            using (new TransactionScope())
                new Roles { Id = Guid.NewGuid(), Name = "Администраторы", AccessPermissions = new SecureAccessPermissions().set(SecureObjectType.School, Permissions.View | Permissions.Create | Permissions.Update | Permissions.Delete).set(SecureObjectType.Experts, Permissions.View) }.CreateAndFlush();
            var presenterType = typeof(RolesViewSborControl).Assembly.GetType("RBD.Client.Forms.Controls.MVP.RolesViewPresenter");
            var view = (RolesViewSborControl)presenterType.GetProperty("CurrentView").GetValue(Activator.CreateInstance(presenterType, typeof(RolesViewSborControl)));
            var messages = OnForm(view, () =>
            {
                var tabs = (DevExpress.XtraTab.XtraTabControl)view.Controls.Find("xtraTabControl1", true).Single();
                // Going to the rights page and back shows the existing role's rights first, the
                // state the new role must not inherit.
                tabs.SelectedTabPageIndex = 1;
                Application.DoEvents();
                tabs.SelectedTabPageIndex = 0;
                Click(view, "btnAdd");
                view.RoleName = "Операторы";
                tabs.SelectedTabPageIndex = 1;
                Application.DoEvents();
                // The user ticks «Просмотр» of the first object.
                var grid = view.Controls.Find("gridControlPermissions", true).Single().Controls.OfType<DataGridView>().Single();
                // Makes the ViewColumn cell of row 0, the first object listed, the current cell.
                grid.CurrentCell = grid[grid.Columns["ViewColumn"].Index, 0];
                Assert.IsFalse(grid.CurrentCell.ReadOnly, "the check cell is read-only");
                // The grid edits the cell made current (EditOnEnter).
                Assert.IsTrue(grid.IsCurrentCellInEditMode || grid.BeginEdit(true));
                ((IDataGridViewEditingCell)grid.CurrentCell).EditingCellFormattedValue = true;
                // Marking the cell dirty and then EndEdit commits the tick to the bound data
                // before the save reads it.
                grid.NotifyCurrentCellDirty(true);
                grid.EndEdit();
                Click(view, "btnSave");
            });
            // The save must go through without any message.
            CollectionAssert.IsEmpty(messages);
            // Entries with Permissions.None are dropped, so the stored rights must be exactly one
            // View entry and nothing else ticked.
            using (new SessionScope())
                CollectionAssert.AreEqual(new[] { Permissions.View }, ActiveRecordBase<Roles>.FindAll().Single(x => x.Name == "Операторы")
                    .AccessPermissions.Select(x => x.Permissions).Where(x => x != Permissions.None));
        }
    }
}
