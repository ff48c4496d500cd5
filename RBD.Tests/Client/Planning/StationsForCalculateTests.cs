/*
 * Checks two stages of the PPE appointment calculation. The first test writes stations, rooms,
 * places, station-exam rows and participant links into a fresh Firebird database with
 * parameterized SQL through Exec and its helpers. It closes that connection, initializes
 * ActiveRecord on the same settings and runs StationsForCalculate under several filters, asserting
 * one row per station and exam. The second test needs no database: it feeds ExamCalculationFactory
 * two exams on one station and reads back the shortfall per total type. SetUp and TearDown give
 * each test its own temporary folder and remove it.
 */
using System;
using System.IO;
using System.Linq;
using Castle.ActiveRecord;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.Domain.Stations;
using RBD.Client.Forms.Controls.Planning.MVP.PPEAppointmentCalculation;
using RBD.Client.Forms.Controls.Planning.MVP.PPEAppointmentCalculation.Steps;
using RBD.Common.Enums;

namespace RBD.Tests.Client.Planning
{
    /// <summary>
    /// The PPE capacities the appointment calculation starts from (StationsForCalculate, its text in
    /// StationPlanningResource), on a fresh local database (make-localdb.sh, through the Firebird server).
    /// </summary>
    [TestFixture]
    public class StationsForCalculateTests
    {
        /// <summary>
        /// ExamForm values as ints, so a room can combine forms with a bitwise OR (Fbs | Written)
        /// and the value goes straight into an SQL parameter.
        /// </summary>
        private const int Written = (int)ExamForm.Written, Sppe = (int)ExamForm.Sppe, Fbs = (int)ExamForm.Fbs;
        private string folder;

        [SetUp]
        public void SetUp()
        {
            // A GUID in the "N" format (32 hex digits, no dashes) makes the folder unique, so no
            // two runs share a database file.
            folder = Path.Combine(Path.GetTempPath(), "rbd-calc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        [TearDown]
        public void TearDown()
        {
            // Pooled connections stay open after their using blocks end; clearing the pools closes
            // them before the recursive delete removes the folder holding the database.
            FbConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        [Test]
        public void EachStationOfTheExamsGivesItsRoomsPlacesByKindItsReservedPlacesAndItsParticipants()
        {
            string clientFolder = FreshLocalDatabase.FindClientFolder();
            string database = FreshLocalDatabase.Make(folder);
            // Item1 is what ActiveRecord is initialized with and Item2 the connection string the
            // raw inserts use; both point at the database just made.
            var settings = FreshLocalDatabase.LocalXmlSettings(Path.Combine(clientFolder, "local.xml"), database);

            // station and deleted share one government and area, so the filtered query below
            // matches both and only the deletion mark tells them apart; empty gets a government
            // and area of its own.
            Guid government = Guid.NewGuid(), area = Guid.NewGuid(), station = Guid.NewGuid(), empty = Guid.NewGuid(), deleted = Guid.NewGuid();
            Guid stationExam = Guid.NewGuid();
            using (var connection = new FbConnection(settings.Item2))
            {
                connection.Open();
                AddStation(connection, station, government, area, 0);
                AddStation(connection, empty, Guid.NewGuid(), Guid.NewGuid(), 0);
                AddStation(connection, deleted, government, area, 1);
                // An ordinary room: 3 good places (one of them a computer workplace) and a bad one; an SPPE room for
                // limited ability with 2 places; an FBS lab with 5; a deleted room with 1.
                AddRoom(connection, station, Written, 0, 0, 0, new[] { 1, 3, 3 }, 1);
                AddRoom(connection, station, Sppe, 1, 0, 0, new[] { 3, 3 }, 0);
                AddRoom(connection, station, Fbs | Written, 0, 1, 0, new[] { 3, 3, 3, 3, 3 }, 0);
                AddRoom(connection, station, Written, 0, 0, 1, new[] { 3 }, 0);
                // A room with no places: the empty station's row still comes back, with Volume 0.
                AddRoom(connection, empty, Written, 0, 0, 0, new int[0], 0);
                // Exam 100 on station gets PlacesCount 2 and the participants below; exam 200 gets
                // a null count; exam 300 is outside every query's ExamGlobalIds, so its row never
                // appears.
                AddStationExam(connection, stationExam, station, 100, 2);
                AddStationExam(connection, Guid.NewGuid(), station, 200, null);
                AddStationExam(connection, Guid.NewGuid(), station, 300, 9);
                AddStationExam(connection, Guid.NewGuid(), empty, 100, null);
                AddStationExam(connection, Guid.NewGuid(), deleted, 100, null);
                // Three participant links, all to the exam-100 row of station: that row expects
                // ParticipantCount 3 and the exam-200 row 0.
                for (var i = 0; i < 3; i++)
                    Exec(connection, "INSERT INTO rbd_ParticipantsExamsOnStation (ParticipantsExamsOnStationID, ParticipantsExamsID, StationsExamsID, CreateDate, REGION) VALUES (@p0, @p1, @p2, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), Guid.NewGuid(), stationExam);
            }

            ActiveRecordStarter.Initialize(settings.Item1);

            // Rows are sorted rather than taken in Execute's order: station first, then by exam,
            // giving (station, 100), (station, 200), (empty, 100); deleted's exam-100 row is
            // absent.
            var all = new StationsForCalculate { ExamGlobalIds = new[] { 100, 200 }, GovernmentIds = new Guid[0], AreaIds = new Guid[0] }.Execute()
                .OrderBy(x => x.StationID == station ? 0 : 1).ThenBy(x => x.ExamGlobalID).ToArray();
            CollectionAssert.AreEqual(new[] { station, station, empty }, all.Select(x => x.StationID).ToArray());
            CollectionAssert.AreEqual(new[] { 100, 200, 100 }, all.Select(x => x.ExamGlobalID).ToArray());
            var first = all[0];
            // The expected figures match the ordinary room: three good places (the bad one left
            // out), two of type 3 and one of type 1; the SPPE room's two places match
            // PreparationVerbalVolume 2. The deleted room and the lab add nothing to Volume.
            Assert.AreEqual(3, first.Volume);
            Assert.AreEqual(2, first.WrittenVolume);
            Assert.AreEqual(1, first.VerbalVolume);
            Assert.AreEqual(2, first.PreparationVerbalVolume);
            // PlacesCount is the rbd_StationsExams value: 2 for exam 100, null for exam 200 below.
            Assert.AreEqual(2, first.PlacesCount);
            Assert.AreEqual(3, first.ParticipantCount);
            Assert.IsNull(all[1].PlacesCount);
            Assert.AreEqual(0, all[1].ParticipantCount);
            Assert.AreEqual(0, all[2].Volume);

            // With government and area given, deleted is still left out, so Single sees one row.
            // Limited rooms only: the ordinary room no longer counts (Volume 0), while the SPPE
            // room with LimitPotencial 1 keeps PreparationVerbalVolume 2.
            var limited = new StationsForCalculate { ExamGlobalIds = new[] { 100 }, GovernmentIds = new[] { government }, AreaIds = new[] { area }, LimitAuditoriumsOnly = true }.Execute().Single();
            Assert.AreEqual(station, limited.StationID);
            Assert.AreEqual(0, limited.Volume);
            Assert.AreEqual(2, limited.PreparationVerbalVolume);

            // An area no station has gives no rows at all.
            CollectionAssert.IsEmpty(new StationsForCalculate { ExamGlobalIds = new[] { 100 }, GovernmentIds = new Guid[0], AreaIds = new[] { Guid.NewGuid() } }.Execute());
            var labs = new StationsForCalculate { ExamGlobalIds = new[] { 100 }, GovernmentIds = new Guid[0], AreaIds = new Guid[0], OnlyStationsWithLab = true }.Execute().Single();
            Assert.AreEqual(0, labs.Volume);
        }

        /// <summary>
        /// Two exams of the day on one PPE of 100 places (a row a exam, nothing reserved), 60 participants each: the
        /// first exam takes 60 of the shared places, so the second lacks 20, in the written form and in the oral one
        /// (its preparation and written rooms; its oral rooms counted in queues of 4).
        /// </summary>
        [Test]
        public void ThePlacesTheFirstExamOfTheDayTakesAreMissingForTheSecond()
        {
            var station = Guid.NewGuid();
            // Builds the calculation for two exams of 60 participants each on one station where
            // every volume is 100, runs it with the given form and returns the values of one total
            // type, ordered by exam.
            Func<GiaForm, ExamCalculationTotalsType, int[]> shortfall = (form, type) =>
                ExamCalculationFactory.Create(
                        new[] { new ExamsParticipantCount { ExamGlobalID = 1, ParticipantCount = 60 }, new ExamsParticipantCount { ExamGlobalID = 2, ParticipantCount = 60 } },
                        new[] { 1, 2 }.Select(exam => new StationAppointmentCalculateItem { StationID = station, ExamGlobalID = exam, Volume = 100, VerbalVolume = 100, PreparationVerbalVolume = 100, WrittenVolume = 100 }).ToArray(),
                        0, 100, new[] { 1, 2 }, false, form)
                    .Execute().Where(x => x.Type == type).OrderBy(x => x.ExamId).Select(x => x.Value).ToArray();

            // Exam 1 uses 60 of the 100 places, leaving 40 for exam 2's 60: shortfalls 0, then 20.
            CollectionAssert.AreEqual(new[] { 0, 20 }, shortfall(GiaForm.Written, ExamCalculationTotalsType.Result));
            CollectionAssert.AreEqual(new[] { 0, 20 }, shortfall(GiaForm.Verbal, ExamCalculationTotalsType.ResultVerbalPrepare));
            CollectionAssert.AreEqual(new[] { 0, 20 }, shortfall(GiaForm.Verbal, ExamCalculationTotalsType.ResultWritten));
            // The same 20 missing participants in queues of 4: 20 / 4 = 5.
            CollectionAssert.AreEqual(new[] { 0, 5 }, shortfall(GiaForm.Verbal, ExamCalculationTotalsType.ResultVerbal));
        }

        /// <summary>
        /// Every station gets StationCode 1 and the same name; only the ids, government, area and
        /// deleteType differ.
        /// </summary>
        private static void AddStation(FbConnection connection, Guid station, Guid government, Guid area, int deleteType)
        {
            Exec(connection, "INSERT INTO rbd_Stations (StationID, AreaID, StationCode, StationName, StationAddress, GovernmentID, DeleteType, IsTOM, VideoControl, ExamForm, StationFlags, CreateDate, REGION) VALUES (@p0, @p1, 1, 'ППЭ', '-', @p2, @p3, 0, 0, 0, 0, CURRENT_TIMESTAMP, 1)", station, area, government, deleteType);
        }

        /// <summary>
        /// placeTypes lists the good places one by one with their PlaceType; bad adds that many
        /// type-3 places marked IsBad. RowsCount and ColsCount stay 1 whatever the number of
        /// places.
        /// </summary>
        private static void AddRoom(FbConnection connection, Guid station, int examForm, int limit, int lab, int deleteType, int[] placeTypes, int bad)
        {
            Guid room = Guid.NewGuid();
            Exec(connection, "INSERT INTO rbd_Auditoriums (AuditoriumID, StationID, AuditoriumCode, AuditoriumName, RowsCount, ColsCount, DeleteType, LimitPotencial, ExamForm, VideoControl, IsLab, CreateDate, REGION) VALUES (@p0, @p1, '1', '1', 1, 1, @p2, @p3, @p4, 0, @p5, CURRENT_TIMESTAMP, 1)", room, station, deleteType, limit, examForm, lab);
            foreach (var placeType in placeTypes)
                AddPlace(connection, room, placeType, 0);
            for (var i = 0; i < bad; i++)
                AddPlace(connection, room, 3, 1);
        }

        private static void AddPlace(FbConnection connection, Guid room, int placeType, int bad)
        {
            // Every place sits at row 1, column 1; only its room, IsBad and PlaceType vary.
            Exec(connection, "INSERT INTO rbd_Places (PlacesID, AuditoriumID, \"Row\", Col, IsBad, PlaceType, REGION) VALUES (@p0, @p1, 1, 1, @p2, @p3, 1)", Guid.NewGuid(), room, bad, placeType);
        }

        private static void AddStationExam(FbConnection connection, Guid stationExam, Guid station, int exam, int? places)
        {
            Exec(connection, "INSERT INTO rbd_StationsExams (StationsExamsID, ExamGlobalID, StationID, PlacesCount, CreateDate, REGION) VALUES (@p0, @p1, @p2, @p3, CURRENT_TIMESTAMP, 1)", stationExam, exam, station, places);
        }

        private static void Exec(FbConnection connection, string sql, params object[] values)
        {
            using (var command = new FbCommand(sql, connection))
            {
                for (var i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                command.ExecuteNonQuery();
            }
        }
    }
}
