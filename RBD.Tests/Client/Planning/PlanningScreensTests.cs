/*
 * Builds a small planning database and checks the planning window's screens and queries against
 * it. Fill inserts exams, PPE, rooms, places, a worker and experts, keyed by the static ids, so
 * each test can predict exact counts and ids. The UI tests drive real controls by finding them and
 * clicking them, and pump messages between steps. The other tests run the planning queries and
 * entities directly and compare their figures with the seeded rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Experts;
using RBD.Client.Domain.Stations;
using RBD.Client.Forms;
using RBD.Client.Forms.Controls.Planning;
using RBD.Client.Forms.Controls.Planning.PPEAppointmentControls;
using RBD.Client.Forms.MVP;
using RBD.Common.Enums;
using RBD.Tests.Client.Collect;

namespace RBD.Tests.Client.Planning
{
    /// <summary>
    /// The planning window (PlanningForm) and the queries of its screens on a fresh local database: two ЕГЭ exams of
    /// one date, PPE 1001 assigned to both with its two rooms of four places, PPE 1002 (one room) to none; a worker and an expert
    /// appointed, another expert of the subject free.
    /// </summary>
    [TestFixture]
    public class PlanningScreensTests : CollectDatabase
    {
        /// <summary>
        /// These ids are created once per class and shared by Fill and the assertions, so a test
        /// can compare query output with the seeded rows.
        /// </summary>
        private static readonly Guid Station1 = Guid.NewGuid(), Station2 = Guid.NewGuid(), Room1 = Guid.NewGuid(), Room2 = Guid.NewGuid();
        private static readonly Guid StationExam = Guid.NewGuid(), Expert1 = Guid.NewGuid(), Expert2 = Guid.NewGuid();

        /// <summary>
        /// Inserts go parents first (waves, subjects, exams, stations, rooms, places, then the rows
        /// linking them), since later rows refer to earlier keys.
        /// </summary>
        protected override void Fill(FbConnection connection)
        {
            Exec(connection, "INSERT INTO dat_Waves (WaveGlobalID, WaveCode, WaveName) VALUES (3, 3, 'Основной этап')");
            Exec(connection, "INSERT INTO dat_Subjects (SubjectCode, SubjectName, TestTypeCode) VALUES (1, 'Русский язык', 4)");
            Exec(connection, "INSERT INTO dat_Subjects (SubjectCode, SubjectName, TestTypeCode) VALUES (2, 'Математика', 4)");
            // Both exams share one date string, the same one the worker appointment test passes as
            // ExamDate.
            Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, SubjectCode, WaveCode, ExamDate, TestTypeCode, ExamType) VALUES (101, 1, 3, '2027.05.26', 4, 0)");
            Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, SubjectCode, WaveCode, ExamDate, TestTypeCode, ExamType) VALUES (102, 2, 3, '2027.05.26', 4, 0)");
            foreach (var station in new[] { Tuple.Create(Station1, 1001), Tuple.Create(Station2, 1002) })
                Exec(connection, "INSERT INTO rbd_Stations (StationID, AreaID, StationCode, StationName, StationAddress, GovernmentID, DeleteType, IsTOM, VideoControl, ExamForm, StationFlags, CreateDate, REGION) VALUES (@p0, @p1, @p2, 'ППЭ', 'Адрес', @p3, 0, 0, 0, 0, 0, CURRENT_TIMESTAMP, 1)", station.Item1, Area, station.Item2, Government);
            // Station1 gets two rooms and Station2 one room. Station2's room id is not kept
            // because no test refers to it.
            foreach (var room in new[] { Tuple.Create(Room1, Station1), Tuple.Create(Room2, Station1), Tuple.Create(Guid.NewGuid(), Station2) })
            {
                Exec(connection, "INSERT INTO rbd_Auditoriums (AuditoriumID, StationID, AuditoriumCode, AuditoriumName, RowsCount, ColsCount, DeleteType, LimitPotencial, ExamForm, VideoControl, IsLab, CreateDate, REGION) VALUES (@p0, @p1, '1', 'Ауд', 2, 2, 0, 0, 8, 1, 0, CURRENT_TIMESTAMP, 1)", room.Item1, room.Item2);
                // The place index maps onto the 2×2 grid: places 0,1,2,3 give (row, col) (1,1),
                // (1,2), (2,1), (2,2).
                for (var place = 0; place < 4; place++)
                    Exec(connection, "INSERT INTO rbd_Places (PlacesID, AuditoriumID, \"Row\", Col, IsBad, PlaceType, REGION) VALUES (@p0, @p1, @p2, @p3, 0, 3, 1)", Guid.NewGuid(), room.Item1, place / 2 + 1, place % 2 + 1);
            }
            // The id of exam 101 on Station1 is kept because the room reservations and the
            // worker's exam appointment point to it.
            Exec(connection, "INSERT INTO rbd_StationsExams (StationsExamsID, ExamGlobalID, StationID, CreateDate, REGION) VALUES (@p0, 101, @p1, CURRENT_TIMESTAMP, 1)", StationExam, Station1);
            // Exam 102 is also put on Station1 but has no rooms and no workers, so Station1 counts
            // as assigned to both exams. Station2 is assigned to neither.
            Exec(connection, "INSERT INTO rbd_StationsExams (StationsExamsID, ExamGlobalID, StationID, CreateDate, REGION) VALUES (@p0, 102, @p1, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), Station1);
            // Both of Station1's rooms are reserved for exam 101 with 4 places each. This is the
            // AuditoryCount of 2 asserted below.
            foreach (var room in new[] { Room1, Room2 })
                Exec(connection, "INSERT INTO rbd_StationExamAuditory (StationExamAuditoryID, StationsExamsID, StationID, AuditoriumID, PlacesCount, CreateDate, REGION) VALUES (@p0, @p1, @p2, @p3, 4, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), StationExam, Station1, room);
            Guid worker = Guid.NewGuid(), onStation = Guid.NewGuid();
            Exec(connection, "INSERT INTO rbd_StationWorkers (StationWorkerID, Surname, Name, DocumentNumber, BirthYear, SWorkerCategory, DeleteType, CreateDate, REGION) VALUES (@p0, 'Орлова', 'Ольга', '1', 1980, 0, 0, CURRENT_TIMESTAMP, 1)", worker);
            Exec(connection, "INSERT INTO rbd_StationWorkerOnStation (StationWorkerOnStationID, StationId, StationWorkerId, WorkerType, SWorkerPositionID, CreateDate, REGION) VALUES (@p0, @p1, @p2, 0, 1, CURRENT_TIMESTAMP, 1)", onStation, Station1, worker);
            // This appointment of the worker to exam 101 on Station1 is the WorkerCount of 1 in
            // the worker appointment test.
            Exec(connection, "INSERT INTO rbd_StationWorkerOnExam (StationWorkerOnExamID, StationWorkerOnStationID, StationWorkerID, SWorkerPositionID, StationID, StationsExamsID, CreateDate, REGION) VALUES (@p0, @p1, @p2, 1, @p3, @p4, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), onStation, worker, Station1, StationExam);
            // Each tuple holds the expert id, the expert code and the ThirdVerifyAcc flag for
            // subject 1, the subject of exam 101.
            foreach (var expert in new[] { Tuple.Create(Expert1, 501, 1), Tuple.Create(Expert2, 502, 0) })
            {
                Exec(connection, "INSERT INTO rbd_Experts (ExpertID, ExpertCode, Surname, Name, DocumentNumber, IsDeleted, InConflictCommission, CreateDate, REGION) VALUES (@p0, @p1, 'Белова', 'Ирина', '1', 0, 0, CURRENT_TIMESTAMP, 1)", expert.Item1, expert.Item2);
                Exec(connection, "INSERT INTO rbd_ExpertsSubjects (ID, SubjectCode, ExpertID, ThirdVerifyAcc, REGION) VALUES (@p0, 1, @p1, @p2, 1)", Guid.NewGuid(), expert.Item1, expert.Item3);
            }
            // Only Expert2 is appointed to exam 101, so Expert1 is the only expert of the subject
            // left free.
            Exec(connection, "INSERT INTO rbd_ExpertsExams (ID, ExpertID, ExamGlobalID, CreateDate, REGION) VALUES (@p0, @p1, 101, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), Expert2);
            // The ATE dictionary lists the live ATEs (IsDeleted 0).
            Exec(connection, "UPDATE rbd_Areas SET IsDeleted = 0");
        }

        /// <summary>
        /// The PPE filter (PPEControl) of the workers' exam appointment: an ATE picked through its selector and the
        /// dictionary's «Выбрать» raises SelectionChanged once, after the pick, with that ATE.
        /// </summary>
        [Test]
        public void ThePpeFilterRaisesSelectionChangedAfterTheAtePick()
        {
            var filter = new RBD.Client.Forms.Controls.Planning.FilterControls.PPEControl();
            // Records SelectedArea each time the event fires. The value is read at raise time, so
            // an early raise would show up as an extra or different entry.
            var seen = new System.Collections.Generic.List<Guid?>();
            var messages = OnForm(filter, () =>
            {
                filter.RegionNumber = 1;
                filter.SelectionChanged += (s, e) => seen.Add(filter.SelectedArea);
                // The second lambda clicks the single button of areaSelector, which opens the
                // CommonDictionaryDialog. The first lambda presses «Выбрать» in that dialog.
                OnDialog<RBD.Client.Forms.Dialogs.CommonDictionaryDialog>(dialog => Descendants(dialog).OfType<Button>().Single(x => x.Text == "Выбрать").PerformClick(),
                    () => filter.Controls.Find("areaSelector", true).Single().Controls.OfType<Button>().Single().PerformClick());
            });
            CollectionAssert.IsEmpty(messages);
            // Exactly one entry equal to Area means one raise, after the area was set.
            CollectionAssert.AreEqual(new Guid?[] { Area }, seen);
        }

        /// <summary>
        /// «Планирование ГИА → Планирование работы ППЭ» as mainform opens it: the PPE appointment with its PPE
        /// parameters panel; «Показать» lists the PPE for the chosen exams, «Только назначенные» the assigned one.
        /// </summary>
        [Test]
        public void ThePpeItemOpensThePpeAppointmentWhoseParametersChooseThePpeListed()
        {
            var messages = OnForm(new Panel(), () =>
            {
                // The planning view is hosted as an MDI child, so it needs a shown MDI container.
                // The using block disposes it at the end.
                using (var main = new Form { IsMdiContainer = true })
                {
                    main.Show();
                    // The initializer sets MdiParent on the view before it is shown.
                    var presenter = new PlanningFormPresenter(typeof(PlanningForm), PlanningFormStartupItem.PPE) { CurrentView = { MdiParent = main } };
                    presenter.CurrentView.Show();
                    // Pumps pending messages so the startup view is in place before
                    // CurrentPlanningView is read.
                    Application.DoEvents();
                    var form = (PlanningForm)presenter.CurrentView;
                    // The cast throws if the PPE startup item opens any other planning view.
                    var view = (PPEAppointmentExamControl)form.CurrentPlanningView;
                    Assert.IsInstanceOf<PPEAppointmentParamsControl>(view.AdditionalParams);

                    form.ExamFilter.SubjectsPresenter.CurrentTestType = TestTypeCode.Ege;
                    form.ExamFilter.SubjectsPresenter.SelectedExams = new[] { 101, 102 }.ToList();
                    // Clicks «Показать», pumps messages, then encodes each station as code*10 +
                    // Choose. For example, 10011 is PPE 1001 with Choose 1. This assumes Choose is
                    // a single digit.
                    Func<int[]> show = () =>
                    {
                        ((SimpleButton)form.Controls.Find("bt_Show", true).Single()).PerformClick();
                        Application.DoEvents();
                        return view.Stations.OrderBy(x => x.StationCode).Select(x => x.StationCode * 10 + x.Choose).ToArray();
                    };
                    // Both PPE are listed, and only 1001, the one assigned to the exams, has
                    // Choose set.
                    CollectionAssert.AreEqual(new[] { 10011, 10020 }, show());
                    ((Control)view.AdditionalParams).Controls[0].Controls.OfType<CheckEdit>().Single(x => x.Text == "Только назначенные").Checked = true;
                    // With «Только назначенные» ticked, only the assigned PPE 1001 remains.
                    CollectionAssert.AreEqual(new[] { 10011 }, show());
                }
            });
            CollectionAssert.IsEmpty(messages);
        }

        /// <summary>
        /// A user whose role may not view «Назначение работников ППЭ» does not get that group in the planning window,
        /// although the planning stage enables it.
        /// </summary>
        [Test]
        public void TheWorkersGroupStaysHiddenFromAUserWithoutTheRightToViewIt()
        {
            // The role and the user are written inside one ActiveRecord transaction scope, before
            // the principal is resolved and authorized.
            using (new Castle.ActiveRecord.TransactionScope())
            {
                // Permissions.None on ContrTabPlanningWorkers is the one right this role sets, and
                // it denies the workers group.
                var role = new RBD.Client.Domain.Roles { Id = Guid.NewGuid(), Name = "Операторы", AccessPermissions = new TORNETOR.Client.Common.SecureAccessPermissions().set(RBD.Client.Common.Enums.SecureObjectType.ContrTabPlanningWorkers, RBD.Client.Common.Enums.Permissions.None) };
                role.CreateAndFlush();
                new RBD.Client.Domain.Users { Id = Guid.NewGuid(), Login = "oper", Password = "1", UserName = "Оператор", Active = true, Roles = new System.Collections.Generic.List<RBD.Client.Domain.Roles> { role } }.CreateAndFlush();
            }
            var principal = RBD.WinsdorContainer.GetContainer.Resolve<RBD.Client.Interfaces.IUserPrincipal>();
            string message;
            // Logs in with the credentials created above. On failure, the message from Authorize
            // becomes the assertion text.
            Assert.IsTrue(principal.Authorize("oper", "1", out message), message);
            // Loads the role's permissions into the principal. It runs before the presenter builds
            // the form.
            principal.SetPermissions();

            using (var form = new PlanningFormPresenter(typeof(PlanningForm), PlanningFormStartupItem.PPE).CurrentView)
            {
                // Reads the private field navBarGroup1 by reflection, so renaming that field
                // breaks this test.
                var workers = (DevExpress.XtraNavBar.NavBarGroup)typeof(PlanningForm).GetField("navBarGroup1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                Assert.IsFalse(workers.Visible);
            }
        }

        /// <summary>
        /// The worker appointment's station counts (its SQL casts ids to text): PPE 1001's rooms and workers.
        /// </summary>
        [Test]
        public void TheWorkerAppointmentCountsThePpeRoomsAndWorkersOfTheExams()
        {
            // Single() requires exactly one station. PPE 1002 has no exam assignment and must not
            // appear.
            var station = new WorkerStationToAppoint
            {
                AreaIds = new Guid[0], GovernmentIds = new[] { Government }, ExamGlobalIds = new[] { 101, 102 },
                VoiceExamGlobalIds = new[] { 101, 102 }, ExamDate = "2027.05.26", WorkerPosition = WorkerPositionCode.Manager
            }.Execute().Single();
            // Expected values are 1001, its two rooms reserved for exam 101, and its one appointed
            // worker.
            Assert.AreEqual(new object[] { 1001, 2, 1 }, new object[] { station.StationCode, station.AuditoryCount, station.WorkerCount });
        }

        /// <summary>
        /// The experts of the exam's subject not appointed to it, with their third-check flag (its SQL casts
        /// to BIT).
        /// </summary>
        [Test]
        public void TheExpertAppointmentListsTheSubjectsExpertsNotOnTheExam()
        {
            // Single() passes only if Expert2, who is already on exam 101, is left out and Expert1
            // alone remains.
            var expert = new AllUnappointedExperts(101, new Guid[0], new Guid[0], false, false).Execute().Single();
            // ThirdVerifyAcc was inserted as 1 for Expert1 and must come back as true.
            Assert.AreEqual(new object[] { Expert1, true }, new object[] { expert.ExpertID, expert.ThirdVerifyAcc });
        }

        /// <summary>
        /// A row of the participants' distribution plan stays in its set and equal to its twin once the grid has read
        /// its exam date.
        /// </summary>
        [Test]
        public void ADistributionRowIsStillFoundAfterItsExamDateIsRead()
        {
            // Each call builds a new instance with the same field values, giving two separate but
            // equal rows.
            Func<ClassDistributionEntity> row = () => new ClassDistributionEntity { SchoolID = Station2, Class = "11А", pCount = 2, StationID = Station1, ExamGlobalID = 101 };
            var shown = row();
            // The row is hashed before ExamDate is read. If reading ExamDate changed a field used
            // by the hash, Contains would fail.
            var rows = new HashSet<ClassDistributionEntity> { shown };

            // Reading ExamDate with ExamGlobalID 101 must yield a value.
            Assert.IsNotNull(shown.ExamDate);
            Assert.IsTrue(rows.Contains(shown));
            // The twin never read ExamDate, so equality must not depend on that read.
            Assert.AreEqual(row(), shown);
        }
    }
}
