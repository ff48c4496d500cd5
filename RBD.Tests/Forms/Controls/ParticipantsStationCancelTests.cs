/*
 * Builds a Firebird database of its own for each test, fills it by raw SQL with two exams at one
 * station, two participants and three station appointments, and starts ActiveRecord on it so the
 * tests read and delete through the domain classes. Only the first participant's exam 5
 * appointment has a place and an answer sheet of its day. The first test checks how the exams tab
 * counts these per appointment. The second follows the lookup chain of the mass cancel, from
 * participant to registrations to the chosen exam's station bindings, then deletes and checks in a
 * second transaction what is left.
 */
using System;
using System.IO;
using System.Linq;
using Castle.ActiveRecord;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.BL;
using RBD.Client.Domain;

namespace RBD.Tests.Forms.Controls
{
    /// <summary>
    /// The participants list's station appointments on a fresh local database (make-localdb.sh, through the
    /// Firebird server), through ActiveRecord set up from local.xml: the exams tab's rows with their blanks and
    /// places (what decides whether an appointment may be cancelled), and the mass cancel as
    /// ParticipantsPresenter.View_OnCancelStationAppoint runs it.
    /// </summary>
    [TestFixture]
    public class ParticipantsStationCancelTests
    {
        /// <summary>
        /// Temporary folder holding the test's database file, unique per test through a GUID,
        /// deleted with its contents in TearDown.
        /// </summary>
        private string folder;
        /// <summary>
        /// New each SetUp: the participant has registrations on exams 5 and 6, the other one only
        /// on exam 5; the binding IDs are the station appointment rows the assertions compare
        /// against.
        /// </summary>
        private Guid participant, other, seatedExam, freeExam, otherExam, seatedBinding, freeBinding, otherBinding;

        [SetUp]
        public void SetUp()
        {
            folder = Path.Combine(Path.GetTempPath(), "rbd-stcancel-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string clientFolder = FreshLocalDatabase.FindClientFolder();
            // Item2 of the settings is the connection string used for the inserts below, Item1 the
            // configuration ActiveRecord starts from.
            string database = FreshLocalDatabase.Make(folder);
            var settings = FreshLocalDatabase.LocalXmlSettings(Path.Combine(clientFolder, "local.xml"), database);

            participant = Guid.NewGuid(); other = Guid.NewGuid();
            seatedExam = Guid.NewGuid(); freeExam = Guid.NewGuid(); otherExam = Guid.NewGuid();
            seatedBinding = Guid.NewGuid(); freeBinding = Guid.NewGuid(); otherBinding = Guid.NewGuid();
            Guid station = Guid.NewGuid(), stationExam5 = Guid.NewGuid(), stationExam6 = Guid.NewGuid();
            using (var connection = new FbConnection(settings.Item2))
            {
                connection.Open();
                // Dictionary rows go in first; exams 5 and 6 refer to the subject and wave codes
                // inserted here.
                Exec(connection, "INSERT INTO dat_Waves (WaveGlobalID, WaveCode, WaveName) VALUES (1, 1, 'Основной')");
                Exec(connection, "INSERT INTO dat_Subjects (SubjectCode, SubjectName, TestTypeCode) VALUES (1, 'Русский язык', 1)");
                Exec(connection, "INSERT INTO dat_Subjects (SubjectCode, SubjectName, TestTypeCode) VALUES (2, 'Математика', 1)");
                Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, SubjectCode, WaveCode, ExamDate, TestTypeCode, ExamType) VALUES (5, 1, 1, '2026.06.01', 1, 1)");
                Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, SubjectCode, WaveCode, ExamDate, TestTypeCode, ExamType) VALUES (6, 2, 1, '2026.06.04', 1, 1)");
                // The station's code 7 is the code the answer sheet carries further down.
                Exec(connection, "INSERT INTO rbd_Stations (StationID, AreaID, StationCode, StationName, StationAddress, GovernmentID, DeleteType, IsTOM, VideoControl, ExamForm, StationFlags, CreateDate, REGION) VALUES (@p0, @p1, 7, 'ППЭ 7', '', @p2, 0, 0, 0, 0, 0, CURRENT_TIMESTAMP, 1)", station, Guid.NewGuid(), Guid.NewGuid());
                // One station-exam row per exam, so each appointment points at the row of its own
                // exam.
                Exec(connection, "INSERT INTO rbd_StationsExams (StationsExamsID, ExamGlobalID, StationID, CreateDate, REGION) VALUES (@p0, 5, @p1, CURRENT_TIMESTAMP, 1)", stationExam5, station);
                Exec(connection, "INSERT INTO rbd_StationsExams (StationsExamsID, ExamGlobalID, StationID, CreateDate, REGION) VALUES (@p0, 6, @p1, CURRENT_TIMESTAMP, 1)", stationExam6, station);
                Exec(connection, "INSERT INTO rbdc_ParticipantCategories (CategoryID, CategoryCode, CategoryName) VALUES (1, 1, 'Выпускник')");
                Exec(connection, "INSERT INTO rbdc_Citizenship (CitizenshipID, CitizenshipCode, CitizenshipName, OksmNumber) VALUES (1, 1, 'РФ', '643')");
                foreach (var p in new[] { participant, other })
                    Exec(connection, "INSERT INTO rbd_Participants (ParticipantID, Surname, Name, DocumentNumber, Sex, Gia, GiaAccept, pClass, BirthDay, LimitPotencial, ParticipantCategoryFK, CitizenshipID, SchoolRegistration, CreateDate, REGION, DeleteType) VALUES (@p0, 'Иванов', 'Иван', '1', 1, 0, 0, '11А', CURRENT_TIMESTAMP, 0, 1, 1, @p1, CURRENT_TIMESTAMP, 1, 0)", p, Guid.NewGuid());
                // Both the participant's exam 5 binding and the other participant's binding use
                // stationExam5, so a cancel that picks by station exam instead of by registration
                // would also take the other's binding.
                AddAppointment(connection, seatedExam, participant, 5, seatedBinding, stationExam5);
                AddAppointment(connection, freeExam, participant, 6, freeBinding, stationExam6);
                AddAppointment(connection, otherExam, other, 5, otherBinding, stationExam5);
                // The participant is seated on exam 5 and has an answer sheet of that day.
                Guid auditorium = Guid.NewGuid(), stationExamAuditory = Guid.NewGuid(), place = Guid.NewGuid();
                // A room of one row and one column, hence a single place.
                Exec(connection, "INSERT INTO rbd_Auditoriums (AuditoriumID, StationID, AuditoriumCode, AuditoriumName, RowsCount, ColsCount, DeleteType, ExamForm, VideoControl, CreateDate, REGION) VALUES (@p0, @p1, '101', 'Ауд. 101', 1, 1, 0, 0, 0, CURRENT_TIMESTAMP, 1)", auditorium, station);
                Exec(connection, "INSERT INTO rbd_StationExamAuditory (StationExamAuditoryID, StationsExamsID, StationID, AuditoriumID, CreateDate, REGION) VALUES (@p0, @p1, @p2, @p3, CURRENT_TIMESTAMP, 1)", stationExamAuditory, stationExam5, station, auditorium);
                // The Row column is quoted, so its name is matched exactly as written.
                Exec(connection, "INSERT INTO rbd_Places (PlacesID, AuditoriumID, \"Row\", Col, PlaceType, REGION) VALUES (@p0, @p1, 1, 1, 0, 1)", place, auditorium);
                // The place row refers to seatedBinding, which gives exam 5 its used place and
                // which DeleteExam has to remove with the binding.
                Exec(connection, "INSERT INTO rbd_ParticipantsExamPStation (PExamPlacesOnStationID, StationExamAuditoryID, StationsExamsID, PlacesID, AuditoriumID, ParticipantsExamsOnStationID, IsManual, REGION) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, 0, 1)",
                    Guid.NewGuid(), stationExamAuditory, stationExam5, place, auditorium, seatedBinding);
                // The sheet matches the participant, exam 5's day and station 7, so only the exam
                // 5 row counts a printed blank.
                Exec(connection, "INSERT INTO sht_Sheets_R (SheetID, ParticipantID, ExamDate, StationCode, Surname, Name, REGION) VALUES (@p0, @p1, '2026.06.01', 7, 'Иванов', 'Иван', 1)", Guid.NewGuid(), participant);
            }

            // Every concrete ActiveRecordBase subclass marked with ActiveRecordAttribute in the
            // domain assembly is registered, so any mapped type can be queried.
            ActiveRecordStarter.Initialize(settings.Item1, typeof(RbdParticipantsExams).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(ActiveRecordBase)) && t.IsDefined(typeof(ActiveRecordAttribute), false))
                .ToArray());
            // The dictionaries read by the participant's constructor are cached by the fixtures before this one.
            RBD.WinsdorContainer.GetContainer.Resolve<CacheDictionary>().Clear();
        }

        [TearDown]
        public void TearDown()
        {
            // Pooled connections are dropped before the folder is deleted, so none still holds the
            // database file open.
            FbConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        [Test]
        public void TheExamsTabCountsTheBlanksOfTheDayAndThePlacesOfEachAppointment()
        {
            // Each row becomes "exam printCount used" so a single assertion checks values and
            // order: exam 5 has one sheet and one place, giving "5 1 1"; exam 6 has neither,
            // giving "6 0 0".
            var rows = RbdParticipantsExamsOnStation.FindStationExamSubjectEntities(participant)
                .Select(x => string.Format("{0} {1} {2}", x.ExamGlobalID, x.PrintCount, x.Used)).ToArray();

            CollectionAssert.AreEqual(new[] { "5 1 1", "6 0 0" }, rows);
        }

        [Test]
        public void MassCancelFindsTheParticipantsAppointmentsByColumnsAndDeleteExamRemovesTheirBindings()
        {
            // A participant's constructor reads two dictionaries (loaded before, as the client does); the lookup's
            // session call would release the connection under the reader of his row outside a transaction.
            using (new TransactionScope())
            {
                Assert.IsNotNull(RbdcCitizenship.Rf);
                Assert.IsNotNull(RbdcParticipantCategories.TryFind(1));
                // The first lookup's result is passed straight as the key set of the second
                // lookup, by registration ID.
                var found = RbdParticipantsExams.FindAll(RbdParticipantsExams.Columns.Participant, new[] { new[] { participant } });
                var exams = RbdParticipantsExams.FindAll(RbdParticipantsExams.Columns.ParticipantsExamsId, found);
                // The chosen exam codes, here only 5, keep just the seated registration.
                var chosen = exams.Where(p => new[] { 5 }.Contains(p.Exam.ExamGlobalID)).ToArray();
                // Only seatedBinding is expected back, although otherBinding is on the same exam,
                // because the lookup goes by the chosen registrations.
                var appointed = RbdParticipantsExamsOnStation.FindAll(RbdParticipantsExamsOnStation.Columns.ParticipantsExams, chosen);

                // All of the participant's registrations and none of the other participant's.
                CollectionAssert.AreEquivalent(new[] { seatedExam, freeExam }, exams.Select(x => x.Id).ToArray());
                Assert.AreEqual(seatedBinding, appointed.Single().Id);
                // The binding's group holds its one place row.
                Assert.AreEqual(1, appointed.Single().GroupParticipants.Count);

                // The second scope below reads the state only after this one has been disposed.
                Array.ForEach(chosen, p => p.DeleteExam());
            }
            using (new TransactionScope())
            {
                // The participant's binding on the chosen exam and his place are gone; his binding on the other exam,
                // his registrations and the other's binding stay.
                CollectionAssert.AreEquivalent(new[] { freeBinding, otherBinding }, ActiveRecordBase<RbdParticipantsExamsOnStation>.FindAll().Select(x => x.Id).ToArray());
                // The only place row belonged to the deleted binding.
                Assert.AreEqual(0, ActiveRecordBase<RbdParticipantsExamPlacesOnStation>.FindAll().Length);
                // All three registrations remain: DeleteExam removes the binding and its place,
                // not the registration.
                Assert.AreEqual(3, ActiveRecordBase<RbdParticipantsExams>.FindAll().Length);
            }
        }

        /// <summary>
        /// Writes a registration and then its station binding, which refers to it; the exam code
        /// goes into both rows.
        /// </summary>
        private static void AddAppointment(FbConnection connection, Guid exam, Guid participant, int examGlobalId, Guid binding, Guid stationExam)
        {
            Exec(connection, "INSERT INTO rbd_ParticipantsExams (ParticipantsExamsID, ParticipantID, ExamGlobalID, CreateDate, REGION) VALUES (@p0, @p1, @p2, CURRENT_TIMESTAMP, 1)", exam, participant, examGlobalId);
            Exec(connection, "INSERT INTO rbd_ParticipantsExamsOnStation (ParticipantsExamsOnStationID, ExamGlobalID, ParticipantsExamsID, StationsExamsID, CreateDate, REGION) VALUES (@p0, @p1, @p2, @p3, CURRENT_TIMESTAMP, 1)", binding, examGlobalId, exam, stationExam);
        }

        private static void Exec(FbConnection connection, string sql, params object[] values)
        {
            using (var command = new FbCommand(sql, connection))
            {
                for (var i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                command.ExecuteNonQuery();
            }
        }
    }
}
