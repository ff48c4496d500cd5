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
        protected override void Fill(FbConnection connection)
        {
            // The area dictionary lists the areas not deleted, the PPE list the PPE of the MSUs not deleted.
            Exec(connection, "UPDATE rbd_Areas SET IsDeleted = 0");
            Exec(connection, "UPDATE rbd_Governments SET DeleteType = 0");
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
                view.AuditoriumsList = new List<AuditoryEntity> { Room("101", 2), Room("102", 1) };
                Click(view, "btnSave");

                Assert.AreEqual(ControlMode.View, view.CurrentMode);
                var row = view.GetSource<StationsEntity>().Single();
                Assert.AreEqual(new object[] { 7, "ППЭ 7", 12, 1 }, new object[] { row.StationCode, row.StationName, row.GovernmentCode, row.AreaCode });

                // The card shows the rooms just saved (the new station's collection in the session stays empty).
                CollectionAssert.AreEqual(new[] { "101", "102" }, view.AuditoriumsList.Select(x => x.AuditoriumCode).ToArray());
                Click(view, "btnEdit");
                view.AuditoriumsList = view.AuditoriumsList.Where(x => x.AuditoriumCode == "101").ToList();
                Click(view, "btnSave");
            });
            CollectionAssert.IsEmpty(messages);
            using (new SessionScope())
            {
                var rooms = ActiveRecordBase<RbdAuditoriums>.FindAll().OrderBy(x => x.AuditoriumCode).ToArray();
                CollectionAssert.AreEqual(new[] { "101 None 2", "102 Auditorium 1" },
                    rooms.Select(x => string.Format("{0} {1} {2}", x.AuditoriumCode, x.DeleteType, x.Places.Count)).ToArray());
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
                Assert.AreEqual(new object[] { 7, "ППЭ 7А", "ppe7@example.ru" }, new object[] { station.StationCode, station.StationName, station.Mails });
            }
        }

        /// <summary>
        /// The region's user picks the area through the card's selector button and its dictionary's «Выбрать».
        /// </summary>
        private static void ChooseArea(PPECardControl view)
        {
            EventHandler choose = (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<CommonDictionaryDialog>().FirstOrDefault(x => x.Visible);
                if (dialog != null)
                    dialog.Controls.OfType<Panel>().SelectMany(x => x.Controls.OfType<Button>()).Single(x => x.Text == "Выбрать").PerformClick();
            };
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
            for (var col = 1; col <= places; col++)
                room.Places.Add(new AuditoryPlacesEntity { Row = 1, Col = col });
            return room;
        }
    }
}
