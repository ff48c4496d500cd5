/*
 * Exercises the school card through YOCardPresenter, built with the value 1 and the MSU id
 * Government, filling fields as a user would and checking the grid and the stored RbdSchools rows.
 * Fill seeds one row, id 1, in each dictionary the card needs: school type, kind, property and
 * town type. The AddSchool helper selects those rows. The tests cover adding, adding with an MSU
 * key loaded into IKeyCode, deleting, and a second new school starting with blank fields.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.BL;
using RBD.Client.Common.Entity;
using RBD.Client.Interfaces;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain;
using RBD.Common.Enums;
using RBD.Client.Forms.Controls;
using RBD.Client.Forms.Controls.MVP;

namespace RBD.Tests.Client.Collect
{
    /// <summary>
    /// The schools card (YOCardPresenter on YOCardControl, as ContentForm opens it for the «ОО по МСУ» node).
    /// </summary>
    [TestFixture]
    public class SchoolCardTests : CollectDatabase
    {
        protected override void Fill(FbConnection connection)
        {
            // School kind 1 points at school type 1 through SchoolTypeFK, so the type row is
            // inserted first.
            Exec(connection, "INSERT INTO rbdc_SchoolTypes (SchoolTypeID, SchoolTypeCode, SchoolTypeName) VALUES (1, 1, 'Тип')");
            Exec(connection, "INSERT INTO rbdc_SchoolKinds (SchoolKindID, SchoolTypeFK, SchoolKindCode, SchoolKindName) VALUES (1, 1, 1, 'Вид')");
            Exec(connection, "INSERT INTO rbdc_SchoolProperties (SchoolPropertyID, SchoolPropertyCode, SchoolPropertyName) VALUES (1, 1, 'Гос')");
            Exec(connection, "INSERT INTO rbdc_TownTypes (TownTypeID, TownTypeCode, TownTypeName) VALUES (1, 1, 'Город')");
        }

        [Test]
        public void ANewSchoolSavedInTheCardIsListedUnderItsMsu()
        {
            var presenter = new YOCardPresenter(typeof(YOCardControl), 1, Government);
            var view = (YOCardControl)presenter.CurrentView;
            var messages = OnForm(view, () =>
            {
                AddSchool(view);

                // After a successful save the card is back in View mode.
                Assert.AreEqual(ControlMode.View, view.CurrentMode);
                var row = view.GetSource<SchoolGridClass>().Single();
                Assert.AreEqual(new object[] { 120, "Школа 120", 12, 1 }, new object[] { row.SchoolCode, row.SchoolName, row.X3, row.X4 });
            });
            CollectionAssert.IsEmpty(messages);
        }

        [Test]
        public void AnMsuKeyAddsASchoolInItsMsu()
        {
            var container = RBD.WinsdorContainer.GetContainer;
            // Load is expected to accept the key, which carries region Region and the MSU
            // Government with code 12.
            Assert.IsTrue(container.Resolve<IKeyCode>().Load(new KeyCode(1, Region, new GovernmentKeyDto { DtoID = Government, GovernmentCode = 12, GovernmentName = "МСУ 12" })));
            // SetPermissions is called after Load so the rights are taken with the key in place,
            // before the card is built.
            container.Resolve<IUserPrincipal>().SetPermissions();
            var presenter = new YOCardPresenter(typeof(YOCardControl), 1, Government);
            var view = (YOCardControl)presenter.CurrentView;
            var messages = OnForm(view, () =>
            {
                // The card must be shown under the key before the school is added.
                Assert.IsTrue(view.Visible);
                AddSchool(view);

                Assert.AreEqual(120, view.GetSource<SchoolGridClass>().Single().SchoolCode);
            });
            CollectionAssert.IsEmpty(messages);
        }

        [Test]
        public void ADeletedSchoolLeavesTheListMarkedDeleted()
        {
            var presenter = new YOCardPresenter(typeof(YOCardControl), 1, Government);
            var view = (YOCardControl)presenter.CurrentView;
            var messages = OnForm(view, () =>
            {
                AddSchool(view);
                Click(view, "btnDelete");

                // The deleted school drops out of the grid source at once.
                CollectionAssert.IsEmpty(view.GetSource<SchoolGridClass>());
            }, DialogResult.OK);
            // OnForm is given DialogResult.OK here and exactly one message is expected; the joined
            // messages become the assert text if the count differs.
            Assert.AreEqual(1, messages.Count, string.Join("\n", messages));
            // The row stays in the table with DeleteType.Schools, and Single also checks it is the
            // only school.
            using (new SessionScope())
                Assert.AreEqual(DeleteType.Schools, ActiveRecordBase<RbdSchools>.FindAll().Single().DeleteType);
        }

        [Test]
        public void ANewSchoolStartsEmptyAndIsSavedWithWhatIsTypedOnly()
        {
            var presenter = new YOCardPresenter(typeof(YOCardControl), 1, Government);
            var view = (YOCardControl)presenter.CurrentView;
            var messages = OnForm(view, () =>
            {
                AddSchool(view);
                // The first school gets a phone and a responsible name, values that the following
                // «Добавить» must not carry over.
                Click(view, "btnEdit");
                view.PhonesEGE = "(8772)12-00-00";
                view.ChargeFIO = "СИДОРОВ ИВАН";
                Click(view, "btnSave");

                Click(view, "btnAdd");
                // Empty strings and null show the new card holds nothing from the school just
                // edited, down to the area selector's text box.
                Assert.AreEqual(new object[] { "", "", null, "" }, new object[] { view.PhonesEGE, view.ChargeFIO, view.RbdcSchoolKindsSelected,
                    view.Controls.Find("areaSelector", true).Single().Controls.OfType<TextBox>().Single().Text });
                view.SchoolCode = 125;
                view.SchoolName = "Школа 125";
                view.SelectedArea = Area;
                view.RbdcSchoolKindsSelected = 1;
                view.RbdcSchoolPropertiesSelected = 1;
                view.RbdcTownTypesSelected = 1;
                // Pages are turned before saving, so the empty phone checked below also shows the
                // page visits brought no earlier value back.
                TurnPages(view, "xtraTabControl1");
                Click(view, "btnSave");
            });
            CollectionAssert.IsEmpty(messages);
            // School 125 is stored with an empty Phones, not the phone typed on school 120.
            using (new SessionScope())
                Assert.AreEqual("", ActiveRecordBase<RbdSchools>.FindAll().Single(x => x.SchoolCode == 125).Phones);
        }

        /// <summary>
        /// A new school of code 120, as a user fills the card.
        /// </summary>
        private void AddSchool(YOCardControl view)
        {
            // Id 1 picks the dictionary rows from Fill; Area is the fixture's area.
            Click(view, "btnAdd");
            view.SchoolCode = 120;
            view.SchoolName = "Школа 120";
            view.SelectedArea = Area;
            view.RbdcSchoolKindsSelected = 1;
            view.RbdcSchoolPropertiesSelected = 1;
            view.RbdcTownTypesSelected = 1;
            Click(view, "btnSave");
        }
    }
}
