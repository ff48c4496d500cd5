/*
 * Fills a fresh Firebird database with one school, one station taking exam 5, and six participants
 * in two classes. It then runs the MatrixQueryColunm SQL through a bare NHibernate session and
 * maps the result onto ParticipantAppointmentMatrixEntity. Each row is reduced to text and sorted,
 * so the check is one ordered comparison. It expects each class's count on the exam and the part
 * of that class placed on each station.
 */
using System;
using System.IO;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using NHibernate.Transform;
using NUnit.Framework;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Queryes;

namespace RBD.Tests.Client.Domain.Participants
{
    /// <summary>
    /// The schools' rows of the participants' appointment matrix (QueryRbdParticipants.MatrixQueryColunm, filled
    /// and bound as RbdParticipants.ParticipantAppointmentMatrix does) on a fresh local database (make-localdb.sh,
    /// through the Firebird server), read by NHibernate with the local version's dialect and driver.
    /// </summary>
    [TestFixture]
    public class AppointmentMatrixQueryTests
    {
        private string folder;

        [SetUp]
        public void SetUp()
        {
            // A fresh GUID names the folder, so every run gets its own database file.
            folder = Path.Combine(Path.GetTempPath(), "rbd-matrix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        [TearDown]
        public void TearDown()
        {
            // Pools are cleared first, so no pooled connection still holds the database file when
            // the folder is deleted.
            FbConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        [Test]
        public void SchoolClassRowsCountTheClassOnTheExamAndItsPartOnEachStation()
        {
            string database = FreshLocalDatabase.Make(folder);
            // The connection string targets the local Firebird server on port 3050 as SYSDBA, with
            // the UTF8 charset that the Cyrillic names and classes pass through.
            string connectionString = new FbConnectionStringBuilder
            {
                DataSource = "127.0.0.1", Port = 3050, Database = database, UserID = "SYSDBA", Password = FreshLocalDatabase.SysdbaPassword(), Charset = "UTF8"
            }.ConnectionString;

            Guid government = Guid.NewGuid(), school = Guid.NewGuid(), station = Guid.NewGuid(), stationExam = Guid.NewGuid();
            using (var connection = new FbConnection(connectionString))
            {
                connection.Open();
                // ShortName is 'Ш101', and the expected rows show "Ш101" where the SchoolName
                // property is printed.
                Exec(connection, "INSERT INTO rbd_Schools (SchoolID, REGION, GovernmentID, SchoolCode, DeleteType, AreaFK, SchoolKindFK, SchoolPropertyFk, TownTypeFK, SchoolName, ShortName, People11, People9, isVirtualSchool, IsTOM, SchoolFlags, CreateDate) VALUES (@p0, 1, @p1, 101, 0, @p2, 1, 1, 1, 'Школа 101', 'Ш101', 0, 0, 0, 0, 0, CURRENT_TIMESTAMP)", school, government, Guid.NewGuid());
                Exec(connection, "INSERT INTO rbd_Stations (StationID, AreaID, StationCode, StationName, StationAddress, GovernmentID, DeleteType, IsTOM, VideoControl, ExamForm, StationFlags, CreateDate, REGION) VALUES (@p0, @p1, 7, 'ППЭ 7', '', @p2, 0, 0, 0, 0, 0, CURRENT_TIMESTAMP, 1)", station, Guid.NewGuid(), government);
                // Links the station to exam 5 with LockOnStation 1; participants placed through
                // this row make up the station's row of the matrix.
                Exec(connection, "INSERT INTO rbd_StationsExams (StationsExamsID, ExamGlobalID, StationID, LockOnStation, CreateDate, REGION) VALUES (@p0, 5, @p1, 1, CURRENT_TIMESTAMP, 1)", stationExam, station);
                // 9А: three on exam 5, two of them on the station; one deleted participant there besides. 9Б: one, not distributed, and one on exam 6 only.
                AddParticipant(connection, school, "9А", 0, 5, stationExam);
                AddParticipant(connection, school, "9А", 0, 5, stationExam);
                // The third live 9А participant sits the exam without a station, which gives 9А a
                // second row without a station.
                AddParticipant(connection, school, "9А", 0, 5, null);
                AddParticipant(connection, school, "9А", 1, 5, stationExam);
                AddParticipant(connection, school, "9Б", 0, 5, null);
                // This 9Б participant is on exam 6 only, so the exam-5 query must not count them.
                AddParticipant(connection, school, "9Б", 0, 6, null);
            }

            // The session needs no mappings; only the dialect, driver, provider and connection
            // string are set, because the query is raw SQL.
            var configuration = new NHibernate.Cfg.Configuration();
            configuration.SetProperty("connection.provider", "NHibernate.Connection.DriverConnectionProvider");
            configuration.SetProperty("connection.driver_class", "NHibernate.Driver.FirebirdClientDriver");
            configuration.SetProperty("dialect", "NHibernate.Dialect.FirebirdDialect");
            configuration.SetProperty("connection.connection_string", connectionString);
            using (var factory = configuration.BuildSessionFactory())
            using (var session = factory.OpenSession())
            {
                // The first format slot takes the district filter with the :governments list; the
                // other two slots are left empty.
                var query = session.CreateSQLQuery(string.Format(QueryRbdParticipants.MatrixQueryColunm, " and s.GovernmentID in(:governments) ", string.Empty, string.Empty));
                query.SetParameter("examGlobalID", 5);
                query.SetParameterList("governments", new[] { government });
                // AliasToBean fills the entity's properties from the query's column aliases.
                query.SetResultTransformer(Transformers.AliasToBean(typeof(ParticipantAppointmentMatrixEntity)));
                // Each row becomes one line of text; StationId prints as "ППЭ" for the seeded
                // station, "-" for Guid.Empty and "?" otherwise, and the lines are sorted.
                var rows = query.List<ParticipantAppointmentMatrixEntity>()
                    .Select(r => string.Format("{0} {1} {2} {3} {4} {5} {6}", r.SchoolCode, r.SchoolName, r.Class, r.ParticipantCount, r.ParticipantsCountOnExams, r.ParticipantLock, r.StationId == station ? "ППЭ" : r.StationId == Guid.Empty ? "-" : "?"))
                    .OrderBy(r => r).ToArray();

                // 9А counts 3 on exam 5, since the deleted participant is left out, and shows 3 on
                // both its rows; the station row has 2 placed and 2 locked, and the row without a
                // station has 0 and 0. 9Б counts 1 and has no placed participant.
                CollectionAssert.AreEqual(new[] { "101 Ш101 9А 3 0 0 -", "101 Ш101 9А 3 2 2 ППЭ", "101 Ш101 9Б 1 0 0 -" }, rows);
            }
        }

        private static void AddParticipant(FbConnection connection, Guid school, string schoolClass, int deleteType, int exam, Guid? stationExam)
        {
            // Each participant gets one exam row; its ID is needed to tie the participant to the
            // station.
            Guid participant = Guid.NewGuid(), participantExam = Guid.NewGuid();
            Exec(connection, "INSERT INTO rbd_Participants (ParticipantID, Surname, Name, DocumentNumber, Sex, Gia, GiaAccept, pClass, BirthDay, LimitPotencial, ParticipantCategoryFK, DeleteType, CitizenshipID, SchoolRegistration, CreateDate, REGION) VALUES (@p0, 'Иванов', 'Иван', '1', 1, 1, 1, @p1, CURRENT_TIMESTAMP, 0, 1, @p2, 1, @p3, CURRENT_TIMESTAMP, 1)", participant, schoolClass, deleteType, school);
            Exec(connection, "INSERT INTO rbd_ParticipantsExams (ParticipantsExamsID, ParticipantID, ExamGlobalID, CreateDate, REGION) VALUES (@p0, @p1, @p2, CURRENT_TIMESTAMP, 1)", participantExam, participant, exam);
            // Only a participant given a station-exam row is placed on the station, for the same
            // exam.
            if (stationExam.HasValue)
                Exec(connection, "INSERT INTO rbd_ParticipantsExamsOnStation (ParticipantsExamsOnStationID, ExamGlobalID, ParticipantsExamsID, StationsExamsID, CreateDate, REGION) VALUES (@p0, @p1, @p2, @p3, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), exam, participantExam, stationExam.Value);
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
