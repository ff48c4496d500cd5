using System.Windows.Forms;
using Castle.ActiveRecord;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.BL;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls;
using RBD.Client.Forms.Controls.MVP;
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

        [Test]
        public void AnMsuKeySeesAndEditsItsOwnMsu()
        {
            var container = RBD.WinsdorContainer.GetContainer;
            Assert.IsTrue(container.Resolve<IKeyCode>().Load(new KeyCode(1, Region, new GovernmentKeyDto { DtoID = Government, GovernmentCode = 12, GovernmentName = "МСУ 12" })));
            container.Resolve<IUserPrincipal>().SetPermissions();
            var presenter = new MOYOCardPresenter(typeof(MOYOCardControl), 1);
            var view = (MOYOCardControl)presenter.CurrentView;
            var messages = OnForm(view, () =>
            {
                Assert.IsTrue(view.Visible);
                Click(view, "btnEdit");
                view.Mails = "msu12@mail.ru";
                view.UrAdress = "ул. Первая, 1";
                view.Phones = "(8772)12-12-12";
                view.Faxes = "(8772)12-12-13";
                Click(view, "btnSave");
            });
            CollectionAssert.IsEmpty(messages);
            using (new SessionScope())
                Assert.AreEqual("msu12@mail.ru", ActiveRecordBase<RbdGovernments>.Find(Government).Mails);
        }
    }
}
