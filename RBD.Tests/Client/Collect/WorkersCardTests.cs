/*
 * Drives the PPE workers card against a database that Fill seeds with one document type, one
 * position, one role, three workers, another MSU holding three records of one duplicate worker,
 * and one station. Each card test creates the presenter for Government and works the control
 * inside OnForm. It sets view properties, clicks buttons by name and answers the dialogs those
 * clicks open through OnDialog. It then checks the grid and the messages OnForm returns, and reads
 * the stored rows back in a new SessionScope. The duplicates test skips the card and runs the
 * worker filter's query through a pager.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Castle.ActiveRecord;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.Controls.MVP.WorkerExecutor;
using RBD.Client.Forms.Controls.SearchControls;
using RBD.Client.Forms.Controls.WorkerControls;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.FormCommon;
using RBD.Common.Enums;

namespace RBD.Tests.Client.Collect
{
    /// <summary>
    /// The PPE workers card (PPEWorkersCardPresenter on PPEWorkersCardControl, as ContentForm opens it for an MSU's
    /// «Работники ППЭ» node).
    /// </summary>
    [TestFixture]
    public class WorkersCardTests : CollectDatabase
    {
        /// <summary>
        /// The dictionary rows of code 1 come first, since every worker row below and every test
        /// refer to document type 1, position 1 and role 1.
        /// </summary>
        protected override void Fill(FbConnection connection)
        {
            Exec(connection, "INSERT INTO rbdc_DocumentTypes (DocumentTypeCode, DocumentTypeName) VALUES (1, 'Паспорт')");
            Exec(connection, "INSERT INTO rbdc_SWorkerPositions (SWorkerPositionID, SWorkerPositionCode, SWorkerPositionName) VALUES (1, 1, 'Организатор')");
            Exec(connection, "INSERT INTO rbdc_SWorkerRoles (SWorkerRoleID, SWorkerRoleCode, SWorkerRoleName, SWorkerPositionID, SortBy) VALUES (1, 1, 'Организатор в аудитории', 1, 1)");
            // Worker code 1 is the only live worker in Government. Code 2 is there with DeleteType
            // 1, and code 3 belongs to a fresh random MSU, so the card lists just code 1.
            AddWorker(connection, 1, "Петров", Government, 0, "100001");
            AddWorker(connection, 2, "Сидоров", Government, 1, "100002");
            // Code 3 has series 4500 and number 100003, the passport the first test types for a
            // new worker. The refusal expected there therefore comes from a worker outside the
            // card's MSU.
            AddWorker(connection, 3, "Иванов", Guid.NewGuid(), 0, "100003");
            // Smirnov, of another MSU, is entered twice and once more deleted, with the same name and passport.
            var other = Guid.NewGuid();
            // Gives the duplicate records below a government row of their own for their
            // GovernmentID, separate from Government.
            Exec(connection, "INSERT INTO rbd_Governments (GovernmentID, RegionID, GovernmentCode, GovernmentName, LawAddress, ChargeFIO, Phones, Mails, ChargePosition, GType, SpecialistFIO, CreateDate, REGION) VALUES (@p0, @p1, 13, 'МСУ 13', '', '', '', '', '', 1, '', CURRENT_TIMESTAMP, 1)", other, Region);
            // DeleteType values 0, 0 and 1 make two live records and one deleted one. All three
            // share code 4, the full name and the passport, which the duplicates test relies on.
            foreach (var deleteType in new[] { 0, 0, 1 })
                Exec(connection, "INSERT INTO rbd_StationWorkers (StationWorkerID, StationWorkerCode, Surname, Name, SecondName, DocumentTypeCode, DocumentSeries, DocumentNumber, BirthYear, GovernmentID, WorkerPositionID, SWorkerCategory, DeleteType, CreateDate, REGION) VALUES (@p0, 4, 'Смирнов', 'Олег', 'Олегович', 1, '4500', '300001', 1980, @p1, 1, 0, @p2, CURRENT_TIMESTAMP, 1)",
                    Guid.NewGuid(), other, deleteType);
            // Sets IsDeleted to 0 on every area before the station is attached to Area.
            Exec(connection, "UPDATE rbd_Areas SET IsDeleted = 0");
            // Station 1001 in Government is the station the binding test expects the worker to be
            // tied to after choosing in the station dialog.
            Exec(connection, "INSERT INTO rbd_Stations (StationID, AreaID, StationCode, StationName, StationAddress, GovernmentID, DeleteType, IsTOM, VideoControl, ExamForm, StationFlags, CreateDate, REGION) VALUES (@p0, @p1, 1001, 'ППЭ', 'ул. Мира, 1', @p2, 0, 0, 0, 0, 0, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), Area, Government);
        }

        /// <summary>
        /// Expects the list to show only Government's live worker. A new worker whose passport
        /// repeats code 3's must be refused with a single message, and no new row may be stored.
        /// </summary>
        [Test]
        public void TheCardListsTheMsusLiveWorkersAndRefusesANewWorkerWithAPassportOnFile()
        {
            var presenter = PPEWorkersCardPresenter.Create(typeof(PPEWorkersCardControl), 1, Government, null);
            var view = (PPEWorkersCardControl)presenter.CurrentView;
            var messages = OnForm(view, () =>
            {
                CollectionAssert.AreEqual(new[] { "Петров" }, view.GetSource<PPEWorkerCardEntity>().Select(x => x.Surname).ToArray());

                // btnAdd puts the card into add mode; the properties set next fill the new row
                // before btnSave tries to store it.
                Click(view, "btnAdd");
                view.Surname = "Кузнецов";
                view.WorkerName = "Иван";
                view.SelectedDocumentType = 1;
                view.DocumentSeries = "4500";
                view.DocumentNumber = "100003";
                view.BirthYear = 1980;
                view.SelectedWorkerPosition = 1;
                Click(view, "btnSave");
                // Rows that are not IsNew are the stored ones. The unsaved row may stay in the
                // source, but the stored count must remain one after the refusal.
                Assert.AreEqual(1, view.GetSource<PPEWorkerCardEntity>().Count(x => !x.IsNew));
            });
            // Single also asserts that the refusal is the only message raised during the whole
            // action.
            Assert.That(messages.Single(), Does.Contain("Работник с такими паспортными данными уже существует"));
        }

        [Test]
        public void ANewWorkerWithARoleIsStored()
        {
            var presenter = PPEWorkersCardPresenter.Create(typeof(PPEWorkersCardControl), 1, Government, null);
            var view = (PPEWorkersCardControl)presenter.CurrentView;
            var messages = OnForm(view, () =>
            {
                Click(view, "btnAdd");
                view.Surname = "Кузнецов";
                view.WorkerName = "Иван";
                view.SelectedDocumentType = 1;
                // Series "45" with number 100004 matches no seeded passport, so this save is
                // expected to go through.
                view.DocumentSeries = "45";
                view.DocumentNumber = "100004";
                view.BirthYear = 1980;
                view.SelectedWorkerPosition = 1;
                view.SelectedWorkerRole = 1;
                Click(view, "btnSave");

                // AreEquivalent ignores order, because the position of the new row next to the
                // existing one is not checked here.
                CollectionAssert.AreEquivalent(new[] { "Петров", "Кузнецов" }, view.GetSource<PPEWorkerCardEntity>().Select(x => x.Surname).ToArray());
            });
            // An empty list means the save raised no message at all, neither a refusal nor an
            // error.
            CollectionAssert.IsEmpty(messages);
            // The new scope reads the record back from the database, not from the card, to show
            // the role was written.
            using (new SessionScope())
            {
                var worker = ActiveRecordBase<RbdStationWorkers>.FindAll().Single(x => x.Document.DocumentNumber == "100004");
                Assert.AreEqual(1, worker.WorkerRoleId);
            }
        }

        /// <summary>
        /// The list's Delete key does what «Удалить» does: nothing on a row being added (the card hides the button then),
        /// the confirmed delete on a saved worker.
        /// </summary>
        [Test]
        public void TheDeleteKeyLeavesARowBeingAddedAndDeletesASavedWorker()
        {
            var presenter = PPEWorkersCardPresenter.Create(typeof(PPEWorkersCardControl), 1, Government, null);
            var view = (PPEWorkersCardControl)presenter.CurrentView;
            // Calls the protected Control.OnKeyDown by reflection on the single DataGridView
            // inside the grid control. This feeds the Delete key to the same handler a key press
            // would reach.
            Action delete = () => typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(view.GridView.GridControl.Controls.OfType<DataGridView>().Single(), new object[] { new KeyEventArgs(Keys.Delete) });
            var messages = OnForm(view, () =>
            {
                Click(view, "btnAdd");
                view.Surname = "Кузнецов";
                // Delete during add must leave the row alone: the mode stays Add and the typed
                // surname is kept.
                delete();
                Assert.AreEqual(new object[] { ControlMode.Add, "Кузнецов" }, new object[] { view.CurrentMode, view.Surname });
                view.WorkerName = "Иван";
                view.SelectedDocumentType = 1;
                view.DocumentSeries = "45";
                view.DocumentNumber = "100004";
                view.BirthYear = 1980;
                view.SelectedWorkerPosition = 1;
                Click(view, "btnSave");

                // Focusing worker code 1's row makes it the target of the second Delete.
                view.GridView.FocusedRowHandle = Row(view, "Петров");
                delete();
                CollectionAssert.AreEqual(new[] { "Кузнецов" }, view.GetSource<PPEWorkerCardEntity>().Select(x => x.Surname).ToArray());
            }, DialogResult.OK);
            // The confirmation is the only message, so adding the new worker before it raised
            // none.
            Assert.That(messages.Single(), Does.Contain("Вы уверены, что хотите удалить работника ППЭ?"));
        }

        [Test]
        public void ANewWorkersNamePassportAndPositionOutliveThePageChangesAndEachRowShowsItsOwn()
        {
            var presenter = PPEWorkersCardPresenter.Create(typeof(PPEWorkersCardControl), 1, Government, null);
            var view = (PPEWorkersCardControl)presenter.CurrentView;
            var messages = OnForm(view, () =>
            {
                Click(view, "btnAdd");
                view.Surname = "Кузнецов";
                view.WorkerName = "Иван";
                view.DocumentSeries = "45";
                view.DocumentNumber = "100004";
                view.BirthYear = 1980;
                // Turning the pages between edits checks that values typed before leaving a page
                // are still there when saving.
                TurnPages(view, "xtraTabControl1");
                view.SelectedWorkerPosition = 1;
                TurnPages(view, "xtraTabControl1");
                // SelectedDocumentType is not set in this test, yet the save is expected to pass
                // with no message.
                Click(view, "btnSave");

                // Петров's row, then Кузнецов's again: the card shows Кузнецов.
                view.GridView.FocusedRowHandle = Row(view, "Петров");
                view.GridView.FocusedRowHandle = Row(view, "Кузнецов");
                Assert.AreEqual("Кузнецов", view.Surname);
            });
            CollectionAssert.IsEmpty(messages);
            using (new SessionScope())
            {
                var worker = ActiveRecordBase<RbdStationWorkers>.FindAll().Single(x => x.Document.DocumentNumber == "100004");
                // Surname and position are read from the stored record to show that the values
                // typed around the page changes reached the database.
                Assert.AreEqual(new object[] { "Кузнецов", 1 }, new object[] { worker.Fio.Surname, worker.WorkerPosition.SWorkerPositionID });
            }
        }

        /// <summary>
        /// Edits worker code 1: binds it to a station through the selector dialog, adds an
        /// accreditation and an absence period, then saves twice. Exactly one of each must end up
        /// stored.
        /// </summary>
        [Test]
        public void TheWorkerIsBoundToAPpeAndGetsAnAbsenceAndAnAccreditationOnItsCard()
        {
            var presenter = PPEWorkersCardPresenter.Create(typeof(PPEWorkersCardControl), 1, Government, null);
            var view = (PPEWorkersCardControl)presenter.CurrentView;
            var messages = OnForm(view, () =>
            {
                // btnEdit opens the focused row, the card's only worker (code 1), for editing.
                Click(view, "btnEdit");
                view.DocumentSeries = "45";
                ShowPage(view, "xtraTabControl1", "Работа в ППЭ");
                // The first delegate answers the dictionary dialog by pressing its «Выбрать»
                // button. The second opens that dialog by clicking the only button inside
                // stationSelector.
                OnDialog<CommonDictionaryDialog>(dialog => Descendants(dialog).OfType<Button>().Single(x => x.Text == "Выбрать").PerformClick(),
                    () => view.Controls.Find("stationSelector", true).Single().Controls.OfType<Button>().Single().PerformClick());
                OnDialog<WorkerAccreditationCard>(card =>
                {
                    Click(card, "btnAdd");
                    // Setting AccreditationAnother with an AccreditationName supplies the issuer,
                    // which the next test leaves out and sees refused.
                    card.CurrentItem.AccreditationAnother = true;
                    card.CurrentItem.AccreditationName = "Общественная палата";
                    card.CurrentItem.DocumentNumber = "77-001";
                    card.CurrentItem.DateFrom = new DateTime(2027, 5, 1);
                    Click(card, "btnSave");
                    card.Close();
                }, () => Click(view, "btnAccreditation"));
                ShowPage(view, "xtraTabControl1", "Периоды отсутствия");
                OnDialog<WorkerHolidaysEditForm>(form =>
                {
                    form.DateFrom = new DateTime(2027, 6, 10);
                    form.DateTo = new DateTime(2027, 6, 12);
                    // Setting DialogResult to OK accepts the period entered in the holiday form.
                    form.DialogResult = DialogResult.OK;
                }, () => Click(view, "btnHolidayAdd"));
                Click(view, "btnSave");
                // Saved again, the worker keeps one binding and one period.
                Click(view, "btnEdit");
                Click(view, "btnSave");
            });
            CollectionAssert.IsEmpty(messages);
            using (new SessionScope())
            {
                var worker = ActiveRecordBase<RbdStationWorkers>.FindAll().Single(x => x.Document.DocumentNumber == "100001");
                // The binding is found by worker and WorkerType.Экзаменатор, and its station must
                // be 1001, the Government station from Fill.
                Assert.AreEqual(1001, ActiveRecordBase<RbdStationWorkerOnStation>.FindAll().Single(x => x.StationWorker.Id == worker.Id && x.WorkerType == WorkerType.Экзаменатор).Station.StationCode);
                Assert.AreEqual(new DateTime(2027, 6, 12), RbdStationWorkerskersHolidays.FindByWorker(worker).Single().DateTo);
                Assert.AreEqual("Общественная палата", RbdStationWorkersAccreditation.FindByWorker(worker).Single().AccreditationName);
            }
        }

        /// <summary>
        /// An accreditation saved with only a number and a start date, no issuer, must raise one
        /// message and store nothing.
        /// </summary>
        [Test]
        public void AnAccreditationWithNoIssuerIsRefusedWithAMessage()
        {
            var presenter = PPEWorkersCardPresenter.Create(typeof(PPEWorkersCardControl), 1, Government, null);
            var view = (PPEWorkersCardControl)presenter.CurrentView;
            var messages = OnForm(view, () =>
            {
                Click(view, "btnEdit");
                ShowPage(view, "xtraTabControl1", "Работа в ППЭ");
                OnDialog<WorkerAccreditationCard>(card =>
                {
                    Click(card, "btnAdd");
                    card.CurrentItem.DocumentNumber = "77-002";
                    card.CurrentItem.DateFrom = new DateTime(2027, 5, 1);
                    Click(card, "btnSave");
                    card.Close();
                }, () => Click(view, "btnAccreditation"));
            });
            Assert.That(messages.Single(), Does.Contain("Не указано, кем выдана аккредитация"));
            // A fresh scope finds the accreditation table empty, so the refused save wrote no row.
            using (new SessionScope())
                CollectionAssert.IsEmpty(ActiveRecordBase<RbdStationWorkersAccreditation>.FindAll());
        }

        /// <summary>
        /// «Поиск дублей» of workers by name and passport (WorkerQueryDublication, as DublicationExDialog hands it to the
        /// workers list): the two live Smirnovs, not their deleted twin.
        /// </summary>
        [Test]
        public void TheDuplicatesSearchOfWorkersLeavesTheDeletedTwinOut()
        {
            var executor = new WorkerFilter(1, null);
            // The filter's own query is replaced by the name-and-passport duplicates query built
            // from the same filter's TreeParams.
            executor.Query = WorkerQueryDublication.GetFIODocDublication(new TreeParams(executor), false, false);
            var pager = new PagerController();
            pager.Setup(50);
            using (new SessionScope())
                CollectionAssert.AreEqual(new[] { DeleteType.None, DeleteType.None }, executor.Get(pager).Select(x => ActiveRecordBase<RbdStationWorkers>.Find(x.Id).DeleteType).ToArray());
        }

        /// <summary>The list's row of the worker with that surname.</summary>
        private static int Row(PPEWorkersCardControl view, string surname)
        {
            // Single fails the test if no row or several rows carry the surname. Each grid row is
            // cast to PPEWorkerCardEntity.
            return Enumerable.Range(0, view.GridView.RowCount).Single(i => ((PPEWorkerCardEntity)view.GridView.GetRow(i)).Surname == surname);
        }

        /// <summary>
        /// Every worker gets the same first name, document type 1, series 4500, birth year 1980 and
        /// position 1. Only the code, surname, MSU, DeleteType and number vary.
        /// </summary>
        private static void AddWorker(FbConnection connection, int code, string surname, Guid government, int deleteType, string number)
        {
            Exec(connection, "INSERT INTO rbd_StationWorkers (StationWorkerID, StationWorkerCode, Surname, Name, DocumentTypeCode, DocumentSeries, DocumentNumber, BirthYear, GovernmentID, WorkerPositionID, SWorkerCategory, DeleteType, CreateDate, REGION) VALUES (@p0, @p1, @p2, 'Пётр', 1, '4500', @p3, 1980, @p4, 1, 0, @p5, CURRENT_TIMESTAMP, 1)",
                Guid.NewGuid(), code, surname, number, government, deleteType);
        }
    }
}
