/*
 * Tests the PPE card of MSU Government and the address dictionary a new PPE uses. The cases are a
 * new station saved with auditoriums and places, a room taken off on a later edit, and fields
 * typed before page changes. Fill seeds a school with two addresses and the locality, street and
 * building types those addresses refer to. ChooseArea picks the area through the selector's
 * dictionary dialog, and Room builds an auditorium with one row of places.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.StationEntities;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Common.EventArgs;
using RBD.Common.Enums;

namespace RBD.Tests.Client.Collect
{
    /// <summary>
    /// The PPE card (PPECardPresenter on PPECardControl, as ContentForm opens it for an MSU's PPE node): the station
    /// with the auditoriums the auditorium dialog hands back, and the rooms taken off the card on a later save.
    /// </summary>
    [TestFixture]
    public class StationCardTests : CollectDatabase
    {
        /// <summary>
        /// Shared by Fill and the address dialog test; address is the first of the school's two
        /// addresses.
        /// </summary>
        private readonly Guid school = Guid.NewGuid(), address = Guid.NewGuid();

        protected override void Fill(FbConnection connection)
        {
            // The area dictionary lists the areas not deleted, the PPE list the PPE of the MSUs not deleted.
            Exec(connection, "UPDATE rbd_Areas SET IsDeleted = 0");
            // MSUs are marked not deleted as well, so the PPE list shows the new station.
            Exec(connection, "UPDATE rbd_Governments SET DeleteType = 0");
            // A school with two addresses, from which a new PPE takes one.
            Exec(connection, "INSERT INTO rbdc_LocalityTypes (LocalityTypeID, LocalityTypeCode, LocalityTypeName, LocalityTypeShName) VALUES (1, 1, 'Город', 'г.')");
            Exec(connection, "INSERT INTO rbdc_StreetTypes (StreetTypeID, StreetTypeCode, StreetTypeName, StreetTypeShName) VALUES (1, 1, 'Улица', 'ул.')");
            Exec(connection, "INSERT INTO rbdc_BuildingTypes (BuildingTypeID, BuildingTypeCode, BuildingTypeName, BuildingTypeShName) VALUES (1, 1, 'Дом', 'д.')");
            Exec(connection, "INSERT INTO rbd_Schools (SchoolID, REGION, GovernmentID, SchoolCode, DeleteType, AreaFK, SchoolKindFK, SchoolPropertyFk, TownTypeFK, SchoolName, People11, People9, isVirtualSchool, IsTOM, SchoolFlags, CreateDate) VALUES (@p0, 1, @p1, 120, 0, @p2, 1, 1, 1, 'ОО 120', 0, 0, 0, 0, 0, CURRENT_TIMESTAMP)", school, Government, Area);
            // Two addresses, building numbers 1 and 2, each linked to the school with address type
            // 2 and kind 1.
            foreach (var row in new[] { Tuple.Create(address, "1"), Tuple.Create(Guid.NewGuid(), "2") })
            {
                Exec(connection, "INSERT INTO rbd_Address (AddressID, ZipCode, LocalityTypeID, LocalityName, StreetTypeID, StreetName, BuildingTypeID, BuildingNumber, TownshipID, CreateDate, REGION) VALUES (@p0, '123456', 1, 'Город', 1, 'Школьная', 1, @p1, 1, CURRENT_TIMESTAMP, 1)", row.Item1, row.Item2);
                Exec(connection, "INSERT INTO rbd_SchoolAddress (SchoolAddressID, SchoolID, AddressID, AddressTypeID, AddressKind, CreateDate, REGION) VALUES (@p0, @p1, @p2, 2, 1, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), school, row.Item1);
            }
        }

        /// <summary>
        /// The dialog in which a new PPE takes one of its school's addresses names the address picked (it looked the
        /// address up as a school and named none).
        /// </summary>
        [Test]
        public void TheSchoolAddressPickedForANewPpeIsNamedByItsAddress()
        {
            using (new SessionScope())
            {
                // The presenter type is looked up by name and built with the dialog type and the
                // loaded school.
                var presenter = (BaseDictionaryDialogPresenter<ICommonDictionaryDialog>)Activator.CreateInstance(
                    typeof(PPECardControl).Assembly.GetType("RBD.Client.Forms.Dialogs.MVP.AdressDictionaryDialogPresenter"),
                    typeof(CommonDictionaryDialog), ActiveRecordBase<RbdSchools>.Find(school));
                // The address id is passed as the only element of the selection array.
                presenter.View_OnSelect(this, new CustomEventArgs<object[]>(new object[] { address }));

                // The name joins zip code, locality, street and building, each with its type's
                // short name from Fill.
                Assert.AreEqual("123456, г. Город, ул. Школьная, д. 1", presenter.SelectedName);
            }
        }

        [Test]
        public void ANewPpeIsSavedWithItsAuditoriumsAndPlacesAndARoomTakenOffIsMarkedDeleted()
        {
            var presenter = new PPECardPresenter(typeof(PPECardControl), 1, Government);
            var view = (PPECardControl)presenter.CurrentView;
            var messages = OnForm(view, () =>
            {
                Click(view, "btnAdd");
                view.StationCode = 7;
                view.StationName = "ППЭ 7";
                ChooseArea(view);
                view.StationAddress = "ул. Ленина, 1";
                view.Mails = "ppe7@example.ru";
                // Room 101 gets two places and room 102 gets one.
                view.AuditoriumsList = new List<AuditoryEntity> { Room("101", 2), Room("102", 1) };
                Click(view, "btnSave");

                Assert.AreEqual(ControlMode.View, view.CurrentMode);
                var row = view.GetSource<StationsEntity>().Single();
                Assert.AreEqual(new object[] { 7, "ППЭ 7", 12, 1 }, new object[] { row.StationCode, row.StationName, row.GovernmentCode, row.AreaCode });

                // The card shows the rooms just saved (the new station's collection in the session stays empty).
                CollectionAssert.AreEqual(new[] { "101", "102" }, view.AuditoriumsList.Select(x => x.AuditoriumCode).ToArray());
                Click(view, "btnEdit");
                // Keeping only 101 drops 102 from the list handed back to the card.
                view.AuditoriumsList = view.AuditoriumsList.Where(x => x.AuditoriumCode == "101").ToList();
                Click(view, "btnSave");
            });
            CollectionAssert.IsEmpty(messages);
            using (new SessionScope())
            {
                var rooms = ActiveRecordBase<RbdAuditoriums>.FindAll().OrderBy(x => x.AuditoriumCode).ToArray();
                // Room 102 stays in the table marked DeleteType Auditorium with its one place; 101
                // keeps DeleteType None and two places.
                CollectionAssert.AreEqual(new[] { "101 None 2", "102 Auditorium 1" },
                    rooms.Select(x => string.Format("{0} {1} {2}", x.AuditoriumCode, x.DeleteType, x.Places.Count)).ToArray());
                // The kept room belongs to station 7.
                Assert.AreEqual(7, rooms[0].Station.StationCode);
            }
        }

        [Test]
        public void WhatIsTypedOnANewAndAnEditedPpeOutlivesThePageChanges()
        {
            var presenter = new PPECardPresenter(typeof(PPECardControl), 1, Government);
            var view = (PPECardControl)presenter.CurrentView;
            var messages = OnForm(view, () =>
            {
                Click(view, "btnAdd");
                view.StationCode = 7;
                view.StationName = "ППЭ 7";
                ChooseArea(view);
                view.StationAddress = "ул. Ленина, 1";
                view.Mails = "ppe7@example.ru";
                // Pages are turned between typing and saving; the stored values checked below show
                // the typing survived.
                TurnPages(view, "tab_SWOS");
                Click(view, "btnSave");

                Click(view, "btnEdit");
                view.StationName = "ППЭ 7А";
                TurnPages(view, "tab_SWOS");
                Click(view, "btnSave");
            });
            CollectionAssert.IsEmpty(messages);
            using (new SessionScope())
            {
                var station = ActiveRecordBase<RbdStations>.FindAll().Single();
                // A single station after both saves means the edit updated it; the new name and
                // the mail typed on add are both stored.
                Assert.AreEqual(new object[] { 7, "ППЭ 7А", "ppe7@example.ru" }, new object[] { station.StationCode, station.StationName, station.Mails });
            }
        }

        /// <summary>
        /// The region's user picks the area through the card's selector button and its dictionary's «Выбрать».
        /// </summary>
        private static void ChooseArea(PPECardControl view)
        {
            // Runs on each idle pass and clicks «Выбрать» in the first visible dictionary dialog;
            // when no dialog is open it does nothing.
            EventHandler choose = (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<CommonDictionaryDialog>().FirstOrDefault(x => x.Visible);
                if (dialog != null)
                    dialog.Controls.OfType<Panel>().SelectMany(x => x.Controls.OfType<Button>()).Single(x => x.Text == "Выбрать").PerformClick();
            };
            // Attached before the click so it can act while the dialog is open, and removed in
            // finally so it never clicks a later test's dialogs.
            Application.Idle += choose;
            try
            {
                view.Controls.Find("areaSelector", true).Single().Controls.OfType<Button>().Single().PerformClick();
            }
            finally
            {
                Application.Idle -= choose;
            }
        }

        private static AuditoryEntity Room(string code, int places)
        {
            var room = new AuditoryEntity { AuditoriumCode = code, AuditoriumName = "Ауд. " + code, RowsCount = 1, ColsCount = places };
            // Columns run from 1 to places in row 1, so Room with 2 gives places at columns 1 and
            // 2, matching ColsCount.
            for (var col = 1; col <= places; col++)
                room.Places.Add(new AuditoryPlacesEntity { Row = 1, Col = col });
            return room;
        }
    }
}
