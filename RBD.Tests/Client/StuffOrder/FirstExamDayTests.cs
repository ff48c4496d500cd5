/*
 * Builds a fresh local Firebird database in a per-test temporary folder, inserts a subject, two
 * stages and six exams by direct SQL, and points ActiveRecord at that database using the client's
 * local.xml. It then asks each exam whether it is the first day of its stage and kind. TearDown
 * clears the exam cache and the connection pools before deleting the folder. A second test checks
 * that the algorithm factory returns the OGE formulas for a ninth-grade order.
 */
using System;
using System.IO;
using System.Linq;
using Castle.ActiveRecord;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.BL;
using RBD.Client.Domain;
using RBD.Client.Forms.StuffOrder.Detail.RegionZakazAlgorithms;

namespace RBD.Tests.Client.StuffOrder
{
    /// <summary>
    /// Which exams the region order's reserve counts as the first day of their stage and kind
    /// (IsFirstDayInWaveAndExamType, as RegionZakazAlgorithmEge/Oge ask it), over the exams of a fresh local
    /// database (make-localdb.sh, through the Firebird server) read through ActiveRecord and the exam cache.
    /// </summary>
    [TestFixture]
    public class FirstExamDayTests
    {
        /// <summary>
        /// This temporary folder holds the test's database file; it is created anew for every test.
        /// </summary>
        private string folder;

        [SetUp]
        public void SetUp()
        {
            folder = Path.Combine(Path.GetTempPath(), "rbd-firstday-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        [TearDown]
        public void TearDown()
        {
            // The cache is cleared so later tests do not see exams from this database. The pools
            // are cleared so no pooled connection still has the database open when the folder is
            // removed.
            WinsdorContainer.GetContainer.Resolve<CacheDictionary>().Clear();
            FbConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        [Test]
        public void TheFirstDayIsCountedWithinTheStageAndTheMainOrReserveKind()
        {
            // The client's folder provides the local.xml that the settings are derived from.
            string clientFolder = FreshLocalDatabase.FindClientFolder();
            string database = FreshLocalDatabase.Make(folder);
            // Item1 is the configuration ActiveRecord is initialized with; Item2 is the connection
            // string for direct SQL.
            var settings = FreshLocalDatabase.LocalXmlSettings(Path.Combine(clientFolder, "local.xml"), database);
            using (var connection = new FbConnection(settings.Item2))
            {
                connection.Open();
                // Stage 1: main days 27.05 (5) and 01.06 (6), reserve days 20.06 (7) and 22.06 (8), one exam
                // without a date (10); stage 2: a main exam on an earlier day (9).
                // The exams' subject and stages, which the exam mapping joins.
                Exec(connection, "INSERT INTO dat_Subjects (SubjectCode, SubjectName) VALUES (2, 'Математика')");
                // Stage codes 1 and 2, matching the WaveCode values passed to AddExam.
                Exec(connection, "INSERT INTO dat_Waves (WaveGlobalID, WaveCode, WaveName) VALUES (1, 1, 'Основной')");
                Exec(connection, "INSERT INTO dat_Waves (WaveGlobalID, WaveCode, WaveName) VALUES (2, 2, 'Досрочный')");
                // The arguments are the exam id, stage code, kind (0 main, 1 reserve) and date.
                AddExam(connection, 5, 1, 0, "2026.05.27");
                AddExam(connection, 6, 1, 0, "2026.06.01");
                AddExam(connection, 7, 1, 1, "2026.06.20");
                AddExam(connection, 8, 1, 1, "2026.06.22");
                AddExam(connection, 10, 1, 0, "");
                AddExam(connection, 9, 2, 0, "2026.05.10");
            }

            // Every concrete ActiveRecordBase subclass marked [ActiveRecord] in the domain
            // assembly is registered.
            ActiveRecordStarter.Initialize(settings.Item1, typeof(DatExams).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(ActiveRecordBase)) && t.IsDefined(typeof(ActiveRecordAttribute), false))
                .ToArray());
            // The cache is cleared after Initialize, so exam lookups read this database.
            WinsdorContainer.GetContainer.Resolve<CacheDictionary>().Clear();

            // Exam 5 holds the earliest main day of stage 1.
            Assert.IsTrue(DatExams.Find(5).IsFirstDayInWaveAndExamType());
            Assert.IsFalse(DatExams.Find(6).IsFirstDayInWaveAndExamType());
            // Exam 7 is later than both main days yet counts as first, because reserve exams are
            // ranked apart from main ones.
            Assert.IsTrue(DatExams.Find(7).IsFirstDayInWaveAndExamType());
            Assert.IsFalse(DatExams.Find(8).IsFirstDayInWaveAndExamType());
            // The exam with no date is never a first day.
            Assert.IsFalse(DatExams.Find(10).IsFirstDayInWaveAndExamType());
            // Exam 9 is earlier than every stage 1 exam, but it belongs to stage 2, where it is
            // the only exam.
            Assert.IsTrue(DatExams.Find(9).IsFirstDayInWaveAndExamType());
        }

        [Test]
        public void ANinthGradeOrderTakesTheOgeFormulas()
        {
            // The argument true selects the ninth-grade algorithm, checked by the name of the
            // returned type.
            Assert.AreEqual("RegionZakazAlgorithmOge", RegionZakazAlghoritmFactory.GetAlghoritm(true).GetType().Name);
        }

        /// <summary>
        /// Runs SQL that takes no parameters.
        /// </summary>
        private static void Exec(FbConnection connection, string sql)
        {
            using (var command = new FbCommand(sql, connection))
                command.ExecuteNonQuery();
        }

        /// <summary>
        /// Each exam gets test type 1 and subject 2, the subject inserted above.
        /// </summary>
        private static void AddExam(FbConnection connection, int exam, int wave, int examType, string date)
        {
            using (var command = new FbCommand("INSERT INTO dat_Exams (ExamGlobalID, TestTypeCode, WaveCode, ExamType, ExamDate, SubjectCode) VALUES (@p0, 1, @p1, @p2, @p3, 2)", connection))
            {
                command.Parameters.AddWithValue("@p0", exam);
                command.Parameters.AddWithValue("@p1", wave);
                command.Parameters.AddWithValue("@p2", examType);
                command.Parameters.AddWithValue("@p3", date);
                command.ExecuteNonQuery();
            }
        }
    }
}
