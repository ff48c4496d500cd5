/*
 * Seeds a fresh Firebird database with one district, three PPE workers and two certificates issued
 * to one of them at different times, then checks the rows StationWorkerList returns. It expects
 * them sorted by name, without the deleted worker, with the district code and with the certificate
 * issued last. SetUp gives each test its own temp folder for the database file, and TearDown
 * removes it. All seeding goes through Exec on one open connection, which is closed before
 * ActiveRecord is initialized on the same database.
 */
using System;
using System.IO;
using System.Linq;
using Castle.ActiveRecord;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.Domain.Certificates;

namespace RBD.Tests.Client.Domain.Certificates
{
    /// <summary>
    /// The lists the certificate card picks a holder from (StationWorkerList for PPE workers, and the query texts
    /// of SqlQueries), on a fresh local database (make-localdb.sh, through the Firebird server).
    /// </summary>
    [TestFixture]
    public class CertificateHolderListsTests
    {
        private string folder;

        [SetUp]
        public void SetUp()
        {
            // The "N" GUID suffix keeps each run's folder, and the database made in it, apart from
            // any other run.
            folder = Path.Combine(Path.GetTempPath(), "rbd-certholders-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        [TearDown]
        public void TearDown()
        {
            // Pooled connections are cleared first, so no pooled connection still holds the
            // database file when the folder is deleted.
            FbConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        [Test]
        public void WorkersAreListedByNameWithTheirDistrictAndTheCertificateIssuedToThemLast()
        {
            string clientFolder = FreshLocalDatabase.FindClientFolder();
            string database = FreshLocalDatabase.Make(folder);
            // Item1 is what ActiveRecordStarter.Initialize takes and Item2 the connection string
            // used for seeding, both pointing at the new database.
            var settings = FreshLocalDatabase.LocalXmlSettings(Path.Combine(clientFolder, "local.xml"), database);

            Guid government = Guid.NewGuid(), ivanov = Guid.NewGuid(), adamov = Guid.NewGuid(), deleted = Guid.NewGuid();
            using (var connection = new FbConnection(settings.Item2))
            {
                connection.Open();
                // The GUID fills both GovernmentID and RegionID; its code 7 is what
                // ivan.GovernmentCode must show.
                Exec(connection, "INSERT INTO rbd_Governments (GovernmentID, RegionID, GovernmentCode, GovernmentName, LawAddress, ChargeFIO, Phones, Mails, ChargePosition, GType, SpecialistFIO, CreateDate, REGION) VALUES (@p0, @p0, 7, 'МСУ', '-', '-', '-', '-', '-', 0, '-', CURRENT_TIMESTAMP, 1)", government);
                AddWorker(connection, ivanov, 9, "Иванов", "Иван", "Иванович", "4500", government, 0);
                // Adamov has no code, series or district, so the list must give code 0, the bare
                // number "123456" and a null district code.
                AddWorker(connection, adamov, null, "Адамов", "Адам", null, null, null, 0);
                // DeleteType 1 marks Borisov deleted; he must be absent, though "Борисов" would
                // sort between the two others.
                AddWorker(connection, deleted, 3, "Борисов", "Борис", null, null, government, 1);
                AddCertificate(connection, ivanov, "REG-OLD", "TOKEN-OLD", "2026-01-10 10:00:00");
                // Both certificates go to Ivanov; only the issue date separates them, so the
                // February REG-NEW must be the one listed.
                AddCertificate(connection, ivanov, "REG-NEW", "TOKEN-NEW", "2026-02-10 10:00:00");
            }

            ActiveRecordStarter.Initialize(settings.Item1);

            var workers = new StationWorkerList().Execute();

            // Adamov comes first because "Адамов" sorts before "Иванов".
            CollectionAssert.AreEqual(new[] { adamov, ivanov }, workers.Select(x => x.ID).ToArray());
            var adam = workers[0];
            Assert.AreEqual("Адамов Адам", adam.Name);
            Assert.AreEqual(0, adam.StationWorkerCode);
            Assert.AreEqual("123456", adam.PassportSeriaNumber);
            Assert.IsNull(adam.GovernmentCode);
            Assert.IsNull(adam.TokenSerial);
            var ivan = workers[1];
            Assert.AreEqual("Иванов Иван Иванович", ivan.Name);
            Assert.AreEqual(9, ivan.StationWorkerCode);
            // The series "4500" and the fixed number "123456" are joined with one space.
            Assert.AreEqual("4500 123456", ivan.PassportSeriaNumber);
            Assert.AreEqual(7, ivan.GovernmentCode);
            Assert.AreEqual("REG-NEW", ivan.CertificateSubject);
            Assert.AreEqual("TOKEN-NEW", ivan.TokenSerial);
        }

        private static void AddWorker(FbConnection connection, Guid worker, int? code, string surname, string name, string secondName, string series, Guid? government, int deleteType)
        {
            // DocumentNumber and BirthYear are fixed; @p0 to @p7 take the arguments in the order
            // given.
            Exec(connection, "INSERT INTO rbd_StationWorkers (StationWorkerID, StationWorkerCode, Surname, Name, SecondName, DocumentSeries, DocumentNumber, BirthYear, GovernmentID, SWorkerCategory, DeleteType, CreateDate, REGION) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, '123456', 1980, @p6, 0, @p7, CURRENT_TIMESTAMP, 1)",
                 worker, code, surname, name, secondName, series, government, deleteType);
        }

        private static void AddCertificate(FbConnection connection, Guid worker, string regNumber, string token, string issued)
        {
            Guid certificate = Guid.NewGuid();
            Exec(connection, "INSERT INTO rbd_Certificates (CertificateID, CreateDate, RawData, TokenSN, RegNumber, REGION) VALUES (@p0, CURRENT_TIMESTAMP, x'00', @p1, @p2, 1)", certificate, token, regNumber);
            // The issue row's CreateDate is the issued text cast to TIMESTAMP, which is the date
            // that decides which certificate is last.
            Exec(connection, "INSERT INTO rbd_CertificatesIssued (CertificateIssuedID, CreateDate, CertificateID, StationWorkerID, REGION) VALUES (@p0, CAST(@p1 AS TIMESTAMP), @p2, @p3, 1)", Guid.NewGuid(), issued, certificate, worker);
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
