/*
 * Builds a fresh local database, inserts two MSUs, one school and five workers whose surname is a
 * single space, then sets ActiveRecord up and checks which workers
 * SWorkerControlReport(1).GetItems returns for each MSU and school filter. Rows go in through a
 * plain FbConnection with positional @p parameters (Exec), and that connection is disposed before
 * ActiveRecord starts. Each test gets its own temp folder, created in SetUp and deleted in
 * TearDown.
 */
using System;
using System.IO;
using System.Linq;
using Castle.ActiveRecord;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.Domain;
using RBD.Client.Reporting;

namespace RBD.Tests.Client.Reporting
{
    /// <summary>
    /// The PF-06 control report of PPE workers (SWorkerControlReport) on a fresh local database (make-localdb.sh,
    /// through the Firebird server), read through ActiveRecord set up from local.xml.
    /// </summary>
    [TestFixture]
    public class SWorkerControlReportTests
    {
        /// <summary>
        /// Per-test temp folder that holds the database file; the Guid in its name keeps runs
        /// apart.
        /// </summary>
        private string folder;

        [SetUp]
        public void SetUp()
        {
            folder = Path.Combine(Path.GetTempPath(), "rbd-pf06-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        [TearDown]
        public void TearDown()
        {
            // Pools are cleared first so no pooled connection is left on the database file when
            // its folder is deleted recursively.
            FbConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        [Test]
        public void WorkersWithErrorsAreListedByMsuAndSchoolLeavingOutDeletedAndOtherRegions()
        {
            string clientFolder = FreshLocalDatabase.FindClientFolder();
            string database = FreshLocalDatabase.Make(folder);
            var settings = FreshLocalDatabase.LocalXmlSettings(Path.Combine(clientFolder, "local.xml"), database);
            // The two MSUs get codes 5 and 6 below; the school belongs to government only.
            Guid government = Guid.NewGuid(), otherGovernment = Guid.NewGuid(), school = Guid.NewGuid();
            using (var connection = new FbConnection(settings.Item2))
            {
                connection.Open();
                AddGovernment(connection, government, 5);
                AddGovernment(connection, otherGovernment, 6);
                Exec(connection, "INSERT INTO rbd_Schools (SchoolID, REGION, GovernmentID, SchoolCode, DeleteType, AreaFK, SchoolKindFK, SchoolPropertyFk, TownTypeFK, SchoolName, ShortName, People11, People9, isVirtualSchool, IsTOM, SchoolFlags, CreateDate) VALUES (@p0, 1, @p1, 101, 0, @p2, 1, 1, 1, 'Школа 101', 'Ш101', 0, 0, 0, 0, 0, CURRENT_TIMESTAMP)", school, government, Guid.NewGuid());
                // Each worker lacks a surname: one of the MSU's school, one of the MSU without a school, one of
                // another MSU, a deleted one and one of another region.
                AddWorker(connection, 1, government, school, 0, 1);
                AddWorker(connection, 2, government, null, 0, 1);
                AddWorker(connection, 3, otherGovernment, null, 0, 1);
                AddWorker(connection, 4, government, school, 1, 1);
                AddWorker(connection, 5, government, school, 0, 2);
            }

            ActiveRecordStarter.Initialize(settings.Item1, typeof(RbdStationWorkers).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(ActiveRecordBase)) && t.IsDefined(typeof(ActiveRecordAttribute), false))
                .ToArray());
            // A report writes nothing: every call reads the same workers.
            Func<Guid?, Guid?, string[]> codes = (msu, oo) => new SWorkerControlReport(1).GetItems(msu, oo)
                .Select(x => string.Format("{0} {1} {2}", x.SWorkerCode, x.GovernmentCode, x.SchoolCode)).ToArray();

            // Unfiltered, worker 4 (DeleteType 1) and worker 5 (REGION 2) drop out, leaving three.
            // A worker without a school shows an empty school code, hence the trailing space in "2
            // 5 ". The rows are sorted because the report's order is not asserted.
            CollectionAssert.AreEqual(new[] { "1 5 101", "2 5 ", "3 6 " }, codes(null, null).OrderBy(x => x).ToArray());
            CollectionAssert.AreEqual(new[] { "1 5 101", "2 5 " }, codes(government, null).OrderBy(x => x).ToArray());
            // Both filters together leave a single row, so no sort is needed; worker 2 has the MSU
            // but no school and is dropped.
            CollectionAssert.AreEqual(new[] { "1 5 101" }, codes(government, school));
            // The school filter alone also yields only worker 1, and its error text must carry the
            // blank-surname message.
            StringAssert.Contains("фамилия не заполнена", new SWorkerControlReport(1).GetItems(null, school).Single().SWorkerErrors);
        }

        private static void AddGovernment(FbConnection connection, Guid government, int code)
        {
            Exec(connection, "INSERT INTO rbd_Governments (GovernmentID, RegionID, REGION, GovernmentCode, GovernmentName, LawAddress, ChargeFIO, Phones, Mails, ChargePosition, GType, SpecialistFIO, DeleteType, CreateDate) VALUES (@p0, @p1, 1, @p2, @p3, '', '', '', '', '', 1, '', 0, CURRENT_TIMESTAMP)", government, Guid.NewGuid(), code, "МСУ " + code);
        }

        /// <summary>
        /// deleteType and region pick the rows the report should skip; a null school is written as
        /// DBNull.Value so the column gets SQL NULL.
        /// </summary>
        private static void AddWorker(FbConnection connection, int code, Guid government, Guid? school, int deleteType, int region)
        {
            Exec(connection, "INSERT INTO rbd_StationWorkers (StationWorkerID, StationWorkerCode, Surname, Name, DocumentNumber, BirthYear, SWorkerCategory, GovernmentID, SchoolID, DeleteType, CreateDate, REGION) VALUES (@p0, @p1, ' ', 'Петр', '123456', 1980, 1, @p2, @p3, @p4, CURRENT_TIMESTAMP, @p5)",
                Guid.NewGuid(), code, government, school.HasValue ? (object)school.Value : DBNull.Value, deleteType, region);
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
