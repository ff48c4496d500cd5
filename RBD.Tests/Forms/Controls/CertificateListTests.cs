/*
 * Builds a fresh local Firebird database in a temporary folder and fills certificate rows with raw
 * SQL through FbConnection. It then starts ActiveRecord on the same database and checks
 * CertificateListQuery. SetUp creates the folder. TearDown clears the Firebird connection pools
 * before deleting the folder, so pooled connections are closed first. The list form returns every
 * certificate whether issued or not, and the single-row form returns one certificate with its
 * issue data joined in.
 */
using System;
using System.IO;
using System.Linq;
using Castle.ActiveRecord;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.Domain.Certificates;

namespace RBD.Tests.Forms.Controls
{
    /// <summary>
    /// The certificates card's list (CertificateListQuery, as CertificateCardPresenter loads it and re-reads one row
    /// after a change) on a fresh local database (make-localdb.sh, through the Firebird server).
    /// </summary>
    [TestFixture]
    public class CertificateListTests
    {
        /// <summary>
        /// Temporary folder for the database, with a new unique name for each test.
        /// </summary>
        private string folder;

        [SetUp]
        public void SetUp()
        {
            folder = Path.Combine(Path.GetTempPath(), "rbd-certs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        [TearDown]
        public void TearDown()
        {
            FbConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        [Test]
        public void EveryTokenIsListedWithItsIssueAndOneIsReadBackByItsCertificate()
        {
            string clientFolder = FreshLocalDatabase.FindClientFolder();
            string database = FreshLocalDatabase.Make(folder);
            // Item1 is the ActiveRecord configuration and Item2 the connection string for raw SQL;
            // both point at the new database.
            var settings = FreshLocalDatabase.LocalXmlSettings(Path.Combine(clientFolder, "local.xml"), database);

            Guid issuedToWorker = Guid.NewGuid(), notIssued = Guid.NewGuid(), worker = Guid.NewGuid();
            using (var connection = new FbConnection(settings.Item2))
            {
                connection.Open();
                // The status has id 7 and code 3; the row check below expects the code, not the
                // id.
                Exec(connection, "INSERT INTO rbdc_CertificateStatuses (CertificateStatusID, CertificateStatusCode, CertificateStatusName) VALUES (7, 3, 'Прикреплен')");
                Exec(connection, "INSERT INTO rbd_StationWorkers (StationWorkerID, Surname, Name, SecondName, DocumentNumber, BirthYear, SWorkerCategory, DeleteType, CreateDate, REGION) VALUES (@p0, 'Петров', 'Петр', 'Петрович', '1', 1980, 0, 0, CURRENT_TIMESTAMP, 1)", worker);
                // The certificates are inserted in reverse token order, so the order the test
                // expects, with the not-issued TOKEN-1 first, does not simply follow insertion
                // order.
                AddCertificate(connection, issuedToWorker, "TOKEN-2", "REG-2");
                AddCertificate(connection, notIssued, "TOKEN-1", "REG-1");
                // The issue row's own id is discarded. The single-row query below is keyed by the
                // certificate id passed as CertificateIssuedId.
                Exec(connection, "INSERT INTO rbd_CertificatesIssued (CertificateIssuedID, CreateDate, CertificateID, StationWorkerID, CertificateStatusID, StatusDate, Description, REGION) VALUES (@p0, CURRENT_TIMESTAMP, @p1, @p2, 7, CURRENT_TIMESTAMP, 'выдан', 1)",
                    Guid.NewGuid(), issuedToWorker, worker);
            }
            // ActiveRecord starts only after the raw inserts and after the connection has been
            // disposed. It registers each concrete ActiveRecordBase subclass marked with
            // ActiveRecordAttribute in the domain assembly.
            ActiveRecordStarter.Initialize(settings.Item1, typeof(TornetorCertificate).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(ActiveRecordBase)) && t.IsDefined(typeof(ActiveRecordAttribute), false))
                .ToArray());

            var list = new CertificateListQuery().Execute();
            CollectionAssert.AreEqual(new[] { notIssued, issuedToWorker }, list.Select(x => x.Id).ToArray());
            // A certificate with no issue row has null status and worker, and an empty worker name
            // rather than null.
            Assert.AreEqual(new object[] { "TOKEN-1", "REG-1", null, null, "" },
                new object[] { list[0].TokenSerial, list[0].SubjectName, list[0].CertificateStatusId, list[0].StationWorkerId, list[0].WorkerFio });

            var row = new CertificateListQuery { CertificateIssuedId = issuedToWorker }.ExecuteScalar();
            // The row carries status code 3 with its name, and the worker's id with a full name
            // built from surname, name and second name. It also carries the issue's description.
            Assert.AreEqual(new object[] { issuedToWorker, "TOKEN-2", "REG-2", 3, "Прикреплен", worker, "Петров Петр Петрович", "выдан" },
                new object[] { row.Id, row.TokenSerial, row.SubjectName, row.CertificateStatusId, row.CertificateStatusName, row.StationWorkerId, row.WorkerFio, row.Description });
        }

        private static void AddCertificate(FbConnection connection, Guid certificate, string token, string regNumber)
        {
            // Raw data that is no certificate: the list names the token by its registration number.
            Exec(connection, "INSERT INTO rbd_Certificates (CertificateID, CreateDate, RawData, TokenSN, RegNumber, REGION) VALUES (@p0, CURRENT_TIMESTAMP, @p1, @p2, @p3, 1)",
                certificate, new byte[] { 1, 2, 3 }, token, regNumber);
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
