/*
 * Checks the exam picker's listing end to end. The test builds a fresh local database in a temp
 * folder, inserts subjects and exams over a direct Firebird connection, and starts ActiveRecord on
 * the domain assembly's record types. It then asks DatExams.FindNameEntityAll for wave 1 and
 * subject 2. TearDown clears the cached dictionaries and the Firebird pools before deleting the
 * folder, so no pooled connection is left on the database file.
 */
using System;
using System.IO;
using System.Linq;
using Castle.ActiveRecord;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.BL;
using RBD.Client.Domain;

namespace RBD.Tests.Client.Domain
{
    /// <summary>
    /// The exams the report dialogs' exam pickers list (DatExams.FindNameEntityAll: a projection query of id and
    /// date) from a fresh local database (make-localdb.sh, through the Firebird server) read through ActiveRecord.
    /// </summary>
    [TestFixture]
    public class ExamPickerListTests
    {
        private string folder;

        [SetUp]
        public void SetUp()
        {
            folder = Path.Combine(Path.GetTempPath(), "rbd-exampicker-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        [TearDown]
        public void TearDown()
        {
            WinsdorContainer.GetContainer.Resolve<CacheDictionary>().Clear();
            FbConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        [Test]
        public void TheExamsOfAWaveAndSubjectAreListedByIdAndDate()
        {
            string clientFolder = FreshLocalDatabase.FindClientFolder();
            string database = FreshLocalDatabase.Make(folder);
            // Item1 is the configuration ActiveRecord starts from and Item2 the connection string
            // used for the inserts, as their uses below show.
            var settings = FreshLocalDatabase.LocalXmlSettings(Path.Combine(clientFolder, "local.xml"), database);
            using (var connection = new FbConnection(settings.Item2))
            {
                connection.Open();
                foreach (string sql in new[]
                         {
                             "INSERT INTO dat_Subjects (SubjectCode, SubjectName, SchemeVersionID) VALUES (2, 'Математика', 1)",
                             "INSERT INTO dat_Subjects (SubjectCode, SubjectName, SchemeVersionID) VALUES (3, 'Физика', 1)",
                             "INSERT INTO dat_Exams (ExamGlobalID, WaveCode, ExamType, ExamDate, SubjectCode) VALUES (6, 1, 0, '2026.06.01', 2)",
                             "INSERT INTO dat_Exams (ExamGlobalID, WaveCode, ExamType, ExamDate, SubjectCode) VALUES (5, 1, 0, '2026.05.27', 2)",
                             "INSERT INTO dat_Exams (ExamGlobalID, WaveCode, ExamType, ExamDate, SubjectCode) VALUES (7, 2, 0, '2026.04.20', 2)",
                             "INSERT INTO dat_Exams (ExamGlobalID, WaveCode, ExamType, ExamDate, SubjectCode) VALUES (8, 1, 0, '2026.05.29', 3)"
                         })
                    using (var command = new FbCommand(sql, connection))
                        command.ExecuteNonQuery();
            }
            // Registers only the non-abstract subclasses of ActiveRecordBase that carry
            // ActiveRecordAttribute.
            ActiveRecordStarter.Initialize(settings.Item1, typeof(DatExams).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(ActiveRecordBase)) && t.IsDefined(typeof(ActiveRecordAttribute), false))
                .ToArray());

            var exams = DatExams.FindNameEntityAll(1, 2);

            // Of the four exams, 7 is in wave 2 and 8 is of subject 3, so 5 and 6 remain. They are
            // expected in that order, each with its date in year.month.day form as its name.
            CollectionAssert.AreEqual(new[] { "5 2026.05.27", "6 2026.06.01" }, exams.Select(e => e.ID + " " + e.Name).ToArray());
        }
    }
}
