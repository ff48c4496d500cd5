/*
 * Seeds a fresh local database with one exam, a position and five workers, and checks which
 * workers the two PPE worker pickers offer and whether a worker is locked from deletion. One
 * worker is tied to the PPE as a member, one is appointed on the PPE's exam, one is free, one is
 * deleted and one belongs to another MSU. FindEntity is expected to list the first MSU's live
 * workers with a flag for the tie to the PPE. FindEntityOnStationForApplyOnExam is expected to
 * leave out the worker already on the exam. SetUp and TearDown give each run its own folder and
 * clear the Firebird pools before deleting it.
 */
using System;
using System.IO;
using System.Linq;
using Castle.ActiveRecord;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.Domain;
using RBD.Common.Enums;

namespace RBD.Tests.Client.Dialogs
{
    /// <summary>
    /// The PPE worker pickers' lists (RbdStationWorkers.FindEntity for attaching MSU workers to a PPE,
    /// FindEntityOnStationForApplyOnExam for appointing workers on exams) and the delete lock of a worker busy on an
    /// exam, on a fresh local database (make-localdb.sh, through the Firebird server).
    /// </summary>
    [TestFixture]
    public class PPEWorkerPickerTests
    {
        /// <summary>
        /// Temporary folder holding this test's database.
        /// </summary>
        private string folder;

        [SetUp]
        public void SetUp()
        {
            folder = Path.Combine(Path.GetTempPath(), "rbd-workers-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        [TearDown]
        public void TearDown()
        {
            // Pooled connections are cleared first, so no connection is left on the database file
            // when the folder is deleted.
            FbConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        [Test]
        public void WorkersOfTheMsuAreListedWithTheirTieToThePpeAndThoseOnTheExamsLeftOutForAppointment()
        {
            string clientFolder = FreshLocalDatabase.FindClientFolder();
            string database = FreshLocalDatabase.Make(folder);
            var settings = FreshLocalDatabase.LocalXmlSettings(Path.Combine(clientFolder, "local.xml"), database);

            Guid government = Guid.NewGuid(), otherGovernment = Guid.NewGuid(), station = Guid.NewGuid(), stationExam = Guid.NewGuid();
            Guid attached = Guid.NewGuid(), onExam = Guid.NewGuid(), free = Guid.NewGuid(), deleted = Guid.NewGuid(), other = Guid.NewGuid();
            using (var connection = new FbConnection(settings.Item2))
            {
                connection.Open();
                Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, TestTypeCode, ExamDate, SubjectCode) VALUES (5, 1, '27.05.2026', 2)");
                Exec(connection, "INSERT INTO rbdc_SWorkerPositions (SWorkerPositionID, SWorkerPositionCode, SWorkerPositionName) VALUES (1, 1, 'Организатор')");
                Exec(connection, "INSERT INTO rbd_StationsExams (StationsExamsID, ExamGlobalID, StationID, CreateDate, REGION) VALUES (@p0, 5, @p1, CURRENT_TIMESTAMP, 1)", stationExam, station);
                // Codes 1 to 5 are, in order, the attached worker, the one on the exam, the free
                // one, the deleted one and the one of another MSU, and the picker results are
                // compared by these codes.
                AddWorker(connection, attached, 1, government, 0);
                AddWorker(connection, onExam, 2, government, 0);
                AddWorker(connection, free, 3, government, 0);
                AddWorker(connection, deleted, 4, government, 1);
                AddWorker(connection, other, 5, otherGovernment, 0);
                Guid tie = Guid.NewGuid();
                // Worker 1 is tied to the PPE as a member, and the appointment row below refers to
                // this same tie.
                Exec(connection, "INSERT INTO rbd_StationWorkerOnStation (StationWorkerOnStationID, StationId, StationWorkerId, WorkerType, SWorkerPositionID, CreateDate, REGION) VALUES (@p0, @p1, @p2, @p3, 1, CURRENT_TIMESTAMP, 1)", tie, station, attached, (int)WorkerType.Member);
                // Worker 2 is appointed on the PPE's exam through worker 1's tie and has no tie
                // row of its own.
                Exec(connection, "INSERT INTO rbd_StationWorkerOnExam (StationWorkerOnExamID, StationWorkerOnStationID, StationWorkerID, SWorkerPositionID, StationID, StationsExamsID, CreateDate, REGION) VALUES (@p0, @p1, @p2, 1, @p3, @p4, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), tie, onExam, station, stationExam);
            }

            // ActiveRecord is initialized only after the seeding connection has been disposed.
            ActiveRecordStarter.Initialize(settings.Item1);

            var all = RbdStationWorkers.FindEntity(new[] { government }, station, null, false);
            // Deleted worker 4 and worker 5 of the other MSU are left out, and only worker 1 is
            // flagged as tied to the PPE.
            CollectionAssert.AreEquivalent(new[] { "1 1", "2 0", "3 0" }, all.Select(x => x.Code + " " + x.IsAppointed).ToArray());
            // With the last argument true, the tied worker 1 drops out and only the untied workers
            // 2 and 3 remain.
            CollectionAssert.AreEquivalent(new[] { 2, 3 }, RbdStationWorkers.FindEntity(new[] { government }, station, null, true).Select(x => x.Code).ToArray());
            CollectionAssert.IsEmpty(RbdStationWorkers.FindEntity(new[] { government }, station, 7, false));

            // Only ExamGlobalID is set, and this unsaved object is enough to name exam 5.
            var exam = new DatExams { ExamGlobalID = 5 };
            // As MSU workers of the first MSU, workers 1 and 3 are offered, and worker 2, already
            // on exam 5, is left out along with the deleted and other-MSU workers.
            CollectionAssert.AreEquivalent(new[] { 1, 3 }, RbdStationWorkers.FindEntityOnStationForApplyOnExam(new[] { exam }, station, WorkerType.MOYO, government).Select(x => x.Code).ToArray());
            // As members with no MSU given, only worker 1, the one tied to the PPE, is offered.
            CollectionAssert.AreEquivalent(new[] { 1 }, RbdStationWorkers.FindEntityOnStationForApplyOnExam(new[] { exam }, station, WorkerType.Member, null).Select(x => x.Code).ToArray());

            // Worker 2 has an appointment row on an exam and is locked, while worker 3 has none
            // and is not locked.
            Assert.AreEqual(LockType.HaveGiaOrAppointment, RbdStationWorkers.IsStationWorkerBusyOnExam(onExam));
            Assert.AreEqual(LockType.NotLocked, RbdStationWorkers.IsStationWorkerBusyOnExam(free));
        }

        /// <summary>
        /// Only the id, code, MSU and delete state vary; the names, document number, birth year,
        /// position 1 and region are fixed.
        /// </summary>
        private static void AddWorker(FbConnection connection, Guid worker, int code, Guid government, int deleteType)
        {
            Exec(connection, "INSERT INTO rbd_StationWorkers (StationWorkerID, StationWorkerCode, Surname, Name, DocumentNumber, BirthYear, GovernmentID, WorkerPositionID, SWorkerCategory, DeleteType, CreateDate, REGION) VALUES (@p0, @p1, 'Петров', 'Пётр', '1', 1980, @p2, 1, 0, @p3, CURRENT_TIMESTAMP, 1)", worker, code, government, deleteType);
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
