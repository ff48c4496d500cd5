using System.Windows.Forms;
using Castle.ActiveRecord;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls;
using RBD.Client.Forms.Controls.MVP;
using RBD.Common.Enums;

namespace RBD.Tests.Client.Collect
{
    /// <summary>
    /// The MSU card (MOYOCardPresenter on MOYOCardControl, as ContentForm opens it for the «МСУ» node).
    /// </summary>
    [TestFixture]
    public class MsuCardTests : CollectDatabase
    {
        protected override void Fill(FbConnection connection)
        {
            // The list holds the live MSUs (DeleteType 0).
            Exec(connection, "UPDATE rbd_Governments SET DeleteType = 0");
        }

        [Test]
        public void AnMsuDeletedOnTheCardLeavesTheListMarkedDeleted()
        {
            var presenter = new MOYOCardPresenter(typeof(MOYOCardControl), 1);
            var view = (MOYOCardControl)presenter.CurrentView;
            var messages = OnForm(view, () =>
            {
                Click(view, "btnDelete");

                CollectionAssert.IsEmpty(view.GetSource<RbdGovernments>());
            }, DialogResult.OK);
            Assert.AreEqual(1, messages.Count, string.Join("\n", messages));
            using (new SessionScope())
                Assert.AreEqual(DeleteType.Governments, ActiveRecordBase<RbdGovernments>.Find(Government).DeleteType);
        }
    }
}
