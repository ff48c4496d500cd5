using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Framework.Config;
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
            FbConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        [Test]
        public void APlaceTakenOnTheExamDayOrBadIsNotGivenOneTakenOnAnotherDayIs()
        {
            if (!File.Exists("/usr/bin/isql-fb"))
                Assert.Ignore("Firebird (firebird3.0-server, firebird3.0-utils) is not installed");
            string clientFolder = FindClientFolder();
            string database = Path.Combine(folder, "LOCALDB.FDB");
            Run("chmod", "777 \"" + folder + "\"");
            Run("sh", "\"" + Path.Combine(clientFolder, "db", "make-localdb.sh") + "\" \"" + database + "\"");
            var settings = LocalXmlSettings(Path.Combine(clientFolder, "local.xml"), database);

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
                AddAuditorium(connection, station, auditorium, (int)LimitPotencial.Special);
                AddAuditorium(connection, otherStation, otherAuditorium, 0);
                AddPlace(connection, auditorium, free, 1, 1, 0, 0);
                AddPlace(connection, auditorium, bad, 1, 2, 1, 0);
                AddPlace(connection, auditorium, Guid.NewGuid(), 3, 1, 0, 1);
                AddPlace(connection, auditorium, takenSameDay, 2, 1, 0, 0);
                AddPlace(connection, auditorium, takenOtherDay, 2, 2, 0, 0);
                AddPlace(connection, otherAuditorium, Guid.NewGuid(), 1, 1, 0, 0);
                Seat(connection, station, auditorium, takenSameDay, 6);
                Seat(connection, station, auditorium, takenOtherDay, 7);
            }

            ActiveRecordStarter.Initialize(settings.Item1);
            var places = new PlacesToSeatQuery(new[] { station }, new[] { 5 }).Execute();

            CollectionAssert.AreEquivalent(new[] { free, takenOtherDay }, places.Select(x => x.PlaceId).ToArray());
            var place = places.Single(x => x.PlaceId == takenOtherDay);
            Assert.AreEqual(new object[] { station, auditorium, 2, 2, LimitPotencial.Special, AuditoriumDirection.RightOrLeftRows },
                new object[] { place.StationId, place.AuditoryId, place.Row, place.Col, place.LimitPotencial, place.OrganizerOrder });
        }

        [Test]
        public void ParticipantsAreCountedUnseatedAndSeatedAndThoseWithoutAdmissionLeftOutWhenAsked()
        {
            if (!File.Exists("/usr/bin/isql-fb"))
                Assert.Ignore("Firebird (firebird3.0-server, firebird3.0-utils) is not installed");
            string clientFolder = FindClientFolder();
            string database = Path.Combine(folder, "LOCALDB.FDB");
            Run("chmod", "777 \"" + folder + "\"");
            Run("sh", "\"" + Path.Combine(clientFolder, "db", "make-localdb.sh") + "\" \"" + database + "\"");
            var settings = LocalXmlSettings(Path.Combine(clientFolder, "local.xml"), database);

            Guid station = Guid.NewGuid(), school = Guid.NewGuid(), stationExam = Guid.NewGuid();
            using (var connection = new FbConnection(settings.Item2))
            {
                connection.Open();
                // Category 11 is the current year's base category (code 1), 12 one of another year (code 3).
                Exec(connection, "INSERT INTO rbdc_ParticipantCategories (CategoryID, CategoryCode, CategoryName) VALUES (11, 1, 'ОО текущего года')");
                Exec(connection, "INSERT INTO rbdc_ParticipantCategories (CategoryID, CategoryCode, CategoryName) VALUES (12, 3, 'Прошлых лет')");
                Exec(connection, "INSERT INTO rbd_Stations (StationID, AreaID, StationCode, StationName, StationAddress, GovernmentID, DeleteType, IsTOM, VideoControl, ExamForm, StationFlags, CreateDate, REGION) VALUES (@p0, @p1, 7, 'ППЭ 7', '', @p1, 0, 0, 0, 0, 0, CURRENT_TIMESTAMP, 1)", station, Guid.NewGuid());
                Exec(connection, "INSERT INTO rbd_StationsExams (StationsExamsID, ExamGlobalID, StationID, CreateDate, REGION) VALUES (@p0, 5, @p1, CURRENT_TIMESTAMP, 1)", stationExam, station);
                // 9А of the current year: one admitted and seated, one admitted, one without admission; 9Б of another year: one.
                AddParticipant(connection, school, "9А", 11, true, true, stationExam);
                AddParticipant(connection, school, "9А", 11, true, false, stationExam);
                AddParticipant(connection, school, "9А", 11, false, false, stationExam);
                AddParticipant(connection, school, "9Б", 12, false, false, stationExam);
            }

            ActiveRecordStarter.Initialize(settings.Item1);
            var parameters = new ParametersSeating { Stations = new[] { station }, ExamGlobalIds = new[] { 5 } };
            Func<string[]> groups = () => new ParticipantQuery(parameters).Execute()
                .Select(x => string.Format("{0} {1} {2} {3}", x.ClassName, x.ParticipantCategory, x.ParticipantCount, x.AlreadySeat))
                .OrderBy(x => x).ToArray();

            CollectionAssert.AreEqual(new[] { "9А 1 2 1", "9Б 3 1 0" }, groups());
            parameters.ExcludeWithoutGiaAllowed = true;
            CollectionAssert.AreEqual(new[] { "9А 1 1 1", "9Б 3 1 0" }, groups());
        }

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

        private static void AddAuditorium(FbConnection connection, Guid station, Guid auditorium, int limit)
        {
            Exec(connection, "INSERT INTO rbd_Auditoriums (AuditoriumID, StationID, AuditoriumCode, AuditoriumName, RowsCount, ColsCount, OrganizerOrder, DeleteType, LimitPotencial, ExamForm, VideoControl, CreateDate, REGION) VALUES (@p0, @p1, '0101', 'Ауд. 101', 2, 2, 5, 0, @p2, 0, 0, CURRENT_TIMESTAMP, 1)", auditorium, station, limit);
        }

        private static void AddPlace(FbConnection connection, Guid auditorium, Guid place, int row, int col, int isBad, int isDeleted)
        {
            Exec(connection, "INSERT INTO rbd_Places (PlacesID, AuditoriumID, \"Row\", Col, IsBad, PlaceType, REGION, IsDeleted) VALUES (@p0, @p1, @p2, @p3, @p4, 1, 1, @p5)", place, auditorium, row, col, isBad, isDeleted);
        }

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

        /// <summary>
        /// The settings of local.xml with its connection string sent to the server; the connection string.
        /// </summary>
        private static Tuple<InPlaceConfigurationSource, string> LocalXmlSettings(string path, string database)
        {
            var document = new XmlDocument();
            document.Load(path);
            var settings = new Dictionary<string, string>();
            foreach (XmlElement add in document.SelectNodes("/activerecord/config/add"))
                settings[add.GetAttribute("key")] = add.GetAttribute("value");
            var connection = new FbConnectionStringBuilder(settings["connection.connection_string"])
            {
                ServerType = FbServerType.Default, DataSource = "127.0.0.1", Port = 3050, Database = database, Password = SysdbaPassword()
            };
            settings["connection.connection_string"] = connection.ConnectionString;
            var source = new InPlaceConfigurationSource();
            source.Add(typeof(ActiveRecordBase), settings);
            return Tuple.Create(source, connection.ConnectionString);
        }

        private static string FindClientFolder()
        {
            for (var dir = new DirectoryInfo(TestContext.CurrentContext.TestDirectory); dir != null; dir = dir.Parent)
            {
                string client = Path.Combine(dir.FullName, "007_RBDClient");
                if (File.Exists(Path.Combine(client, "db", "make-localdb.sh")))
                    return client;
            }
            throw new FileNotFoundException("007_RBDClient/db/make-localdb.sh");
        }

        private static string SysdbaPassword()
        {
            string password = Environment.GetEnvironmentVariable("ISC_PASSWORD");
            if (!string.IsNullOrEmpty(password))
                return password;
            string line = File.ReadAllLines("/etc/firebird/3.0/SYSDBA.password").First(l => l.StartsWith("ISC_PASSWORD="));
            return line.Substring("ISC_PASSWORD=".Length).Trim('"');
        }

        private static void Run(string file, string arguments)
        {
            var start = new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.AreEqual(0, process.ExitCode, output);
            }
        }
    }
}
