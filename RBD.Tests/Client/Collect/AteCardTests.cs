using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.Forms;
using RBD.Client.Forms.Controls;
using RBD.Client.Forms.MVP;
using RBD.Client.Interfaces;

namespace RBD.Tests.Client.Collect
{
    /// <summary>
    /// The ATE card (ATECardPresenter on ATECardControl, as ContentForm opens it for the «АТЕ» node).
    /// </summary>
    [TestFixture]
    public class AteCardTests : CollectDatabase
    {
        protected override void Fill(FbConnection connection)
        {
            // The list and the tree hold the live ATEs (IsDeleted 0).
            Exec(connection, "UPDATE rbd_Areas SET IsDeleted = 0");
            // The federal dictionary of regions, where the card's add finds the ATE's region.
            Exec(connection, "INSERT INTO rbdc_Regions (REGION, RegionName) VALUES (1, 'Регион')");
        }

        /// <summary>
        /// «Сбор РБД → Региональные справочники»: an ATE deleted on the card of the region tree's «АТЕ» node leaves
        /// «ОО по АТЕ», in that window and in one opened after.
        /// </summary>
        [Test]
        public void AnAteDeletedOnTheCardLeavesTheSchoolsByAteTreeAlsoOfANewWindow()
        {
            // The tree cache outlives the tests' databases; the client starts with it empty.
            RBD.WinsdorContainer.GetContainer.Resolve<IMainTreeBuilder>().Clear();
            var messages = OnForm(new Panel(), () =>
            {
                using (var main = new Form { IsMdiContainer = true })
                {
                    main.Show();
                    Func<ContentForm> open = () =>
                    {
                        var form = (ContentForm)new ContentFormPresenter(typeof(ContentForm), ContentFormStartup.Region).CurrentView;
                        form.MdiParent = main;
                        form.Show();
                        Application.DoEvents();
                        return form;
                    };
                    var first = open();
                    CollectionAssert.AreEqual(new[] { "ATE 1" }, Ates(first));
                    Click(AteCard(first), "btnDelete");
                    CollectionAssert.IsEmpty(Ates(first));
                    first.Close();
                    CollectionAssert.IsEmpty(Ates(open()));
                }
            }, DialogResult.OK);
            Assert.AreEqual(1, messages.Count, string.Join("\n", messages));
        }

        /// <summary>
        /// An ATE added on the card is listed under «ОО по АТЕ» of the same window at once, in code order.
        /// </summary>
        [Test]
        public void AnAteAddedOnTheCardIsListedUnderTheSchoolsByAteTreeOfTheSameWindow()
        {
            List<string> messages;
            CollectionAssert.AreEqual(new[] { "ATE 1", "ATE 3" }, AddAte3("Район", out messages));
            CollectionAssert.IsEmpty(messages);
        }

        /// <summary>
        /// A new ATE named as a live one of the region (the card's name check is the one that guards it) is refused
        /// with its warning and not saved.
        /// </summary>
        [Test]
        public void ANewAteWithTheNameOfALiveOneIsRefused()
        {
            List<string> messages;
            CollectionAssert.AreEqual(new[] { "ATE 1" }, AddAte3("АТЕ", out messages));
            Assert.IsTrue(messages.Exists(x => x.Contains("АТЕ с таким наименованием уже существует")), string.Join("\n", messages));
        }

        /// <summary>
        /// ATE 3 with the given name added on the card of a new region window, as the user adds it; the texts under
        /// «ОО по АТЕ» after the save.
        /// </summary>
        private static string[] AddAte3(string name, out List<string> messages)
        {
            RBD.WinsdorContainer.GetContainer.Resolve<IMainTreeBuilder>().Clear();
            string[] ates = null;
            messages = OnForm(new Panel(), () =>
            {
                var form = (ContentForm)new ContentFormPresenter(typeof(ContentForm), ContentFormStartup.Region).CurrentView;
                form.Show();
                Application.DoEvents();
                var card = AteCard(form);
                Click(card, "btnAdd");
                card.Code = 3;
                card.AreaName = name;
                card.ChargeFIO = "Иванов Иван";
                Click(card, "btnSave");
                ates = Ates(form);
                form.Close();
            });
            return ates;
        }

        /// <summary>
        /// The texts of the ATE nodes under the region tree's «ОО по АТЕ».
        /// </summary>
        private static string[] Ates(ContentForm form)
        {
            var tree = (TreeView)form.Controls.Find("regionDictionaryTree", true).Single();
            return tree.Nodes.Cast<TreeNode>().Single(x => x.Text == "ОО по АТЕ").Nodes.Cast<TreeNode>().Select(x => x.Text).ToArray();
        }

        /// <summary>
        /// The ATE card, opened as the user opens it: the region tree's «АТЕ» node chosen.
        /// </summary>
        private static ATECardControl AteCard(ContentForm form)
        {
            var tree = (TreeView)form.Controls.Find("regionDictionaryTree", true).Single();
            tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(x => x.Text == "АТЕ");
            Application.DoEvents();
            return form.Controls.Find("pContainer", true).Single().Controls.OfType<ATECardControl>().Single();
        }
    }
}
