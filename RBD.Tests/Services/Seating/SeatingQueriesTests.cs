/*
 * Seeds a fresh Firebird database for each test with raw SQL, then checks what two seating queries
 * read from it through ActiveRecord. Each test makes the database in a unique temporary folder and
 * writes its rows over a plain FbConnection. It closes that connection before it initializes
 * ActiveRecord from the settings built for that database and runs the query. The private helpers
 * each insert one kind of row and pass their values by position through Exec, so every SQL string
 * names them @p0, @p1 and so on.
 */
using System;
using System.IO;
using System.Linq;
using Castle.ActiveRecord;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Client.Services.SeatingServices.Queries;
using RBD.Common.Enums;

namespace RBD.Tests.Services.Seating
{
    /// <summary>
    /// The places that automatic seating may give (PlacesToSeatQuery, as StationsExecutor.LoadPlaces runs it) and the
    /// participant groups it seats (ParticipantQuery, as ParticipantsExecutor runs it) on a fresh local database (make-localdb.sh, through the Firebird server), through ActiveRecord set up from local.xml.
    /// </summary>
    [TestFixture]
    public class SeatingQueriesTests
    {
        /// <summary>
        /// Unique per test, so each database file and everything beside it can be dropped in
        /// TearDown without touching other runs.
        /// </summary>
        private string folder;

        [SetUp]
        public void SetUp()
        {
            folder = Path.Combine(Path.GetTempPath(), "rbd-seat-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        [TearDown]
        public void TearDown()
        {
            // Pooled connections can keep the database file open after a test; clearing the pools
            // first lets the folder holding the file be deleted.
            FbConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        [Test]
        public void APlaceTakenOnTheExamDayOrBadIsNotGivenOneTakenOnAnotherDayIs()
        {
            string clientFolder = FreshLocalDatabase.FindClientFolder();
            string database = FreshLocalDatabase.Make(folder);
            // Item1 is what ActiveRecord is initialized from and Item2 is the connection string
            // the seeding uses; both point at the new database.
            var settings = FreshLocalDatabase.LocalXmlSettings(Path.Combine(clientFolder, "local.xml"), database);

            Guid station = Guid.NewGuid(), auditorium = Guid.NewGuid(), otherStation = Guid.NewGuid();
            Guid free = Guid.NewGuid(), bad = Guid.NewGuid(), takenSameDay = Guid.NewGuid(), takenOtherDay = Guid.NewGuid();
            using (var connection = new FbConnection(settings.Item2))
            {
                connection.Open();
                // Exams 5 and 6 on one day, 7 on another.
                Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, TestTypeCode, ExamDate, SubjectCode) VALUES (5, 1, '27.05.2026', 2)");
                Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, TestTypeCode, ExamDate, SubjectCode) VALUES (6, 1, '27.05.2026', 5)");
                Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, TestTypeCode, ExamDate, SubjectCode) VALUES (7, 1, '01.06.2026', 7)");
                Guid otherAuditorium = Guid.NewGuid();
                // Only the first auditorium belongs to the queried station, and its limit is what
                // each of its places should carry back as LimitPotencial; the second auditorium,
                // at another station, holds a place the query must not return.
                AddAuditorium(connection, station, auditorium, (int)LimitPotencial.Special);
                AddAuditorium(connection, otherStation, otherAuditorium, 0);
                // The arguments after the id are (row, col, isBad, isDeleted): free is plain, bad
                // is flagged bad, the unnamed place in row 3 is deleted, and the next two are
                // seated by Seat below.
                AddPlace(connection, auditorium, free, 1, 1, 0, 0);
                AddPlace(connection, auditorium, bad, 1, 2, 1, 0);
                AddPlace(connection, auditorium, Guid.NewGuid(), 3, 1, 0, 1);
                AddPlace(connection, auditorium, takenSameDay, 2, 1, 0, 0);
                AddPlace(connection, auditorium, takenOtherDay, 2, 2, 0, 0);
                AddPlace(connection, otherAuditorium, Guid.NewGuid(), 1, 1, 0, 0);
                // takenSameDay is seated for exam 6, which falls on the same day as the queried
                // exam 5, so it counts as busy; takenOtherDay is seated for exam 7 on another day
                // and stays open for exam 5.
                Seat(connection, station, auditorium, takenSameDay, 6);
                Seat(connection, station, auditorium, takenOtherDay, 7);
            }

            // Called only after the seeding connection has closed, from the settings that point at
            // this test's database.
            ActiveRecordStarter.Initialize(settings.Item1);
            var places = new PlacesToSeatQuery(new[] { station }, new[] { 5 }).Execute();

            // The expected pair follows from the rows: the bad, deleted and same-day places drop
            // out, the other station's place lies outside the station filter, and a seat held on
            // another day does not block.
            CollectionAssert.AreEquivalent(new[] { free, takenOtherDay }, places.Select(x => x.PlaceId).ToArray());
            var place = places.Single(x => x.PlaceId == takenOtherDay);
            // Row and column come from the place and the limit from its auditorium; the
            // OrganizerOrder that AddAuditorium writes is expected back as
            // AuditoriumDirection.RightOrLeftRows.
            Assert.AreEqual(new object[] { station, auditorium, 2, 2, LimitPotencial.Special, AuditoriumDirection.RightOrLeftRows },
                new object[] { place.StationId, place.AuditoryId, place.Row, place.Col, place.LimitPotencial, place.OrganizerOrder });
        }

        [Test]
        public void ParticipantsAreCountedUnseatedAndSeatedAndThoseWithoutAdmissionLeftOutWhenAsked()
        {
            string clientFolder = FreshLocalDatabase.FindClientFolder();
            string database = FreshLocalDatabase.Make(folder);
            var settings = FreshLocalDatabase.LocalXmlSettings(Path.Combine(clientFolder, "local.xml"), database);

            // The school id only has to be shared by the participants; no school row is written
            // for it.
            Guid station = Guid.NewGuid(), school = Guid.NewGuid(), stationExam = Guid.NewGuid();
            using (var connection = new FbConnection(settings.Item2))
            {
                connection.Open();
                // Category 11 is the current year's base category (code 1), 12 one of another year (code 3).
                Exec(connection, "INSERT INTO rbdc_ParticipantCategories (CategoryID, CategoryCode, CategoryName) VALUES (11, 1, 'ОО текущего года')");
                Exec(connection, "INSERT INTO rbdc_ParticipantCategories (CategoryID, CategoryCode, CategoryName) VALUES (12, 3, 'Прошлых лет')");
                Exec(connection, "INSERT INTO rbd_Stations (StationID, AreaID, StationCode, StationName, StationAddress, GovernmentID, DeleteType, IsTOM, VideoControl, ExamForm, StationFlags, CreateDate, REGION) VALUES (@p0, @p1, 7, 'ППЭ 7', '', @p1, 0, 0, 0, 0, 0, CURRENT_TIMESTAMP, 1)", station, Guid.NewGuid());
                // Every participant is put on the station through this one station-exam row for
                // exam 5, the exam the query asks about.
                Exec(connection, "INSERT INTO rbd_StationsExams (StationsExamsID, ExamGlobalID, StationID, CreateDate, REGION) VALUES (@p0, 5, @p1, CURRENT_TIMESTAMP, 1)", stationExam, station);
                // 9А of the current year: one admitted and seated, one admitted, one without admission; 9Б of another year: one.
                AddParticipant(connection, school, "9А", 11, true, true, stationExam);
                AddParticipant(connection, school, "9А", 11, true, false, stationExam);
                AddParticipant(connection, school, "9А", 11, false, false, stationExam);
                AddParticipant(connection, school, "9Б", 12, false, false, stationExam);
            }

            ActiveRecordStarter.Initialize(settings.Item1);
            // ExcludeWithoutGiaAllowed stays unset for the first call and is switched on before
            // the second.
            var parameters = new ParametersSeating { Stations = new[] { station }, ExamGlobalIds = new[] { 5 } };
            // Each group is flattened to "class category count seated" and sorted, so the
            // comparison ignores the query's row order; the category shows as its code, so
            // category 11 reads as 1 and category 12 as 3.
            Func<string[]> groups = () => new ParticipantQuery(parameters).Execute()
                .Select(x => string.Format("{0} {1} {2} {3}", x.ClassName, x.ParticipantCategory, x.ParticipantCount, x.AlreadySeat))
                .OrderBy(x => x).ToArray();

            // In 9А two participants are not yet seated and one is, hence "2 1"; the participant
            // without admission is still counted here.
            CollectionAssert.AreEqual(new[] { "9А 1 2 1", "9Б 3 1 0" }, groups());
            parameters.ExcludeWithoutGiaAllowed = true;
            // With the flag set, 9А's participant without admission drops out, leaving one
            // unseated and one seated; 9Б's participant also lacks admission but stays, so the
            // exclusion leaves that category-3 group as it was.
            CollectionAssert.AreEqual(new[] { "9А 1 1 1", "9Б 3 1 0" }, groups());
        }

        /// <summary>
        /// Writes one participant with the given class and category, enrols them in exam 5 and puts
        /// that enrolment on the station through stationExam; admission is a GiaAllowed property
        /// with the value '1', and seating is a seat row tied to the on-station record.
        /// </summary>
        private static void AddParticipant(FbConnection connection, Guid school, string schoolClass, int category, bool admitted, bool seated, Guid stationExam)
        {
            Guid participant = Guid.NewGuid(), participantExam = Guid.NewGuid(), onStation = Guid.NewGuid();
            Exec(connection, "INSERT INTO rbd_Participants (ParticipantID, Surname, Name, DocumentNumber, Sex, Gia, GiaAccept, pClass, BirthDay, LimitPotencial, ParticipantCategoryFK, DeleteType, CitizenshipID, SchoolRegistration, CreateDate, REGION) VALUES (@p0, 'Иванов', 'Иван', '1', 1, 1, 1, @p1, CURRENT_TIMESTAMP, 0, @p2, 0, 1, @p3, CURRENT_TIMESTAMP, 1)", participant, schoolClass, category, school);
            Exec(connection, "INSERT INTO rbd_ParticipantsExams (ParticipantsExamsID, ParticipantID, ExamGlobalID, CreateDate, REGION) VALUES (@p0, @p1, 5, CURRENT_TIMESTAMP, 1)", participantExam, participant);
            Exec(connection, "INSERT INTO rbd_ParticipantsExamsOnStation (ParticipantsExamsOnStationID, ExamGlobalID, ParticipantsExamsID, StationsExamsID, CreateDate, REGION) VALUES (@p0, 5, @p1, @p2, CURRENT_TIMESTAMP, 1)", onStation, participantExam, stationExam);
            if (admitted)
                Exec(connection, "INSERT INTO rbd_ParticipantProperties (PropertyID, ParticipantID, Property, PValue, REGION) VALUES (@p0, @p1, @p2, '1', 1)", Guid.NewGuid(), participant, (int)ParticipantPropopertyType.GiaAllowed);
            if (seated)
                Exec(connection, "INSERT INTO rbd_ParticipantsExamPStation (PExamPlacesOnStationID, StationExamAuditoryID, StationsExamsID, PlacesID, AuditoriumID, ParticipantsExamsOnStationID, REGION) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, 1)", Guid.NewGuid(), Guid.NewGuid(), stationExam, Guid.NewGuid(), Guid.NewGuid(), onStation);
        }

        /// <summary>
        /// Every auditorium gets the same code, name, 2×2 size and OrganizerOrder; only its station
        /// and limit vary.
        /// </summary>
        private static void AddAuditorium(FbConnection connection, Guid station, Guid auditorium, int limit)
        {
            Exec(connection, "INSERT INTO rbd_Auditoriums (AuditoriumID, StationID, AuditoriumCode, AuditoriumName, RowsCount, ColsCount, OrganizerOrder, DeleteType, LimitPotencial, ExamForm, VideoControl, CreateDate, REGION) VALUES (@p0, @p1, '0101', 'Ауд. 101', 2, 2, 5, 0, @p2, 0, 0, CURRENT_TIMESTAMP, 1)", auditorium, station, limit);
        }

        private static void AddPlace(FbConnection connection, Guid auditorium, Guid place, int row, int col, int isBad, int isDeleted)
        {
            Exec(connection, "INSERT INTO rbd_Places (PlacesID, AuditoriumID, \"Row\", Col, IsBad, PlaceType, REGION, IsDeleted) VALUES (@p0, @p1, @p2, @p3, @p4, 1, 1, @p5)", place, auditorium, row, col, isBad, isDeleted);
        }

        /// <summary>
        /// Each call makes its own station-exam row for the given exam, then a seat row for the
        /// place in that auditorium; the seat row's own id and its on-station id are fresh values
        /// with no rows behind them.
        /// </summary>
        private static void Seat(FbConnection connection, Guid station, Guid auditorium, Guid place, int exam)
        {
            Guid stationExam = Guid.NewGuid();
            Exec(connection, "INSERT INTO rbd_StationsExams (StationsExamsID, ExamGlobalID, StationID, CreateDate, REGION) VALUES (@p0, @p1, @p2, CURRENT_TIMESTAMP, 1)", stationExam, exam, station);
            Exec(connection, "INSERT INTO rbd_ParticipantsExamPStation (PExamPlacesOnStationID, StationExamAuditoryID, StationsExamsID, PlacesID, AuditoriumID, ParticipantsExamsOnStationID, REGION) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, 1)", Guid.NewGuid(), Guid.NewGuid(), stationExam, place, auditorium, Guid.NewGuid());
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
