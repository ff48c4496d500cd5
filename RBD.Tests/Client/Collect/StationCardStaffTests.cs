/*
 * Tests the PPE card's staff pages, its add-from-school action, the content form's unblock and
 * export-date toolbar actions, the blocked-by-date toggle, and two lockers' readings of
 * participants. Fill seeds three stations of MSU Government, a school, two workers, a wave, a
 * subject and exam 101. One station has an assigned worker, one is blocked by date with an
 * Unlocked lock row, and one is tied to exam 101 with LockOnStation set. SetUp points
 * Configurator.CurrentConnectionString at the test folder's local database and TearDown restores
 * it, so the lockers' own connections read the same rows. OpenCard focuses PPE 1001 when the card
 * loads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.Common.Entity;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Client.Forms;
using RBD.Client.Forms.Controls;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.Controls.Planning;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.MVP;
using RBD.Client.Interfaces;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Tests.Client.Collect
{
    /// <summary>
    /// The PPE card's staff pages and actions (PPECardPresenter on PPECardControl): PPE 1001 with its worker Орлова,
    /// Рябов of the same MSU free; PPE 1003 exported to its station for an exam; PPE 1002 blocked by the entry date,
    /// whose lock was lifted; school 120.
    /// </summary>
    [TestFixture]
    public class StationCardStaffTests : CollectDatabase
    {
        /// <summary>
        /// Ids made per fixture instance and shared by Fill and the asserts: station is PPE 1001,
        /// blocked is 1002, exported is 1003.
        /// </summary>
        private readonly Guid station = Guid.NewGuid(), exported = Guid.NewGuid(), blocked = Guid.NewGuid(), school = Guid.NewGuid();
        /// <summary>
        /// Holds the connection string found at SetUp so TearDown can put it back.
        /// </summary>
        private string connectionString;

        /// <summary>The lockers' own connections go where ActiveRecord goes, as the client's start sets it.</summary>
        [SetUp]
        public void SetConnectionString()
        {
            connectionString = Configurator.CurrentConnectionString;
            // LocalXmlSettings is given the client's local.xml and LOCALDB.FDB in Folder; only
            // Item2 is kept, as the connection string.
            Configurator.CurrentConnectionString = FreshLocalDatabase.LocalXmlSettings(Path.Combine(FreshLocalDatabase.FindClientFolder(), "local.xml"), Path.Combine(Folder, "LOCALDB.FDB")).Item2;
        }

        [TearDown]
        public void RestoreConnectionString()
        {
            // Restored after every test, so later fixtures do not keep reading this test's
            // database.
            Configurator.CurrentConnectionString = connectionString;
        }

        protected override void Fill(FbConnection connection)
        {
            // Areas and MSUs are marked not deleted, so the card's lists include them.
            Exec(connection, "UPDATE rbd_Areas SET IsDeleted = 0");
            Exec(connection, "UPDATE rbd_Governments SET DeleteType = 0");
            Exec(connection, "INSERT INTO rbdc_SWorkerPositions (SWorkerPositionID, SWorkerPositionCode, SWorkerPositionName) VALUES (2, 2, 'Организатор в аудитории')");
            Exec(connection, "INSERT INTO dat_Waves (WaveGlobalID, WaveCode, WaveName, SchemeVersionID) VALUES (1, 1, 'Основной этап', 1)");
            Exec(connection, "INSERT INTO dat_Subjects (SubjectCode, SubjectGlobalID, SubjectName, TestTypeCode, SchemeVersionID) VALUES (1, 1, 'Русский язык', 4, 1)");
            // Exam 101 refers to wave 1 and subject 1, the rows inserted just above.
            Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, SubjectCode, WaveCode, ExamDate, TestTypeCode, ExamType, SchemeVersionID) VALUES (101, 1, 1, '2027.06.01', 4, 0, 1)");
            Exec(connection, "INSERT INTO rbd_Schools (SchoolID, REGION, GovernmentID, SchoolCode, DeleteType, AreaFK, SchoolKindFK, SchoolPropertyFk, TownTypeFK, SchoolName, ShortName, People11, People9, isVirtualSchool, IsTOM, SchoolFlags, CreateDate) VALUES (@p0, 1, @p1, 120, 0, @p2, 1, 1, 1, 'ОО 120', 'ОО 120', 0, 0, 0, 0, 0, CURRENT_TIMESTAMP)", school, Government, Area);
            // Each tuple is id, station code and DeleteType; only 1002 is BlockedByDate.
            foreach (var ppe in new[] { Tuple.Create(station, 1001, 0), Tuple.Create(blocked, 1002, (int)DeleteType.BlockedByDate), Tuple.Create(exported, 1003, 0) })
                Exec(connection, "INSERT INTO rbd_Stations (StationID, AreaID, StationCode, StationName, StationAddress, GovernmentID, DeleteType, IsTOM, VideoControl, ExamForm, StationFlags, Mails, CreateDate, REGION) VALUES (@p0, @p1, @p2, 'ППЭ', 'ул. Мира, 1', @p3, @p4, 0, 0, 0, 0, 'ppe@mail.ru', CURRENT_TIMESTAMP, 1)", ppe.Item1, Area, ppe.Item2, Government, ppe.Item3);
            // The Unlocked lock on station 1002 is what the unblock check and the blocked-by-date
            // toggle act on.
            Exec(connection, "INSERT INTO rbd_Locks (LockId, LockStatusCode, ObjectTypeCode, ObjectId, CreateDate, REGION) VALUES (@p0, @p1, @p2, @p3, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), (int)LockStatusType.Unlocked, (int)ObjectTypeCode.Station, blocked);
            // Ties exam 101 to station 1003 with LockOnStation set to 1, the flag the date action
            // is expected to clear.
            Exec(connection, "INSERT INTO rbd_StationsExams (StationsExamsID, ExamGlobalID, StationID, LockOnStation, CreateDate, REGION) VALUES (@p0, 101, @p1, 1, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), exported);
            var orlova = Guid.NewGuid();
            // Both workers belong to the same MSU; the surname doubles as the document number.
            foreach (var worker in new[] { Tuple.Create(orlova, "Орлова"), Tuple.Create(Guid.NewGuid(), "Рябов") })
                Exec(connection, "INSERT INTO rbd_StationWorkers (StationWorkerID, Surname, Name, DocumentNumber, BirthYear, SWorkerCategory, GovernmentID, WorkerPositionID, DeleteType, CreateDate, REGION) VALUES (@p0, @p1, 'Ольга', @p1, 1980, 0, @p2, 2, 0, CURRENT_TIMESTAMP, 1)", worker.Item1, worker.Item2, Government);
            // Only the first worker is placed on station 1001, leaving the second free for the add
            // test.
            Exec(connection, "INSERT INTO rbd_StationWorkerOnStation (StationWorkerOnStationID, StationId, StationWorkerId, WorkerType, SWorkerPositionID, CreateDate, REGION) VALUES (@p0, @p1, @p2, @p3, 2, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), station, orlova, (int)WorkerType.Member);
        }

        [Test]
        public void TheStaffPagesListThePpesWorkersAndTheWavesAndAWorkerTakenOffLeavesThePpe()
        {
            var view = OpenCard();
            var messages = OnForm(view, () =>
            {
                // ShowPage selects a page by tab control name and page text.
                ShowPage(view, "tab_SWOS", "Работники ППЭ");
                CollectionAssert.AreEqual(new[] { "Орлова" }, StationWorkers(view).Select(x => x.Surname));
                ShowPage(view, "tab_SWOS", "Работники на экзаменах");
                // The waves combo's data source is read directly; it must list the one wave from
                // Fill.
                var waves = (IEnumerable<INameEntity<int>>)((LookUpEdit)view.Controls.Find("cb_Waves", true).Single()).Properties.DataSource;
                CollectionAssert.AreEqual(new[] { "Основной этап" }, waves.Select(x => x.Name));

                ShowPage(view, "tab_SWOS", "Работники ППЭ");
                Click(view, "btnEdit");
                // The card goes into edit mode first, then Choose marks the only worker row for
                // removal.
                StationWorkers(view).Single().Choose = true;
                Click(view, "bt_deleteWorker");
                CollectionAssert.IsEmpty(StationWorkers(view));
            });
            CollectionAssert.IsEmpty(messages);
            // Taking the worker off must delete the link row itself, not just hide it in the grid.
            using (new SessionScope())
                CollectionAssert.IsEmpty(ActiveRecordBase<RbdStationWorkerOnStation>.FindAll());
        }

        [Test]
        public void WorkersAddedOnTheStaffPageAreStoredAndTheCardShowsThem()
        {
            var view = OpenCard();
            var messages = OnForm(view, () =>
            {
                Click(view, "btnEdit");
                ShowPage(view, "tab_SWOS", "Работники ППЭ");
                // The handler acts on the selection dialog that the click in the second delegate
                // opens.
                OnDialog<SelectPPEWorkersDialog>(dialog =>
                {
                    // With only unassigned workers listed, «Выбрать все» should pick just the free
                    // worker; the assigned one is already on the card.
                    Descendants(dialog).OfType<CheckBox>().Single(x => x.Text == "Только не назначенные").Checked = true;
                    foreach (var text in new[] { "Найти", "Выбрать все", "Сохранить" })
                        Descendants(dialog).OfType<Button>().Single(x => x.Text == text).PerformClick();
                    dialog.Close();
                }, () => Click(view, "bt_addWorker"));
                CollectionAssert.AreEquivalent(new[] { "Орлова", "Рябов" }, StationWorkers(view).Select(x => x.Surname));
            }, DialogResult.Yes);
            CollectionAssert.IsEmpty(messages);
            using (new SessionScope())
                Assert.AreEqual(2, ActiveRecordBase<RbdStationWorkerOnStation>.FindAll().Count(x => x.Station.Id == station));
        }

        [Test]
        public void AddingOnTheBasisOfASchoolStartsANewPpeOfThatSchool()
        {
            var view = OpenCard();
            var messages = OnForm(view, () =>
            {
                // «Выбрать» takes the dictionary's current row, expected to be school 120.
                OnDialog<CommonDictionaryDialog>(dialog => Descendants(dialog).OfType<Button>().Single(x => x.Text == "Выбрать").PerformClick(),
                    () => Click(view, "btnAddStationOU"));
                Assert.AreEqual(ControlMode.Add, view.CurrentMode);
                // The new PPE takes its school, MSU and name from the chosen school.
                Assert.AreEqual(new object[] { school, Government, "ОО 120" }, new object[] { view.SelectedSchool, view.SelectedGovernment, view.StationName });
            });
            CollectionAssert.IsEmpty(messages);
        }

        [Test]
        public void TheUnblockCheckRestoresThePpeWhoseLockWasLiftedAndTheChosenDateLiftsTheExportLock()
        {
            // A bare Panel is handed to OnForm; the real windows are an MDI parent and the
            // ContentForm opened inside it.
            var messages = OnForm(new Panel(), () =>
            {
                using (var main = new Form { IsMdiContainer = true })
                {
                    main.Show();
                    // ContentFormStartup.PPE opens the content form on the PPE list; its view is
                    // parented to the MDI form before it is shown.
                    var form = (ContentForm)new ContentFormPresenter(typeof(ContentForm), ContentFormStartup.PPE) { CurrentView = { MdiParent = main } }.CurrentView;
                    form.Show();
                    // DoEvents lets the form finish loading before the toolbar is called.
                    Application.DoEvents();
                    // The unblock check reports in a ScrollListMessage, which is closed as soon as
                    // it shows.
                    OnDialog<ScrollListMessage>(dialog => dialog.Close(), () => form.Toolbar.Call(ContentToolbarActions.CheckUnblockedStations));
                    // All rows are selected so the date action covers every listed station, the
                    // exported one included.
                    form.Toolbar.Call(ContentToolbarActions.SelectAll);
                    OnDialog<ExamDateMainControlMulti>(dialog =>
                    {
                        // Ticks the check box labeled with exam 101's date, then confirms with
                        // «Выбрать».
                        Descendants(dialog).OfType<CheckEdit>().Single(x => x.Text == "01.06.2027").Checked = true;
                        Descendants(dialog).OfType<SimpleButton>().Single(x => x.Text == "Выбрать").PerformClick();
                    }, () => form.Toolbar.Call(ContentToolbarActions.CancelDateForStations));
                }
            });
            CollectionAssert.IsEmpty(messages);
            using (new SessionScope())
            {
                // The blocked station's DeleteType is back to None after the unblock check.
                Assert.AreEqual(DeleteType.None, ActiveRecordBase<RbdStations>.Find(blocked).DeleteType);
                // The one StationsExams row has lost its LockOnStation flag.
                Assert.IsFalse(ActiveRecordBase<RbdStationsExams>.FindAll().Single().LockOnStation);
            }
        }

        [Test]
        public void TheToggleShowBlockedByDateListsThePpeBlockedByDateWithItsLockAndOffLeavesItOut()
        {
            var messages = OnForm(new Panel(), () =>
            {
                using (var main = new Form { IsMdiContainer = true })
                {
                    main.Show();
                    var form = (ContentForm)new ContentFormPresenter(typeof(ContentForm), ContentFormStartup.PPE) { CurrentView = { MdiParent = main } }.CurrentView;
                    form.Show();
                    Application.DoEvents();
                    // The toggle is found by name among the items of all tool strips under the
                    // form.
                    var toggle = Descendants(form).OfType<ToolStrip>().SelectMany(x => x.Items.OfType<ToolStripItem>()).Single(x => x.Name == "ShowBlockedByDateButtonItem");
                    // Rows are ordered by code and shown as code plus DeleteTypeName, which is
                    // blank for stations not deleted.
                    Func<string[]> rows = () => Descendants(form).OfType<PPECardControl>().Single().GetSource<StationsEntity>()
                        .OrderBy(x => x.StationCode).Select(x => x.StationCode + " " + x.DeleteTypeName).ToArray();
                    toggle.PerformClick();
                    // The first click lists station 1002, named «Разблокирован» because of its
                    // Unlocked lock row.
                    CollectionAssert.AreEqual(new[] { "1001 ", "1002 Разблокирован", "1003 " }, rows());
                    toggle.PerformClick();
                    // The second click leaves it out again.
                    CollectionAssert.AreEqual(new[] { "1001 ", "1003 " }, rows());
                }
            });
            CollectionAssert.IsEmpty(messages);
        }

        /// <summary>
        /// A participant of school 120 distributed to PPE 1003 on exam 101, which is exported to its station: after a seating
        /// clears the participants' locks (ParticipantSeatingClear, as the seating screens do), the school's participants
        /// still read as locked by the export on that date.
        /// </summary>
        [Test]
        public void TheSchoolsExportLockHoldsAfterTheSeatingClearsTheParticipantsLocks()
        {
            Guid participant = Guid.NewGuid(), exam = Guid.NewGuid();
            // The rows go in over a plain connection to the database the lockers read.
            using (var connection = new FbConnection(Configurator.CurrentConnectionString))
            {
                connection.Open();
                Exec(connection, "INSERT INTO rbd_Participants (ParticipantID, Surname, Name, DocumentNumber, Sex, Gia, GiaAccept, pClass, BirthDay, LimitPotencial, ParticipantCategoryFK, DeleteType, CitizenshipID, SchoolRegistration, CreateDate, REGION) VALUES (@p0, 'Иванов', 'Иван', '1', 1, 1, 1, '11А', CURRENT_TIMESTAMP, 0, 1, 0, 1, @p1, CURRENT_TIMESTAMP, 1)", participant, school);
                Exec(connection, "INSERT INTO rbd_ParticipantsExams (ParticipantsExamsID, ParticipantID, ExamGlobalID, CreateDate, REGION) VALUES (@p0, @p1, 101, CURRENT_TIMESTAMP, 1)", exam, participant);
                // The SELECT copies the one StationsExams row from Fill, distributing the exam to
                // station 1003.
                Exec(connection, "INSERT INTO rbd_ParticipantsExamsOnStation (ParticipantsExamsOnStationID, ExamGlobalID, ParticipantsExamsID, StationsExamsID, CreateDate, REGION) SELECT @p0, 101, @p1, StationsExamsID, CURRENT_TIMESTAMP, 1 FROM rbd_StationsExams", Guid.NewGuid(), exam);
            }
            var locker = WinsdorContainer.GetContainer.Resolve<ILocker>();
            locker.Clear();
            // The export lock holds before the seating clear, the baseline the check after it is
            // compared with.
            Assert.IsTrue(locker.IsSchoolParticipantExportLock(school, new DateTime(2027, 6, 1)));

            locker.ParticipantSeatingClear();

            Assert.IsTrue(locker.IsSchoolParticipantExportLock(school, new DateTime(2027, 6, 1)));
        }

        /// <summary>
        /// A participant distributed to the exported PPE 1003 on exam 101 but seated nowhere is not read as seated
        /// automatically.
        /// </summary>
        [Test]
        public void AParticipantDistributedButNotSeatedIsNotAutoSeated()
        {
            Guid participant = Guid.NewGuid(), exam = Guid.NewGuid();
            using (var connection = new FbConnection(Configurator.CurrentConnectionString))
            {
                connection.Open();
                Exec(connection, "INSERT INTO rbd_Participants (ParticipantID, Surname, Name, DocumentNumber, Sex, Gia, GiaAccept, pClass, BirthDay, LimitPotencial, ParticipantCategoryFK, DeleteType, CitizenshipID, SchoolRegistration, CreateDate, REGION) VALUES (@p0, 'Петров', 'Пётр', '2', 1, 1, 1, '11А', CURRENT_TIMESTAMP, 0, 1, 0, 1, @p1, CURRENT_TIMESTAMP, 1)", participant, school);
                Exec(connection, "INSERT INTO rbd_ParticipantsExams (ParticipantsExamsID, ParticipantID, ExamGlobalID, CreateDate, REGION) VALUES (@p0, @p1, 101, CURRENT_TIMESTAMP, 1)", exam, participant);
                Exec(connection, "INSERT INTO rbd_ParticipantsExamsOnStation (ParticipantsExamsOnStationID, ExamGlobalID, ParticipantsExamsID, StationsExamsID, CreateDate, REGION) SELECT @p0, 101, @p1, StationsExamsID, CURRENT_TIMESTAMP, 1 FROM rbd_StationsExams", Guid.NewGuid(), exam);
            }
            // The participant locker is resolved by its concrete type.
            var locker = WinsdorContainer.GetContainer.Resolve<RBD.Client.Services.Lockers.LockerParticipant>();
            locker.Clear();

            // Only a distribution row exists and no seat, so neither reading may report the
            // participant as seated.
            Assert.IsFalse(locker.IsParticipantInSeat(participant));
            Assert.IsFalse(locker.IsParticipantInAutoSeat(participant));
        }

        /// <summary>The card of MSU 12's PPE, on PPE 1001.</summary>
        private PPECardControl OpenCard()
        {
            var view = (PPECardControl)new PPECardPresenter(typeof(PPECardControl), 1, Government).CurrentView;
            // Runs on Load and focuses the row whose StationCode is 1001; Single fails if that
            // station is missing or listed twice.
            view.Load += (s, e) => view.GridView.FocusedRowHandle = Enumerable.Range(0, view.GridView.RowCount)
                .Single(i => ((StationsEntity)view.GridView.GetRow(i)).StationCode == 1001);
            return view;
        }

        private static List<PPEWorkerEntity> StationWorkers(Control view)
        {
            // The as-cast yields null for any other source type, which is replaced by an empty
            // list so callers can still select and count.
            return ((GridControl)view.Controls.Find("gridControlStationWorkers", true).Single()).DataSource as List<PPEWorkerEntity> ?? new List<PPEWorkerEntity>();
        }
    }
}
