/*
 * Seeds a fresh Firebird database with two districts, three stations (one deleted), three VALNOREN
 * staff (one deleted), two lookup rows and three certificate issues. It then checks three readers
 * against it: StationList, ValnorenWorkerList and ValnorenWorkersListQuery. Each station or staff
 * member must carry only the certificate issued to them last, and the deleted rows must be absent.
 * Seeding runs through Exec on one connection, and ActiveRecord is initialized only after that
 * connection is closed.
 */
using System;
using System.IO;
using System.Linq;
using Castle.ActiveRecord;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.Domain.Certificates;
using RBD.Client.Domain.ValnorenWorkers;
using RBD.Common.Enums;

namespace RBD.Tests.Client.Domain.Certificates
{
    /// <summary>
    /// The station and VALNOREN staff lists of the certificate card (StationList, ValnorenWorkerList) and the
    /// VALNOREN staff screen (ValnorenWorkersListQuery), their texts in SqlQueries, on a fresh local database
    /// (make-localdb.sh, through the Firebird server).
    /// </summary>
    [TestFixture]
    public class CertificateSelectorListsTests
    {
        private string folder;

        [SetUp]
        public void SetUp()
        {
            // A fresh GUID names the folder, so every run gets its own database file.
            folder = Path.Combine(Path.GetTempPath(), "rbd-certlists-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        [TearDown]
        public void TearDown()
        {
            // Connection pools are cleared before the folder is deleted, so no pooled connection
            // keeps the database file open.
            FbConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        [Test]
        public void StationsAndStaffAreListedWithTheCertificateIssuedToThemLast()
        {
            string clientFolder = FreshLocalDatabase.FindClientFolder();
            string database = FreshLocalDatabase.Make(folder);
            var settings = FreshLocalDatabase.LocalXmlSettings(Path.Combine(clientFolder, "local.xml"), database);

            Guid north = Guid.NewGuid(), south = Guid.NewGuid(), station = Guid.NewGuid(), other = Guid.NewGuid();
            Guid petrov = Guid.NewGuid(), sidorov = Guid.NewGuid();
            using (var connection = new FbConnection(settings.Item2))
            {
                connection.Open();
                AddGovernment(connection, north, 7);
                // District codes 7 and 3; the station in the north district must report 7.
                AddGovernment(connection, south, 3);
                AddStation(connection, station, north, 101, "Школа 1", 0);
                AddStation(connection, other, south, 55, "Лицей", 0);
                // A deleted station (DeleteType 1) that neither station list may return.
                AddStation(connection, Guid.NewGuid(), south, 56, "Удалён", 1);
                Exec(connection, "INSERT INTO rbdc_DocumentTypes (DocumentTypeCode, DocumentTypeName) VALUES (1, 'Паспорт')");
                // Every issue row AddCertificate writes has status 2, so this row gives the
                // "Выдан" status name the staff screen shows.
                Exec(connection, "INSERT INTO rbdc_CertificateStatuses (CertificateStatusID, CertificateStatusCode, CertificateStatusName) VALUES (2, 2, 'Выдан')");
                // Document type 1 and sex 1 must come back as "Паспорт" and Gender.Male; series
                // "11" and the fixed number "22" make "11 22".
                AddStaff(connection, petrov, "Петров", "Пётр", "Петрович", 1, "11", 1, 0);
                // Without series or sex, the passport is just "22" and Sex is null.
                AddStaff(connection, sidorov, "Сидоров", "Сидор", null, null, null, null, 0);
                // A deleted staff member; "Андреев" would sort first, so its absence from both
                // staff lists shows deleted rows are left out.
                AddStaff(connection, Guid.NewGuid(), "Андреев", "Андрей", null, null, null, null, 1);
                AddCertificate(connection, "StationID", station, "REG-OLD", "2026-01-10 10:00:00");
                // The station gets a second certificate a month later; REG-NEW, not REG-OLD, must
                // be listed.
                AddCertificate(connection, "StationID", station, "REG-NEW", "2026-02-10 10:00:00");
                // Staff certificates are tied to the holder by full name in VALNORENWorkerFIO, so
                // this text must match Petrov's surname, name and patronymic.
                AddCertificate(connection, "VALNORENWorkerFIO", "Петров Пётр Петрович", "REG-V", "2026-02-10 10:00:00");
            }

            ActiveRecordStarter.Initialize(settings.Item1);

            var stations = new StationList().Execute();
            // Лицей (code 55, district 3) must come before Школа 1 (code 101, district 7).
            CollectionAssert.AreEqual(new[] { other, station }, stations.Select(x => x.ID).ToArray());
            Assert.AreEqual(101, stations[1].StationCode);
            Assert.AreEqual("Школа 1", stations[1].StationName);
            Assert.AreEqual(7, stations[1].GovernmentCode);
            Assert.AreEqual("REG-NEW", stations[1].CertificateSubject);
            // AddCertificate stores "TOKEN-" plus the registration number as the token serial.
            Assert.AreEqual("TOKEN-REG-NEW", stations[1].TokenSerial);
            Assert.IsNull(stations[0].TokenSerial);

            var staff = new ValnorenWorkerList().Execute();
            CollectionAssert.AreEqual(new[] { petrov, sidorov }, staff.Select(x => x.ID).ToArray());
            Assert.AreEqual("Петров Пётр Петрович", staff[0].Name);
            Assert.AreEqual("11 22", staff[0].PassportSeriaNumber);
            Assert.AreEqual("REG-V", staff[0].CertificateSubject);
            Assert.AreEqual("Сидоров Сидор", staff[1].Name);
            Assert.AreEqual("22", staff[1].PassportSeriaNumber);
            Assert.IsNull(staff[1].CertificateSubject);

            // ValnorenWorkersListQuery must give the same two people in the same order, under the
            // Id property.
            var rows = new ValnorenWorkersListQuery().Execute();
            CollectionAssert.AreEqual(new[] { petrov, sidorov }, rows.Select(x => x.Id).ToArray());
            Assert.AreEqual("Петров Пётр Петрович", rows[0].FIO);
            Assert.AreEqual("Паспорт", rows[0].DocumentTypeName);
            Assert.AreEqual(Gender.Male, rows[0].Sex);
            Assert.AreEqual(1980, rows[0].BirthYear);
            Assert.AreEqual("TOKEN-REG-V", rows[0].TokenSerial);
            Assert.AreEqual("Выдан", rows[0].CertificateStatusName);
            Assert.IsNull(rows[1].Sex);
            Assert.IsNull(rows[1].CertificateSubject);
        }

        private static void AddGovernment(FbConnection connection, Guid government, int code)
        {
            Exec(connection, "INSERT INTO rbd_Governments (GovernmentID, RegionID, GovernmentCode, GovernmentName, LawAddress, ChargeFIO, Phones, Mails, ChargePosition, GType, SpecialistFIO, CreateDate, REGION) VALUES (@p0, @p0, @p1, 'МСУ', '-', '-', '-', '-', '-', 0, '-', CURRENT_TIMESTAMP, 1)", government, code);
        }

        private static void AddStation(FbConnection connection, Guid station, Guid government, int code, string name, int deleteType)
        {
            // The government GUID fills both AreaID and GovernmentID.
            Exec(connection, "INSERT INTO rbd_Stations (StationID, AreaID, StationCode, StationName, StationAddress, GovernmentID, DeleteType, IsTOM, VideoControl, ExamForm, StationFlags, CreateDate, REGION) VALUES (@p0, @p1, @p2, @p3, '-', @p1, @p4, 0, 0, 0, 0, CURRENT_TIMESTAMP, 1)", station, government, code, name, deleteType);
        }

        private static void AddStaff(FbConnection connection, Guid worker, string surname, string name, string secondName, int? documentType, string series, int? sex, int deleteType)
        {
            // DocumentNumber "22" and BirthYear 1980 are fixed for every staff row.
            Exec(connection, "INSERT INTO rbd_ValnorenWorkers (ValnorenWorkerID, Surname, Name, SecondName, DocumentTypeCode, DocumentSeries, DocumentNumber, Sex, BirthYear, DeleteType, REGION) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, '22', @p6, 1980, @p7, 1)",
                 worker, surname, name, secondName, documentType, series, sex, deleteType);
        }

        private static void AddCertificate(FbConnection connection, string holderColumn, object holder, string regNumber, string issued)
        {
            Guid certificate = Guid.NewGuid();
            Exec(connection, "INSERT INTO rbd_Certificates (CertificateID, CreateDate, RawData, TokenSN, RegNumber, REGION) VALUES (@p0, CURRENT_TIMESTAMP, x'00', @p1, @p2, 1)", certificate, "TOKEN-" + regNumber, regNumber);
            // The holder column name is spliced into the text, since a column cannot be a
            // parameter; the holder value itself stays parameter @p3.
            Exec(connection, "INSERT INTO rbd_CertificatesIssued (CertificateIssuedID, CreateDate, CertificateID, CertificateStatusID, " + holderColumn + ", REGION) VALUES (@p0, CAST(@p1 AS TIMESTAMP), @p2, 2, @p3, 1)", Guid.NewGuid(), issued, certificate, holder);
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
