/*
 * Drives the roles screen through its presenter and saves the same role name twice. It then checks
 * that only one role is stored and that a user holding it signs in with exactly the rights the
 * role was saved with. The presenter type is found by reflection in the control's assembly and
 * built with the view type, and its CurrentView is the control that the clicks go to. OnForm runs
 * the screen actions and returns the messages shown meanwhile, and the refusal of the second save
 * is read from them. The user row is created and flushed in its own transaction scope before the
 * principal resolved from the container authorizes against it.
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
        /// No seed rows are needed because the test creates the role and the user itself.
        /// </summary>
        protected override void Fill(FbConnection connection)
        {
        }

        [Test]
        public void ARoleSavedOnTheScreenGivesItsUsersItsRightsAndASecondRoleOfTheSameNameIsRefused()
        {
            // GetType returns null if this full name no longer matches a type, and
            // Activator.CreateInstance on the next line then throws.
            var presenterType = typeof(RolesViewSborControl).Assembly.GetType("RBD.Client.Forms.Controls.MVP.RolesViewPresenter");
            var presenter = Activator.CreateInstance(presenterType, typeof(RolesViewSborControl));
            var view = (RolesViewSborControl)presenterType.GetProperty("CurrentView").GetValue(presenter);
            var messages = OnForm(view, () =>
            {
                // Both passes are identical: the first save has to create the role and the second
                // has to be refused for its duplicate name, leaving one message and one stored
                // role.
                foreach (var copy in new[] { 1, 2 })
                {
                    Click(view, "btnAdd");
                    view.RoleName = "Операторы";
                    // Only School with View is granted, so the sign-in checks below can tell the
                    // role's rights apart from rights it never got.
                    view.AccessPermissions = new SecureAccessPermissions().set(SecureObjectType.School, Permissions.View);
                    Click(view, "btnSave");
                }
            });
            Assert.That(messages.Single(), Does.Contain("Роль с таким именем уже существует"));

            using (new TransactionScope())
            {
                // Single also shows that the refused second save stored nothing.
                var role = ActiveRecordBase<Roles>.FindAll().Single();
                new Users { Id = Guid.NewGuid(), Login = "oper", Password = "1", UserName = "Оператор", Active = true, Roles = new List<Roles> { role } }.CreateAndFlush();
            }
            var principal = WinsdorContainer.GetContainer.Resolve<IUserPrincipal>();
            string message;
            // The out message is passed as the assertion text, so a refused sign-in reports its
            // reason.
            Assert.IsTrue(principal.Authorize("oper", "1", out message), message);
            // Permissions are filled only after a successful Authorize, and UserPermissions is
            // read only after that.
            principal.SetPermissions();
            Assert.IsTrue(principal.UserPermissions.AllowAccess(SecureObjectType.School, Permissions.View));
            // Create on the same object is refused, so the user gets the role's rights and nothing
            // more.
            Assert.IsFalse(principal.UserPermissions.AllowAccess(SecureObjectType.School, Permissions.Create));
        }
    }
}
