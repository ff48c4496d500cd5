using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.BL;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms;
using RBD.Client.Forms.Controls.Planning;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.MVP;
using RBD.Client.Services.Export.ExportCSV;
using RBD.Common.Enums;
using RBD.Tests.Client.Collect;

namespace RBD.Tests.Client.Planning
{
    /// <summary>
    /// The planning's appointments on a fresh local database: PPE 1001 on the written exam 101 (2027.06.01) with its
    /// room 01 of four places appointed to the exam and three participants distributed to the PPE; a worker not
    /// yet attached to the PPE; the oral part 121 of the exam with a participant of both on no PPE.
    /// </summary>
    [TestFixture]
    public class PlanningAppointmentTests : CollectDatabase
    {
        private static readonly Guid Station = Guid.NewGuid(), Room = Guid.NewGuid(), StationExam = Guid.NewGuid(), Worker = Guid.NewGuid(), Head = Guid.NewGuid(), Oral = Guid.NewGuid();

        protected override void Fill(FbConnection connection)
        {
            Exec(connection, "INSERT INTO dat_Waves (WaveGlobalID, WaveCode, WaveName) VALUES (1, 1, 'Основной этап')");
            Exec(connection, "INSERT INTO dat_Subjects (SubjectCode, SubjectName, TestTypeCode) VALUES (1, 'Русский язык', 4)");
            Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, SubjectCode, WaveCode, ExamDate, TestTypeCode, ExamType) VALUES (101, 1, 1, '2027.06.01', 4, 0)");
            Exec(connection, "INSERT INTO rbdc_SWorkerPositions (SWorkerPositionID, SWorkerPositionCode, SWorkerPositionName) VALUES (2, 2, 'Организатор в аудитории')");
            Exec(connection, "INSERT INTO rbdc_SWorkerPositions (SWorkerPositionID, SWorkerPositionCode, SWorkerPositionName) VALUES (1, 1, 'Руководитель ППЭ')");
            Exec(connection, "INSERT INTO rbd_Stations (StationID, AreaID, StationCode, StationName, StationAddress, GovernmentID, DeleteType, IsTOM, VideoControl, ExamForm, StationFlags, CreateDate, REGION) VALUES (@p0, @p1, 1001, 'ППЭ', 'Адрес', @p2, 0, 0, 0, 0, 0, CURRENT_TIMESTAMP, 1)", Station, Area, Government);
            Exec(connection, "INSERT INTO rbd_Auditoriums (AuditoriumID, StationID, AuditoriumCode, AuditoriumName, RowsCount, ColsCount, DeleteType, LimitPotencial, ExamForm, VideoControl, CreateDate, REGION) VALUES (@p0, @p1, '01', 'Ауд', 2, 2, 0, 0, 0, 0, CURRENT_TIMESTAMP, 1)", Room, Station);
            Exec(connection, "INSERT INTO rbd_StationsExams (StationsExamsID, ExamGlobalID, StationID, CreateDate, REGION) VALUES (@p0, 101, @p1, CURRENT_TIMESTAMP, 1)", StationExam, Station);
            Exec(connection, "INSERT INTO rbd_StationExamAuditory (StationExamAuditoryID, StationsExamsID, StationID, AuditoriumID, PlacesCount, CreateDate, REGION) VALUES (@p0, @p1, @p2, @p3, 4, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), StationExam, Station, Room);
            Exec(connection, "INSERT INTO rbd_StationWorkers (StationWorkerID, Surname, Name, DocumentNumber, BirthYear, SWorkerCategory, GovernmentID, DeleteType, CreateDate, REGION) VALUES (@p0, 'Орлова', 'Ольга', '1', 1980, 0, @p1, 0, CURRENT_TIMESTAMP, 1)", Worker, Government);
            Exec(connection, "INSERT INTO rbd_StationWorkers (StationWorkerID, Surname, Name, DocumentNumber, BirthYear, SWorkerCategory, GovernmentID, DeleteType, CreateDate, REGION) VALUES (@p0, 'Рябов', 'Роман', '2', 1975, 0, @p1, 0, CURRENT_TIMESTAMP, 1)", Head, Government);
            for (var place = 0; place < 4; place++)
                Exec(connection, "INSERT INTO rbd_Places (PlacesID, AuditoriumID, \"Row\", Col, IsBad, PlaceType, REGION) VALUES (@p0, @p1, @p2, @p3, 0, 1, 1)", Guid.NewGuid(), Room, place / 2 + 1, place % 2 + 1);
            Exec(connection, "INSERT INTO rbdc_ParticipantCategories (CategoryID, CategoryCode, CategoryName) VALUES (11, 1, 'ОО текущего года')");
            for (var participant = 0; participant < 3; participant++)
            {
                Guid id = Guid.NewGuid(), exam = Guid.NewGuid();
                Exec(connection, "INSERT INTO rbd_Participants (ParticipantID, Surname, Name, DocumentNumber, Sex, Gia, GiaAccept, pClass, BirthDay, LimitPotencial, ParticipantCategoryFK, DeleteType, CitizenshipID, SchoolRegistration, CreateDate, REGION) VALUES (@p0, 'Иванов', 'Иван', @p1, 1, 1, 1, '11А', CURRENT_TIMESTAMP, 0, 11, 0, 1, @p2, CURRENT_TIMESTAMP, 1)", id, participant.ToString(), Guid.NewGuid());
                Exec(connection, "INSERT INTO rbd_ParticipantsExams (ParticipantsExamsID, ParticipantID, ExamGlobalID, CreateDate, REGION) VALUES (@p0, @p1, 101, CURRENT_TIMESTAMP, 1)", exam, id);
                Exec(connection, "INSERT INTO rbd_ParticipantsExamsOnStation (ParticipantsExamsOnStationID, ExamGlobalID, ParticipantsExamsID, StationsExamsID, CreateDate, REGION) VALUES (@p0, 101, @p1, @p2, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), exam, StationExam);
            }
            // The oral part of exam 101 (subject 21, same day) and a participant of both, on no PPE yet.
            Exec(connection, "INSERT INTO dat_Subjects (SubjectCode, SubjectName, TestTypeCode) VALUES (21, 'Русский язык (устный)', 4)");
            Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, SubjectCode, WaveCode, ExamDate, TestTypeCode, ExamType) VALUES (121, 21, 1, '2027.06.01', 4, 0)");
            Exec(connection, "INSERT INTO rbdc_Citizenship (CitizenshipID, CitizenshipCode, CitizenshipName, OksmNumber) VALUES (1, 1, 'РФ', '643')");
            Exec(connection, "INSERT INTO rbd_Participants (ParticipantID, Surname, Name, DocumentNumber, Sex, Gia, GiaAccept, pClass, BirthDay, LimitPotencial, ParticipantCategoryFK, DeleteType, CitizenshipID, SchoolRegistration, CreateDate, REGION) VALUES (@p0, 'Петров', 'Петр', '9', 1, 1, 1, '11А', CURRENT_TIMESTAMP, 0, 11, 0, 1, @p1, CURRENT_TIMESTAMP, 1)", Oral, Guid.NewGuid());
            foreach (var exam in new[] { 101, 121 })
                Exec(connection, "INSERT INTO rbd_ParticipantsExams (ParticipantsExamsID, ParticipantID, ExamGlobalID, CreateDate, REGION) VALUES (@p0, @p1, @p2, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), Oral, exam);
        }

        /// <summary>
        /// The single PPE appointment (ParticipantsSinglePPEAppointmentPresenter) of the oral form: PPE 1001 chosen for a
        /// participant of exam 101 puts the participant on the PPE for 101 and for its oral part 121.
        /// </summary>
        [Test]
        public void TheSinglePpeAppointmentOfTheOralFormPutsTheParticipantOnTheOralExamToo()
        {
            var type = typeof(StationAppointmentDtoEntityExtensions).Assembly.GetType("RBD.Client.Forms.Controls.MVP.ParticipantsSinglePPEAppointmentPresenter");
            var presenter = Activator.CreateInstance(type, typeof(RBD.Client.Forms.Controls.ParticipantControls.ParticipantsSinglePPEAppointment), (Guid?)null, 101, Oral, Guid.Empty, GiaForm.Verbal, ExamFormatCode.None);
            using ((Form)type.GetProperty("CurrentView").GetValue(presenter, null))
                type.GetMethod("View_OnAppoint", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(presenter, new object[] { Station });

            using (new Castle.ActiveRecord.SessionScope())
                CollectionAssert.AreEquivalent(new[] { 101, 121 }, RbdParticipantsExamsOnStation.FindAll().Where(x => x.ParticipantExam.Participant.Id == Oral).Select(x => x.StationExam.Exam.ExamGlobalID).ToArray());
        }

        /// <summary>
        /// «Случайное назначение» of organizers on a written exam, as WorkersPPEAppointmentPresenter runs the executor
        /// (its parameters, the ticked workers and stations, then Appointment), fills the room that lacks one: the
        /// classroom path, not the oral one, which counts the oral need and finds none.
        /// </summary>
        [Test]
        public void RandomAppointmentPutsAnOrganizerIntoTheRoomOfAWrittenExam()
        {
            var station = new StationAppointmentDtoEntity { StationID = Station, GovernmentID = Government };
            station.WorkerNeeded.Add(new AuditoryExamWorkerNeed(new HashSet<int> { 101 }, Room, 1));
            var worker = new WorkersAppointmentEntity { StationWorkerID = Worker, GovernmentID = Government, StationCodeOnExamArray = new HashSet<int?>() };
            var messages = RandomAppointment(WorkerPositionCode.Organizer, worker, station);

            CollectionAssert.IsEmpty(messages);
            Assert.AreEqual(1, RbdStationWorkerOnExam.FindAll().Count(x => x.StationWorker.Id == Worker && x.Station.Id == Station && x.WorkerPosition.SWorkerPositionID == (int)WorkerPositionCode.Organizer));
        }

        /// <summary>
        /// «Нехватка» of organizers in the room on a written exam, as the worker appointment computes it for the PPE
        /// (SWorkersSeatingAlgorithms, the seating model of its distributed participants): room 01 lacks two.
        /// </summary>
        [Test]
        public void TheRoomOfAWrittenExamWithParticipantsLacksOrganizers()
        {
            var filter = new ExportExamFilterStub { ExamDate = new DateTime(2027, 6, 1), GiaForm = GiaForm.Written, Exams = new[] { 101 }, Subjects = new[] { 1 }, Governments = new Guid[0], Areas = new Guid[0] };
            var station = SWorkersSeatingAlgorithms.FindStationsSync(new SWorkersSeatingAlgorithms.StationWorkerParams { examFilter = filter, workerPositionCode = WorkerPositionCode.Organizer }, new Control()).Single();
            Assert.AreEqual(new object[] { Room, 2 }, new object[] { station.WorkerNeeded.Single().AuditoryId, station.AbsoluteWorkerNeeded });
        }

        /// <summary>
        /// «Назначение работников ППЭ»: the workers tree grouped by work place (the lazy groups of a school and of
        /// workers without one, «Не указано»), all ticked by «Выбрать всех»: «Выбрано работников» counts the workers.
        /// </summary>
        [Test]
        public void TickingTheWholeWorkersTreeCountsItsWorkers()
        {
            var workers = Enumerable.Range(0, 5).Select(i => new WorkersAppointmentEntity { StationWorkerID = Guid.NewGuid(), Surname = "Работник " + i, SchoolID = i < 3 ? Government : (Guid?)null, SchoolCode = i < 3 ? 120 : (int?)null, ShortName = "ОО 120", StationCodeOnExamArray = new HashSet<int?>() }).ToList();
            var messages = OnForm(new Panel(), () =>
            {
                using (var main = new Form { IsMdiContainer = true })
                {
                    main.Show();
                    var presenter = new PlanningFormPresenter(typeof(PlanningForm), PlanningFormStartupItem.Workers) { CurrentView = { MdiParent = main } };
                    presenter.CurrentView.Show();
                    Application.DoEvents();
                    var form = (PlanningForm)presenter.CurrentView;
                    var view = (WorkersPPEAppointment)form.CurrentPlanningView;
                    form.ExamFilter.SubjectsPresenter.CurrentTestType = TestTypeCode.Ege;
                    form.ExamFilter.SubjectsPresenter.SelectedExams = new[] { 101 }.ToList();
                    // What the search hands the view: the controls unlocked, then the workers found.
                    view.LockControl(false);
                    view.Workers = workers;
                    var tree = (DevExpress.XtraTreeList.TreeList)view.Controls.Find("treeList1", true).Single();
                    for (var wait = 0; wait < 100 && tree.Nodes.Count == 0; wait++)
                    {
                        System.Threading.Thread.Sleep(50);
                        Application.DoEvents();
                    }
                    ((SimpleButton)view.Controls.Find("checkButton1", true).Single()).PerformClick();
                    Assert.AreEqual("5", view.Controls.Find("tb_selectedWorker", true).Single().Text);
                }
            });
            CollectionAssert.IsEmpty(messages);
        }

        /// <summary>
        /// «Случайное назначение» of «Руководитель ППЭ» (code 1, as the appointment's SQL counts the PPE's head) on a PPE without
        /// one writes the head to the exam.
        /// </summary>
        [Test]
        public void RandomAppointmentOfThePpeHeadWritesTheHead()
        {
            var station = new StationAppointmentDtoEntity { StationID = Station, GovernmentID = Government };
            var worker = new WorkersAppointmentEntity { StationWorkerID = Head, GovernmentID = Government, StationCodeOnExamArray = new HashSet<int?>() };
            var messages = RandomAppointment(WorkerPositionCode.Manager, worker, station);

            CollectionAssert.IsEmpty(messages);
            Assert.AreEqual(1, RbdStationWorkerOnExam.FindAll().Count(x => x.StationWorker.Id == Head && x.Station.Id == Station && x.WorkerPosition.SWorkerPositionID == (int)WorkerPositionCode.Manager));
        }

        /// <summary>
        /// «Назначение работников ППЭ», position «Член ГЭК»: a PPE with one GEK member is marked («меньше двух членов
        /// ГЭК») when an exam there uses print, also beside paper materials (1 + 4), and not when it has no technology.
        /// </summary>
        [Test]
        public void OneGekMemberIsMarkedByTheExamsTechnology()
        {
            using (var view = new WorkersPPEAppointment())
            {
                ((LookUpEdit)view.Controls.Find("cb_Position", true).Single()).EditValue = (int)WorkerPositionCode.GekMember;
                var check = typeof(WorkersPPEAppointment).GetMethod("IsAuthorizedGekOnlyOne", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                Func<ExamTechnology, object> marked = technology => check.Invoke(view, new object[] { new StationAppointmentDtoEntity { WorkerCount = 1, ExamIds = new[] { new RBD.Client.Domain.Stations.StationExamTechnologyItem { ExamTechnology = technology } } } });
                Assert.AreEqual(new object[] { true, false }, new[] { marked(ExamTechnology.PrintEvvetia | ExamTechnology.Standard), marked(ExamTechnology.None) });
            }
        }

        /// <summary>
        /// «Автоматическая рассадка»: PPE 1001 listed and ticked, the fill order chosen, then no exam date left in the
        /// filter: «Выполнить рассадку» stops at «Дата не выбрана», no seating is run.
        /// </summary>
        [Test]
        public void ApplyingSeatingWithNoExamDateStopsAtItsMessage()
        {
            var messages = OnForm(new Panel(), () =>
            {
                using (var main = new Form { IsMdiContainer = true })
                {
                    main.Show();
                    var presenter = new PlanningFormPresenter(typeof(PlanningForm), PlanningFormStartupItem.Workers) { CurrentView = { MdiParent = main } };
                    presenter.CurrentView.Show();
                    Application.DoEvents();
                    var form = (PlanningForm)presenter.CurrentView;
                    var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                    var link = (DevExpress.XtraNavBar.NavBarItem)typeof(PlanningForm).GetField("navBarItem24", flags).GetValue(form);
                    typeof(PlanningForm).GetMethod("OpenCard_LinkClicked", flags).Invoke(form, new object[] { link, new DevExpress.XtraNavBar.NavBarLinkEventArgs(new DevExpress.XtraNavBar.NavBarItemLink(link)) });
                    var view = (AutomaticSeatingControl)form.CurrentPlanningView;
                    view.AppointmentEntities = new List<AutomaticAppointmentEntity> { new AutomaticAppointmentEntity { StationId = Station, StationCode = 1001, Choose = true } };
                    ((LookUpEdit)view.Controls.Find("cb_FillOrder", true).Single()).EditValue = AuditoriumFillOrder.Sequential;
                    ((SimpleButton)view.Controls.Find("bt_ApplyAppointing", true).Single()).PerformClick();
                    Application.DoEvents();
                }
            });
            CollectionAssert.AreEqual(new[] { "Внимание: Дата не выбрана" }, messages);
        }

        /// <summary>
        /// AppointmentRandom run as WorkersPPEAppointmentPresenter runs it: its parameters, the ticked workers and
        /// stations, then Appointment; the messages it gives.
        /// </summary>
        private static List<string> RandomAppointment(WorkerPositionCode position, WorkersAppointmentEntity worker, StationAppointmentDtoEntity station)
        {
            var type = typeof(StationAppointmentDtoEntityExtensions).Assembly.GetType("RBD.Client.Forms.Controls.Planning.MVP.WorkersAppointmentExecutors.AppointmentRandom");
            var executor = Activator.CreateInstance(type, new DateTime(2027, 6, 1), new[] { 1 }, position, GiaForm.Written);
            var messages = new List<string>();
            foreach (var call in new[] { new object[] { "SetParameters", new WorkerAppointRandom() }, new object[] { "SetMessageAction", (Action<string>)messages.Add },
                new object[] { "SetWorkers", new List<WorkersAppointmentEntity> { worker } }, new object[] { "SetStationsEntity", new List<StationAppointmentDtoEntity> { station } }, new object[] { "Appointment" } })
                type.GetMethod((string)call[0]).Invoke(executor, call.Skip(1).ToArray());
            return messages;
        }

        /// <summary>
        /// «Назначение аудиторий ППЭ»: the room's exam unticked in the edit dialog and saved takes the room off the exam
        /// (the save deletes an appointment left without places).
        /// </summary>
        [Test]
        public void UntickingARoomsExamInTheAuditoriumDialogTakesTheRoomOffTheExam()
        {
            var presenter = new AuditoriumsAppointmentDialogPresenter(typeof(AuditoriumsAppointmentDialog))
            {
                Entity = new AuditoriumExamsApointmentEntity { StationID = Station, StationCode = 1001, StationName = "ППЭ" },
                ExamDate = "2027.06.01", GiaForm = GiaForm.Written, TestTypeCode = TestTypeCode.Ege, ExamGlobalIds = new[] { 101 }, Exams = new HashSet<int> { 101 }, Subjects = new HashSet<int> { 1 }
            };
            using (var dialog = (Form)presenter.CurrentView)
            {
                presenter.PopulateDialogInfo();
                dialog.Show();
                Application.DoEvents();
                var exams = (GridView)dialog.Controls.Find("generalTabPage", true).Single().Controls.OfType<GridControl>().Last().MainView;
                exams.SetRowCellValue(0, "Choose", false);
                ((SimpleButton)dialog.Controls.Find("saveButton", true).Single()).PerformClick();
            }
            CollectionAssert.IsEmpty(RbdStationExamAuditory.FindAll());
        }
    }
}
