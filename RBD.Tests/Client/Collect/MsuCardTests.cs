/*
 * Tests MOYOCardPresenter's card for region 1: deleting an MSU, what a key bound to one MSU may do
 * there, and how a delete shows in ContentForm's «ОО по МСУ» tree. Fill only makes every
 * government row live, so the card lists the fixture's Government. The key tests load a KeyCode
 * through the Windsor container and call SetPermissions before building the presenter. Each test
 * checks the messages OnForm returns, and most reread the government in a new SessionScope to
 * check DeleteType or Mails.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.BL;
using RBD.Client.Domain;
using RBD.Client.Forms;
using RBD.Client.Forms.Controls;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.MVP;
using RBD.Client.Interfaces;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Tests.Client.Collect
{
    /// <summary>
    /// The MSU card (MOYOCardPresenter on MOYOCardControl, as ContentForm opens it for the «МСУ» node).
    /// </summary>
    [TestFixture]
    public class MsuCardTests : CollectDatabase
    {
        /// <summary>
        /// Only the governments table is changed; the MSU the tests act on is the fixture's
        /// Government.
        /// </summary>
        protected override void Fill(FbConnection connection)
        {
            // The list holds the live MSUs (DeleteType 0).
            Exec(connection, "UPDATE rbd_Governments SET DeleteType = 0");
        }

        /// <summary>
        /// Deleting on the card with the confirmation answered OK empties the card's list, yields
        /// one message and stores DeleteType.Governments.
        /// </summary>
        [Test]
        public void AnMsuDeletedOnTheCardLeavesTheListMarkedDeleted()
        {
            var presenter = new MOYOCardPresenter(typeof(MOYOCardControl), 1);
            var view = (MOYOCardControl)presenter.CurrentView;
            var messages = OnForm(view, () =>
            {
                Click(view, "btnDelete");

                // GetSource reads the card's list while the form is still open, right after the
                // delete.
                CollectionAssert.IsEmpty(view.GetSource<RbdGovernments>());
            }, DialogResult.OK);
            Assert.AreEqual(1, messages.Count, string.Join("\n", messages));
            using (new SessionScope())
                Assert.AreEqual(DeleteType.Governments, ActiveRecordBase<RbdGovernments>.Find(Government).DeleteType);
        }

        [Test]
        public void AnMsuKeySeesAndEditsItsOwnMsu()
        {
            var container = RBD.WinsdorContainer.GetContainer;
            // Load must return true, or the test stops here. The key carries region 1, Region and
            // a GovernmentKeyDto whose DtoID is the fixture's Government, so the key's own MSU is
            // the one the card shows.
            Assert.IsTrue(container.Resolve<IKeyCode>().Load(new KeyCode(1, Region, new GovernmentKeyDto { DtoID = Government, GovernmentCode = 12, GovernmentName = "МСУ 12" })));
            // SetPermissions follows Load so the permissions come from the loaded key. The
            // presenter is built only after that.
            container.Resolve<IUserPrincipal>().SetPermissions();
            var presenter = new MOYOCardPresenter(typeof(MOYOCardControl), 1);
            var view = (MOYOCardControl)presenter.CurrentView;
            var messages = OnForm(view, () =>
            {
                Assert.IsTrue(view.Visible);
                // btnEdit comes before the properties are set and btnSave after them. Only Mails
                // is checked back in the database.
                Click(view, "btnEdit");
                view.Mails = "msu12@mail.ru";
                view.UrAdress = "ул. Первая, 1";
                view.Phones = "(8772)12-12-12";
                view.Faxes = "(8772)12-12-13";
                Click(view, "btnSave");
            });
            // A successful save under this key produces no message at all.
            CollectionAssert.IsEmpty(messages);
            using (new SessionScope())
                Assert.AreEqual("msu12@mail.ru", ActiveRecordBase<RbdGovernments>.Find(Government).Mails);
        }

        [Test]
        public void AnMsuKeyIsRefusedAddingAndDeletingMsus()
        {
            var container = RBD.WinsdorContainer.GetContainer;
            Assert.IsTrue(container.Resolve<IKeyCode>().Load(new KeyCode(1, Region, new GovernmentKeyDto { DtoID = Government, GovernmentCode = 12, GovernmentName = "МСУ 12" })));
            container.Resolve<IUserPrincipal>().SetPermissions();
            var view = (MOYOCardControl)new MOYOCardPresenter(typeof(MOYOCardControl), 1).CurrentView;
            var messages = OnForm(view, () =>
            {
                // Under this key, Edit is enabled and Add is not.
                Assert.IsTrue(view.Controls.Find("btnEdit", true).Single().Enabled);
                Assert.IsFalse(view.Controls.Find("btnAdd", true).Single().Enabled);
                // The delete is answered OK, yet no message appears and the stored DeleteType
                // stays None.
                Click(view, "btnDelete");
            }, DialogResult.OK);
            CollectionAssert.IsEmpty(messages);
            using (new SessionScope())
                Assert.AreEqual(DeleteType.None, ActiveRecordBase<RbdGovernments>.Find(Government).DeleteType);
        }

        /// <summary>
        /// «Сбор РБД → Региональные справочники»: an MSU deleted on the card of the region tree's «МСУ» node leaves
        /// «ОО по МСУ», in that window and in one opened after.
        /// </summary>
        [Test]
        public void AnMsuDeletedOnTheCardLeavesTheSchoolsByMsuTreeAlsoOfANewWindow()
        {
            // The tree cache outlives the tests' databases; the client starts with it empty.
            RBD.WinsdorContainer.GetContainer.Resolve<IMainTreeBuilder>().Clear();
            // Reads the texts of the children of «ОО по МСУ» in a form's regionDictionaryTree;
            // both windows are checked with it.
            Func<ContentForm, string[]> msus = form =>
            {
                var tree = (TreeView)form.Controls.Find("regionDictionaryTree", true).Single();
                return tree.Nodes.Cast<TreeNode>().Single(x => x.Text == "ОО по МСУ").Nodes.Cast<TreeNode>().Select(x => x.Text).ToArray();
            };
            // OnForm gets a bare Panel because the real forms are created inside: an MDI container
            // that hosts ContentForm windows.
            var messages = OnForm(new Panel(), () =>
            {
                using (var main = new Form { IsMdiContainer = true })
                {
                    main.Show();
                    Func<ContentForm> open = () =>
                    {
                        // Each call builds a new presenter and ContentForm for
                        // ContentFormStartup.Region, shows it as an MDI child and pumps events so
                        // its tree is filled before it is read.
                        var form = (ContentForm)new ContentFormPresenter(typeof(ContentForm), ContentFormStartup.Region).CurrentView;
                        form.MdiParent = main;
                        form.Show();
                        Application.DoEvents();
                        return form;
                    };
                    var first = open();
                    CollectionAssert.AreEqual(new[] { "МСУ 12 (0)" }, msus(first));
                    var regionTree = (TreeView)first.Controls.Find("regionDictionaryTree", true).Single();
                    // Selecting «МСУ» under the first root node puts a MOYOCardControl into
                    // pContainer. DoEvents lets that happen before the card is looked up.
                    regionTree.SelectedNode = regionTree.Nodes[0].Nodes.Cast<TreeNode>().Single(x => x.Text == "МСУ");
                    Application.DoEvents();
                    Click(first.Controls.Find("pContainer", true).Single().Controls.OfType<MOYOCardControl>().Single(), "btnDelete");
                    // The open window's tree loses the MSU at once. A window opened after the
                    // first closes must not list it either.
                    CollectionAssert.IsEmpty(msus(first));
                    first.Close();
                    CollectionAssert.IsEmpty(msus(open()));
                }
            }, DialogResult.OK);
            // The single expected message belongs to the delete.
            Assert.AreEqual(1, messages.Count, string.Join("\n", messages));
        }
    }
}
