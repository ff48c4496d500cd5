using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using PerpetuumSoft.Reporting.View;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Reporting;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Client.Forms.Reporting.Planing;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.Reporting;
using RBD.Client.Reporting.SharedData;
using RBD.Common.Enums;
using RBD.Tests.Client.Collect;

namespace RBD.Tests.Client.Reporting
{
    /// <summary>
    /// K-02, PL-03, PL-05 and PL-06 opened as the reports window opens them, their filters picked as a user picks them
    /// and «Отчет» clicked: the rows the report hands the renderer; the shared queries those reports read. One ЕГЭ exam
    /// (26.05.2027) of the MSU's PPE; three participants of its school (form ГИА-11) registered, two distributed; the PPE
    /// head and an organizer attached and on the exam, a second organizer (qualified for no subject) attached only. A
    /// fourth participant (form ГИА-9) is registered on a ГВЭ exam (subject 51).
    /// </summary>
    [TestFixture]
    public class PlanningReportsTests : CollectDatabase
    {
        protected override void Fill(FbConnection connection)
        {
            Guid school = Guid.NewGuid(), station = Guid.NewGuid(), stationExam = Guid.NewGuid();
            Exec(connection, "UPDATE rbd_Governments SET DeleteType = 0");
            Exec(connection, "UPDATE rbd_Areas SET IsDeleted = 0");
            Exec(connection, "INSERT INTO dat_Waves (WaveGlobalID, WaveCode, WaveName, SchemeVersionID) VALUES (1, 1, 'Основной этап', 1)");
            Exec(connection, "INSERT INTO dat_Subjects (SubjectCode, SubjectName, TestTypeCode, SchemeVersionID) VALUES (1, 'Русский язык', 4, 1)");
            Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, SubjectCode, WaveCode, ExamDate, TestTypeCode, ExamType, SchemeVersionID) VALUES (101, 1, 1, '2027.05.26', 4, 0, 1)");
            Exec(connection, "INSERT INTO rbd_Schools (SchoolID, REGION, GovernmentID, SchoolCode, DeleteType, AreaFK, SchoolKindFK, SchoolPropertyFk, TownTypeFK, SchoolName, People11, People9, isVirtualSchool, IsTOM, SchoolFlags, CreateDate) VALUES (@p0, 1, @p1, 120, 0, @p2, 1, 1, 1, 'ОО 120', 0, 0, 0, 0, 0, CURRENT_TIMESTAMP)", school, Government, Area);
            Exec(connection, "INSERT INTO rbd_Stations (StationID, AreaID, StationCode, StationName, StationAddress, GovernmentID, DeleteType, IsTOM, VideoControl, ExamForm, StationFlags, CreateDate, REGION) VALUES (@p0, @p1, 1001, 'ППЭ 1001', '', @p2, 0, 0, 0, 0, 0, CURRENT_TIMESTAMP, 1)", station, Area, Government);
            Exec(connection, "INSERT INTO rbd_StationsExams (StationsExamsID, ExamGlobalID, StationID, CreateDate, REGION) VALUES (@p0, 101, @p1, CURRENT_TIMESTAMP, 1)", stationExam, station);
            Exec(connection, "INSERT INTO dat_Subjects (SubjectCode, SubjectName, TestTypeCode, SchemeVersionID) VALUES (51, 'Русский язык ГВЭ', 5, 1)");
            Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, SubjectCode, WaveCode, ExamDate, TestTypeCode, ExamType, SchemeVersionID) VALUES (151, 51, 1, '2027.05.26', 5, 0, 1)");
            var gve = Guid.NewGuid();
            Exec(connection, "INSERT INTO rbd_Participants (ParticipantID, Surname, Name, DocumentNumber, Sex, Gia, GiaAccept, pClass, BirthDay, LimitPotencial, ParticipantCategoryFK, DeleteType, CitizenshipID, SchoolRegistration, CreateDate, REGION) VALUES (@p0, 'Петров', 'Пётр', '2', 1, 2, 1, '11А', CURRENT_TIMESTAMP, 0, 1, 0, 1, @p1, CURRENT_TIMESTAMP, 1)", gve, school);
            Exec(connection, "INSERT INTO rbd_ParticipantsExams (ParticipantsExamsID, ParticipantID, ExamGlobalID, CreateDate, REGION) VALUES (@p0, @p1, 151, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), gve);
            for (var i = 0; i < 3; i++)
            {
                Guid participant = Guid.NewGuid(), participantExam = Guid.NewGuid();
                Exec(connection, "INSERT INTO rbd_Participants (ParticipantID, Surname, Name, DocumentNumber, Sex, Gia, GiaAccept, pClass, BirthDay, LimitPotencial, ParticipantCategoryFK, DeleteType, CitizenshipID, SchoolRegistration, CreateDate, REGION) VALUES (@p0, 'Иванов', 'Иван', '1', 1, 1, 1, '11А', CURRENT_TIMESTAMP, 0, 1, 0, 1, @p1, CURRENT_TIMESTAMP, 1)", participant, school);
                Exec(connection, "INSERT INTO rbd_ParticipantsExams (ParticipantsExamsID, ParticipantID, ExamGlobalID, CreateDate, REGION) VALUES (@p0, @p1, 101, CURRENT_TIMESTAMP, 1)", participantExam, participant);
                if (i < 2)
                    Exec(connection, "INSERT INTO rbd_ParticipantsExamsOnStation (ParticipantsExamsOnStationID, ExamGlobalID, ParticipantsExamsID, StationsExamsID, CreateDate, REGION) VALUES (@p0, 101, @p1, @p2, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), participantExam, stationExam);
            }
            foreach (var worker in new[] { Tuple.Create(1, "Орлова", true), Tuple.Create(2, "Козлов", true), Tuple.Create(3, "Лебедева", false) })
            {
                Guid id = Guid.NewGuid(), onStation = Guid.NewGuid();
                Exec(connection, "INSERT INTO rbdc_SWorkerPositions (SWorkerPositionID, SWorkerPositionCode, SWorkerPositionName) VALUES (@p0, @p0, 'Должность')", worker.Item1);
                Exec(connection, "INSERT INTO rbd_StationWorkers (StationWorkerID, StationWorkerCode, Surname, Name, DocumentNumber, BirthYear, SWorkerCategory, DeleteType, CreateDate, REGION) VALUES (@p0, @p1, @p2, 'Имя', '1', 1980, 1, 0, CURRENT_TIMESTAMP, 1)", id, worker.Item1, worker.Item2);
                Exec(connection, "INSERT INTO rbd_StationWorkerOnStation (StationWorkerOnStationID, StationId, StationWorkerId, WorkerType, SWorkerPositionID, CreateDate, REGION) VALUES (@p0, @p1, @p2, 0, @p3, CURRENT_TIMESTAMP, 1)", onStation, station, id, worker.Item1);
                if (worker.Item3)
                    Exec(connection, "INSERT INTO rbd_StationWorkerOnExam (StationWorkerOnExamID, StationWorkerOnStationID, StationWorkerID, SWorkerPositionID, StationID, StationsExamsID, CreateDate, REGION) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), onStation, id, worker.Item1, station, stationExam);
                if (worker.Item1 == 2)
                    Exec(connection, "INSERT INTO rbd_StationWorkersSubjects (ID, SubjectCode, StationWorkerID, REGION) VALUES (@p0, 1, @p1, 1)", Guid.NewGuid(), id);
            }
        }

        /// <summary>
        /// K-02 by MSU (the dialog's default) counts the school's participants under its MSU.
        /// </summary>
        [Test]
        public void K02ByMsuCountsTheSchoolsRegisteredAndDistributedUnderItsMsu()
        {
            using (var dialog = new DistributedControlReportPresenter(typeof(DisiributionControlReportDialog)).CurrentView)
            {
                var gia = Find<ComboBoxEdit>(dialog, "cbGiaForm");
                gia.EditValue = gia.Properties.Items.Cast<NameEntity<int>>().Single(x => x.ID == (int)TestTypeCode.Ege);
                Find<LookUpEdit>(dialog, "cbWaves").EditValue = 1;
                Find<LookUpEdit>(dialog, "cbSubjects").EditValue = 1;

                CollectionAssert.AreEqual(new[] { "12 120 3 2 1" }, Report(dialog, "GovernmentCode", "SchoolCode", "PeopleRegistered", "PeopleDistributed", "PeopleNotDistributed"));
            }
        }

        /// <summary>
        /// PL-03: «Прикрепленные к ППЭ» lists the workers attached to the PPE, «Назначенные на экзамен» those on the
        /// exam; each with the subjects the worker is qualified for.
        /// </summary>
        [Test]
        public void Pl03ListsTheAttachedOrTheAssignedWorkersAsTheCategoryPicked()
        {
            using (var dialog = new SWorkerExPresenter(typeof(SWorkerExReportDialog)).CurrentView)
            {
                PickExamDate(dialog);
                var category = Find<LookUpEdit>(dialog, "le_SWorkerType");

                category.EditValue = (int)StationWorkerType.Prikrepnoy;
                CollectionAssert.AreEquivalent(new[] { "Орлова ", "Козлов Русский язык", "Лебедева " }, Report(dialog, "Surname", "SWorkerSubjects"));
                category.EditValue = (int)StationWorkerType.Naznachenniy;
                CollectionAssert.AreEquivalent(new[] { "Орлова ", "Козлов Русский язык" }, Report(dialog, "Surname", "SWorkerSubjects"));
            }
        }

        /// <summary>
        /// PL-06 of a ГИА-11 exam date lists the workers on its exams.
        /// </summary>
        [Test]
        public void Pl06ListsTheWorkersOnTheGia11ExamDate()
        {
            using (var dialog = new SWorkerPlanPresenter(typeof(SWorkerPlanDialog)).CurrentView)
            {
                PickExamDate(dialog);

                CollectionAssert.AreEquivalent(new[] { "Орлова", "Козлов" }, Report(dialog, "Surname"));
            }
        }

        /// <summary>
        /// The reports' shared SQL (K-04, K-06, K-07, PL-01, PL-02, ИС-02): the exam's registered and distributed
        /// participants by school and its workers by position.
        /// </summary>
        [Test]
        public void SharedQueriesCountTheRegisteredDistributedAndWorkers()
        {
            Assert.AreEqual(3, RegisteredBySchool.GetAll(101, null, null).Sum(x => x.PeopleRegistered));
            Assert.AreEqual(2, DistributedBySchool.GetAll(101, null, null).Single().PeopleDistributed);
            CollectionAssert.AreEquivalent(new[] { "1 1", "2 1" }, WorkerOnStationExam.GetAll(101, null, null).Select(x => x.PositionCode + " " + x.WorkersCount));
        }

        /// <summary>
        /// PL-02 with one of the two distributed participants deleted: the other one is at the PPE, none elsewhere, and
        /// the third not distributed.
        /// </summary>
        [Test]
        public void Pl02LeavesADeletedDistributedParticipantOut()
        {
            DeleteADistributedParticipant(false);

            CollectionAssert.AreEqual(new[] { "120 2 1 0 1" }, SchoolToStationReport.GetItemsConnected(101, null, null).Select(x => x.SchoolCode + " " + x.PeopleRegistered + " " + x.PeopleDistributed + " " + x.DistributedAnother + " " + x.NotDistributed));
        }

        /// <summary>
        /// The not-seated figure of K-06 and K-07 with one of the two distributed participants deleted and seated: the
        /// other one, not seated.
        /// </summary>
        [Test]
        public void NotSeatLeavesADeletedSeatedParticipantOut()
        {
            DeleteADistributedParticipant(true);

            Assert.AreEqual(1, NotSeat.GetAll(101, null, null).Single().NotSeat);
        }

        private void DeleteADistributedParticipant(bool seated)
        {
            using (var connection = new FbConnection(FreshLocalDatabase.LocalXmlSettings(System.IO.Path.Combine(FreshLocalDatabase.FindClientFolder(), "local.xml"), System.IO.Path.Combine(Folder, "LOCALDB.FDB")).Item2))
            {
                connection.Open();
                Exec(connection, "UPDATE rbd_Participants SET DeleteType = 1 WHERE ParticipantID = (SELECT FIRST 1 PE.ParticipantID FROM rbd_ParticipantsExams PE INNER JOIN rbd_ParticipantsExamsOnStation PES ON PES.ParticipantsExamsID = PE.ParticipantsExamsID)");
                if (seated)
                    Exec(connection, "INSERT INTO rbd_ParticipantsExamPStation (PExamPlacesOnStationID, StationExamAuditoryID, StationsExamsID, PlacesID, AuditoriumID, ParticipantsExamsOnStationID, REGION) SELECT gen_uuid(), gen_uuid(), PES.StationsExamsID, gen_uuid(), gen_uuid(), PES.ParticipantsExamsOnStationID, 1 FROM rbd_ParticipantsExamsOnStation PES INNER JOIN rbd_ParticipantsExams PE ON PE.ParticipantsExamsID = PES.ParticipantsExamsID INNER JOIN rbd_Participants P ON P.ParticipantID = PE.ParticipantID WHERE P.DeleteType = 1");
            }
        }

        /// <summary>
        /// The shared query of stations with more participants distributed than seats, narrowed by the area: the PPE has
        /// no seats, so none.
        /// </summary>
        [Test]
        public void DistributeExceededNarrowsByTheArea()
        {
            CollectionAssert.IsEmpty(DistributeExceeded.GetAll(101, null, Area));
        }

        /// <summary>
        /// School-to-school: the school none of whose participants has an exam site is listed with its registered.
        /// </summary>
        [Test]
        public void SchoolToSchoolListsTheSchoolWithoutExamSites()
        {
            CollectionAssert.AreEqual(new[] { "120 3" }, SchoolToSchoolReport.GetItemsDisconnected(101, null, null).Select(x => x.SchoolCode + " " + x.PeopleRegistered));
        }

        /// <summary>
        /// SB-06 (categories) counts the school's ГИА-11 participants of the wave less the one whose registration is locked
        /// (all three come from another or no outgoing school).
        /// </summary>
        [Test]
        public void PeopleCategoriesLeavesOutALockedRegistration()
        {
            // A Locked exam lock on one participant's registration, written at once.
            RbdLocks.CreateParticipantExamLock(new Castle.ActiveRecord.Queries.SimpleQuery<Guid>(typeof(RbdParticipants), "select p.Id from RbdParticipants p where p.Gia = ?", Gia.Gia11).Execute().First(), 101).SaveAndFlush();

            CollectionAssert.AreEqual(new[] { "120 2 2 0" }, PeopleCategoriesReport.GetItems(Gia.Gia11, null, null, 1, TestTypeCode.Ege).Select(x => x.SchoolCode + " " + x.PeopleRegistered + " " + x.Anothers + " " + x.Ones));
        }

        /// <summary>
        /// SB-06: a test type cleared in its editor counts as «ГИА» again, so the GIA form box shows.
        /// </summary>
        [Test]
        public void Sb06TestTypeClearedShowsTheGiaFormAgain()
        {
            using (var dialog = new PeopleCategoriesReportPresenter(typeof(PeopleCategoriesReportDialog)).CurrentView)
            {
                dialog.Show();
                var type = Find<LookUpEdit>(dialog, "TestTypeEdit");
                type.EditValue = (int)TestTypeCode.Opus;
                type.EditValue = null;

                Assert.IsTrue(Find<CheckedComboBoxEdit>(dialog, "ddl_Gia").Visible);
            }
        }

        /// <summary>
        /// PL-05 keeps its calculation settings in the user's profile (over a thousand characters of XML): the next
        /// opening shows them.
        /// </summary>
        [Test]
        public void Pl05ShowsTheSettingsOfItsLastRun()
        {
            var settings = new CalculationPrm { ReserveStation15_Percent = 20, ReserveStation15_Unit = 2, SpareGov_Unit = 7 };
            using (var dialog = new MaterialsPresenter(typeof(MaterialsReportDialog)).CurrentView)
            {
                ((IMaterialsReport)dialog).CalculationParameters = settings;
                ((IMaterialsReport)dialog).SelectedWave = 1;
                Report(dialog);
            }
            using (var dialog = new MaterialsPresenter(typeof(MaterialsReportDialog)).CurrentView)
                Assert.AreEqual(settings, ((IMaterialsReport)dialog).CalculationParameters);
        }

        /// <summary>
        /// SB-03 for each form it offers: the school's participants of that form and their registrations, under the
        /// form's subjects (ГИА-11: the ЕГЭ exam's three; ГИА-9: the ГВЭ exam's one).
        /// </summary>
        [Test]
        public void Sb03CountsEachOfferedFormsRegistrationsUnderItsSubjects()
        {
            using (var dialog = new PeopleCountReportPresenter(typeof(PeopleCountReportDialog)).CurrentView)
            {
                dialog.Show();
                All(dialog).OfType<LookUpEdit>().Single().EditValue = 1;
                var forms = All(dialog).OfType<CheckedComboBoxEdit>().Single();

                CollectionAssert.AreEqual(new[] { "ГИА-11: 120 3 3 3", "ГИА-9: 120 1 1 1" }, forms.Properties.GetItems().Cast<CheckedListBoxItem>().Select(form =>
                {
                    forms.EditValue = form.Value;
                    return form + ": " + Report(dialog, "SchoolCode", "RegisteredOnWave", "PeopleExams", "dc1").Single();
                }));
            }
        }

        /// <summary>
        /// SB-01 with «ГИА», by MSU: the wave's participants of form ГИА-11 on its ЕГЭ exams (the school's three) and of
        /// form ГИА-9 on its ГВЭ exams (one), as SB-03 counts them.
        /// </summary>
        [Test]
        public void Sb01GiaCountsTheWavesEgeAndGveParticipants()
        {
            using (var dialog = new SummaryPreparationReportPresenter(typeof(SummaryPreparationReportDialog)).CurrentView)
            {
                dialog.Show();
                var lookUps = All(dialog).OfType<LookUpEdit>().ToArray();
                lookUps[0].EditValue = 1;
                lookUps[1].ItemIndex = 0;
                Assert.AreEqual("ГИА", lookUps[1].Text);

                CollectionAssert.AreEqual(new[] { "12 3 1" }, Report(dialog, "Code", "RegisteredEge", "RegisteredGve"));
            }
        }

        /// <summary>
        /// K-11: the organizer on two exams of the wave (appointed to the second later) is listed once, with the date of
        /// the later appointment.
        /// </summary>
        [Test]
        public void K11ListsAWorkerOnTwoExamsOnceWithTheLaterAppointment()
        {
            string database = FreshLocalDatabase.LocalXmlSettings(System.IO.Path.Combine(FreshLocalDatabase.FindClientFolder(), "local.xml"), System.IO.Path.Combine(Folder, "LOCALDB.FDB")).Item2;
            using (var connection = new FbConnection(database))
            {
                connection.Open();
                Guid stationExam = Guid.NewGuid();
                Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, SubjectCode, WaveCode, ExamDate, TestTypeCode, ExamType, SchemeVersionID) VALUES (102, 1, 1, '2027.05.28', 4, 0, 1)");
                Exec(connection, "INSERT INTO rbd_StationsExams (StationsExamsID, ExamGlobalID, StationID, CreateDate, REGION) SELECT @p0, 102, StationID, CURRENT_TIMESTAMP, 1 FROM rbd_Stations", stationExam);
                Exec(connection, "INSERT INTO rbd_StationWorkerOnExam (StationWorkerOnExamID, StationWorkerOnStationID, StationWorkerID, SWorkerPositionID, StationID, StationsExamsID, CreateDate, REGION) SELECT @p0, StationWorkerOnStationID, StationWorkerID, SWorkerPositionID, StationID, @p1, '2030.01.01', 1 FROM rbd_StationWorkerOnExam WHERE SWorkerPositionID = 2", Guid.NewGuid(), stationExam);
                // The sheet reads each worker's issued certificate.
                Guid certificate = Guid.NewGuid();
                Exec(connection, "INSERT INTO rbd_Certificates (CertificateID, CreateDate, RawData, TokenSN, RegNumber, REGION) VALUES (@p0, CURRENT_TIMESTAMP, @p1, '1', '1', 1)", certificate, new byte[] { 1 });
                Exec(connection, "INSERT INTO rbd_CertificatesIssued (CertificateIssuedID, CreateDate, CertificateID, StationWorkerID, CertificateStatusID, REGION) SELECT gen_uuid(), CURRENT_TIMESTAMP, @p0, StationWorkerID, 1, 1 FROM rbd_StationWorkers", certificate);
            }

            var workers = RBD.Client.Reporting.CertificateControlReport.GetItems(1, new int[0], null, null, TestTypeCode.Ege).Where(x => x.Surname == "Козлов").ToArray();

            Assert.AreEqual(1, workers.Length);
            Assert.AreEqual(new DateTime(2030, 1, 1), workers[0].AppointDate);
        }

        /// <summary>
        /// SB-12 with «Предмет не указан» alone: the expert qualified for no subject, not the one qualified for one.
        /// </summary>
        [Test]
        public void Sb12NoSubjectListsTheExpertsWithoutSubjects()
        {
            string database = FreshLocalDatabase.LocalXmlSettings(System.IO.Path.Combine(FreshLocalDatabase.FindClientFolder(), "local.xml"), System.IO.Path.Combine(Folder, "LOCALDB.FDB")).Item2;
            using (var connection = new FbConnection(database))
            {
                connection.Open();
                foreach (var expert in new[] { Tuple.Create(1, "Смирнова"), Tuple.Create(2, "Соколов") })
                {
                    var id = Guid.NewGuid();
                    Exec(connection, "INSERT INTO rbd_Experts (ExpertID, ExpertCode, Surname, Name, DocumentNumber, InConflictCommission, IsDeleted, CreateDate, REGION) VALUES (@p0, @p1, @p2, 'Имя', '1', 0, 0, CURRENT_TIMESTAMP, 1)", id, expert.Item1, expert.Item2);
                    if (expert.Item1 == 1)
                        Exec(connection, "INSERT INTO rbd_ExpertsSubjects (ID, SubjectCode, ExpertID, CheckForm, REGION) VALUES (@p0, 1, @p1, 0, 1)", Guid.NewGuid(), id);
                }
            }

            var experts = RBD.Client.Reporting.ExpertsReport.GetItems(new System.Collections.Generic.List<int>(), true, false, null, null, false);

            CollectionAssert.AreEqual(new[] { "Соколов" }, experts.Select(x => x.Surname));
        }

        /// <summary>
        /// PL-07 export by school into a folder it cannot write (a file stands at the export path): the error is shown
        /// and the export ends.
        /// </summary>
        [Test]
        public void Pl07ExportThatCannotWriteItsFolderShowsTheErrorAndEnds()
        {
            var presenter = new PassPresenter(typeof(PassReportDialog));
            const System.Reflection.BindingFlags member = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            using (var dialog = presenter.CurrentView)
            {
                var view = (PassReportDialog)dialog;
                view.ExportPath = System.IO.Path.Combine(Folder, "export");
                System.IO.File.WriteAllText(view.ExportPath, "");
                view.DetailedToSchool = true;
                typeof(PassPresenter).GetField("_reportItems", member).SetValue(presenter, new System.Collections.Generic.List<RBD.Client.Common.Entity.Reporting.PassReportItem> { new RBD.Client.Common.Entity.Reporting.PassReportItem { GovernmentCode = 12, SchoolCode = 120 } });
                var progress = (Form)typeof(PassPresenter).GetField("_progressForm", member).GetValue(presenter);

                var messages = OnForm(new Panel(), () =>
                {
                    progress.Show();
                    typeof(PassPresenter).GetMethod("DoExport", member).Invoke(presenter, null);
                });

                Assert.That(messages.Distinct().Single(), Does.StartWith("Ошибка"));
                Assert.AreEqual(DialogResult.OK, progress.DialogResult);
                progress.Dispose();
            }
        }

        private static void PickExamDate(Form dialog)
        {
            Find<LookUpEdit>(dialog, "cbWaves").EditValue = 1;
            Find<LookUpEdit>(dialog, "ddl_Gia").EditValue = (int)Gia.Gia11;
            Find<LookUpEdit>(dialog, "cbDates").EditValue = "2027.05.26";
        }

        private static System.Collections.Generic.IEnumerable<Control> All(Control root)
        {
            return root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Clicks «Отчет» on the shown dialog; the given columns of the rows in the preview that opens (none if it
        /// opens none: the messages shown meanwhile are answered).
        /// </summary>
        private static string[] Report(Form dialog, params string[] columns)
        {
            var rows = new string[0];
            OnForm(new Panel(), () =>
            {
                dialog.Show();
                Application.DoEvents();
                Find<SimpleButton>(dialog, "showSimpleButton").PerformClick();
                var preview = Application.OpenForms.OfType<PreviewForm>().SingleOrDefault();
                if (preview == null) return;
                var table = preview.ReportViewer.Document.Tables[0];
                rows = table.Rows.Select(r => string.Join(" ", columns.Select(c => r[table.Columns.IndexOf(c)]))).ToArray();
                preview.Close();
            });
            return rows;
        }
    }
}
