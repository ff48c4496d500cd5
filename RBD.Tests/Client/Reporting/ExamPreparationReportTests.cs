/*
 * Creates a fresh Firebird database and fills it through raw commands with exams, stations,
 * auditoriums, participants, seats and workers. It then runs ExamPreparationReport.Query through a
 * bare NHibernate session, binding wave and region. The data mixes rows that should count with
 * rows the query has to leave out: another stage's exam, a deleted station, deleted participants
 * and workers, and another region's participant. Each result row is flattened to
 * "GroupId.OrderField value" so the whole report is compared as one ordered list. Each helper
 * inserts one row and returns the new id wherever later rows refer to it.
 */
using System;
using System.IO;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using NHibernate.Transform;
using NUnit.Framework;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Reporting;

namespace RBD.Tests.Client.Reporting
{
    /// <summary>
    /// The figures of the SB-05 exam preparation report (ExamPreparationReport.Query, bound as GetItems binds it)
    /// on a fresh local database (make-localdb.sh, through the Firebird server), read by NHibernate with the local
    /// version's dialect and driver.
    /// </summary>
    [TestFixture]
    public class ExamPreparationReportTests
    {
        /// <summary>
        /// Each test gets its own folder for the database file. TearDown clears the Firebird pools
        /// before deleting it, because pooled connections may still hold the file.
        /// </summary>
        private string folder;

        [SetUp]
        public void SetUp()
        {
            folder = Path.Combine(Path.GetTempPath(), "rbd-sb05-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        [TearDown]
        public void TearDown()
        {
            FbConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        [Test]
        public void TheStagesFiguresLeaveOutOtherStagesRegionsAndDeletedRows()
        {
            string database = FreshLocalDatabase.Make(folder);
            // Connects to the Firebird server on the local host at port 3050 as SYSDBA, using the
            // UTF8 charset.
            string connectionString = new FbConnectionStringBuilder
            {
                DataSource = "127.0.0.1", Port = 3050, Database = database, UserID = "SYSDBA", Password = FreshLocalDatabase.SysdbaPassword(), Charset = "UTF8"
            }.ConnectionString;

            using (var connection = new FbConnection(connectionString))
            {
                connection.Open();
                // Exams 5 and 6 of stage 1, exam 9 of stage 2.
                Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, TestTypeCode, WaveCode, ExamDate, SubjectCode) VALUES (5, 1, 1, '27.05.2026', 2)");
                Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, TestTypeCode, WaveCode, ExamDate, SubjectCode) VALUES (6, 1, 1, '01.06.2026', 5)");
                Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, TestTypeCode, WaveCode, ExamDate, SubjectCode) VALUES (9, 1, 2, '20.06.2026', 2)");
                Guid station = AddStation(connection, 0), deletedStation = AddStation(connection, 1);
                Guid onExam5 = AddStationExam(connection, station, 5), onExam6 = AddStationExam(connection, station, 6);
                // deletedOnExam5 belongs to the deleted station, and onExam9 to the other stage.
                Guid deletedOnExam5 = AddStationExam(connection, deletedStation, 5), onExam9 = AddStationExam(connection, station, 9);
                // One auditorium on both exams of the stage (15 and 10 places), one on the other stage's exam.
                Guid auditorium = AddAuditorium(connection, station);
                // The auditorium's two station-exam rows give 15 and 10 places, which the report
                // sums to 25. The 40 places on exam 9 drop out with that stage.
                Guid onAuditorium5 = AddStationExamAuditory(connection, onExam5, station, auditorium, 15);
                AddStationExamAuditory(connection, onExam6, station, auditorium, 10);
                AddStationExamAuditory(connection, onExam9, station, AddAuditorium(connection, station), 40);

                // Two exams of the stage, both on the station, one seated; one exam not distributed; one
                // distributed to a deleted station; a deleted participant; another region's; the other stage's.
                Guid first = AddParticipant(connection, 0, 1);
                // first is distributed on both stage exams but seated only on exam 5, which gives
                // the single seated figure.
                AddSeat(connection, AddOnStation(connection, AddExam(connection, first, 5), onExam5), onExam5, onAuditorium5, auditorium);
                AddOnStation(connection, AddExam(connection, first, 6), onExam6);
                // This participant is counted as a participant and for one exam, but not as
                // distributed.
                AddExam(connection, AddParticipant(connection, 0, 1), 5);
                // This exam 6 is linked to the deleted station's station exam, so it counts as
                // participant and exam but not as distributed.
                AddOnStation(connection, AddExam(connection, AddParticipant(connection, 0, 1), 6), deletedOnExam5);
                // DeleteType 1 leaves this participant out of every figure.
                AddExam(connection, AddParticipant(connection, 1, 1), 5);
                // Region 2 does not match the bound region 1, so this participant is left out.
                AddExam(connection, AddParticipant(connection, 0, 2), 5);
                // Being on the other stage keeps this participant out even though they are
                // distributed.
                AddOnStation(connection, AddExam(connection, AddParticipant(connection, 0, 1), 9), onExam9);

                // A worker on both exams of the stage, a deleted worker, a worker on the other stage only.
                Guid worker = AddWorker(connection, 0);
                // The same worker on both stage exams counts once, giving figure 3.1 a value of 1.
                AddWorkerOnExam(connection, worker, station, onExam5);
                AddWorkerOnExam(connection, worker, station, onExam6);
                // The deleted worker and the worker on exam 9 only add nothing.
                AddWorkerOnExam(connection, AddWorker(connection, 1), station, onExam5);
                AddWorkerOnExam(connection, AddWorker(connection, 0), station, onExam9);
            }

            // The configuration has no mappings, which is enough because the report is plain SQL
            // read into ExamPreparationItem by column alias.
            var configuration = new NHibernate.Cfg.Configuration();
            configuration.SetProperty("connection.provider", "NHibernate.Connection.DriverConnectionProvider");
            configuration.SetProperty("connection.driver_class", "NHibernate.Driver.FirebirdClientDriver");
            configuration.SetProperty("dialect", "NHibernate.Dialect.FirebirdDialect");
            configuration.SetProperty("connection.connection_string", connectionString);
            using (var factory = configuration.BuildSessionFactory())
            using (var session = factory.OpenSession())
            {
                var query = session.CreateSQLQuery(ExamPreparationReport.Query);
                // wave 1 picks exams 5 and 6 by WaveCode, and region 1 leaves out the region 2
                // participant.
                query.SetParameter("wave", 1);
                query.SetParameter("region", 1);
                // AliasToBean fills ExamPreparationItem's properties from the SQL's column
                // aliases, so each alias must match a property name.
                query.SetResultTransformer(Transformers.AliasToBean(typeof(ExamPreparationItem)));
                // ParamValue goes through Convert.ToInt64, so each figure reads the same whatever
                // numeric type the driver returns.
                var rows = query.List<ExamPreparationItem>()
                    .Select(r => string.Format("{0}.{1} {2}", r.GroupId, r.OrderField, Convert.ToInt64(r.ParamValue)))
                    .ToArray();

                // Participants 3 (the one on the deleted station among them), their exams 4, distributed 2 (not
                // to the deleted station), seated 1; the station, its auditorium, 25 places; the worker.
                CollectionAssert.AreEqual(new[] { "1.1 3", "1.2 4", "1.3 2", "1.4 1", "2.1 1", "2.2 1", "2.3 25", "3.1 1" }, rows);
            }
        }

        private static Guid AddStation(FbConnection connection, int deleteType)
        {
            Guid station = Guid.NewGuid();
            // One new id goes into both AreaID and GovernmentID, since @p1 is used twice.
            Exec(connection, "INSERT INTO rbd_Stations (StationID, AreaID, StationCode, StationName, StationAddress, GovernmentID, DeleteType, IsTOM, VideoControl, ExamForm, StationFlags, CreateDate, REGION) VALUES (@p0, @p1, 7, 'ППЭ 7', '', @p1, @p2, 0, 0, 0, 0, CURRENT_TIMESTAMP, 1)", station, Guid.NewGuid(), deleteType);
            return station;
        }

        private static Guid AddStationExam(FbConnection connection, Guid station, int exam)
        {
            Guid stationExam = Guid.NewGuid();
            // No PlacesCount is set here. The 25 places in the report equal the sum of the
            // station-exam auditorium rows.
            Exec(connection, "INSERT INTO rbd_StationsExams (StationsExamsID, ExamGlobalID, StationID, CreateDate, REGION) VALUES (@p0, @p1, @p2, CURRENT_TIMESTAMP, 1)", stationExam, exam, station);
            return stationExam;
        }

        private static Guid AddAuditorium(FbConnection connection, Guid station)
        {
            Guid auditorium = Guid.NewGuid();
            Exec(connection, "INSERT INTO rbd_Auditoriums (AuditoriumID, StationID, AuditoriumCode, AuditoriumName, RowsCount, ColsCount, DeleteType, ExamForm, VideoControl, CreateDate, REGION) VALUES (@p0, @p1, '0101', 'Ауд. 101', 5, 5, 0, 0, 0, CURRENT_TIMESTAMP, 1)", auditorium, station);
            return auditorium;
        }

        private static Guid AddStationExamAuditory(FbConnection connection, Guid stationExam, Guid station, Guid auditorium, int places)
        {
            Guid id = Guid.NewGuid();
            // StationID repeats the station of the given station exam, and callers pass a matching
            // pair.
            Exec(connection, "INSERT INTO rbd_StationExamAuditory (StationExamAuditoryID, StationsExamsID, StationID, AuditoriumID, PlacesCount, CreateDate, REGION) VALUES (@p0, @p1, @p2, @p3, @p4, CURRENT_TIMESTAMP, 1)", id, stationExam, station, auditorium, places);
            return id;
        }

        private static Guid AddParticipant(FbConnection connection, int deleteType, int region)
        {
            Guid participant = Guid.NewGuid();
            // Only deleteType and region vary between participants. SchoolRegistration gets a new
            // id for each participant.
            Exec(connection, "INSERT INTO rbd_Participants (ParticipantID, Surname, Name, DocumentNumber, Sex, Gia, GiaAccept, pClass, BirthDay, LimitPotencial, ParticipantCategoryFK, DeleteType, CitizenshipID, SchoolRegistration, CreateDate, REGION) VALUES (@p0, 'Иванов', 'Иван', '1', 1, 1, 1, '11А', CURRENT_TIMESTAMP, 0, 1, @p1, 1, @p2, CURRENT_TIMESTAMP, @p3)", participant, deleteType, Guid.NewGuid(), region);
            return participant;
        }

        private static Guid AddExam(FbConnection connection, Guid participant, int exam)
        {
            Guid participantExam = Guid.NewGuid();
            Exec(connection, "INSERT INTO rbd_ParticipantsExams (ParticipantsExamsID, ParticipantID, ExamGlobalID, CreateDate, REGION) VALUES (@p0, @p1, @p2, CURRENT_TIMESTAMP, 1)", participantExam, participant, exam);
            return participantExam;
        }

        private static Guid AddOnStation(FbConnection connection, Guid participantExam, Guid stationExam)
        {
            Guid onStation = Guid.NewGuid();
            Exec(connection, "INSERT INTO rbd_ParticipantsExamsOnStation (ParticipantsExamsOnStationID, ParticipantsExamsID, StationsExamsID, CreateDate, REGION) VALUES (@p0, @p1, @p2, CURRENT_TIMESTAMP, 1)", onStation, participantExam, stationExam);
            return onStation;
        }

        private static void AddSeat(FbConnection connection, Guid onStation, Guid stationExam, Guid stationExamAuditory, Guid auditorium)
        {
            // PlacesID is a new id with no place row inserted for it. The seat ties the on-station
            // row to the station-exam auditorium row of the same station exam.
            Exec(connection, "INSERT INTO rbd_ParticipantsExamPStation (PExamPlacesOnStationID, StationExamAuditoryID, StationsExamsID, PlacesID, AuditoriumID, ParticipantsExamsOnStationID, REGION) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, 1)", Guid.NewGuid(), stationExamAuditory, stationExam, Guid.NewGuid(), auditorium, onStation);
        }

        private static Guid AddWorker(FbConnection connection, int deleteType)
        {
            Guid worker = Guid.NewGuid();
            Exec(connection, "INSERT INTO rbd_StationWorkers (StationWorkerID, Surname, Name, DocumentNumber, BirthYear, SWorkerCategory, DeleteType, CreateDate, REGION) VALUES (@p0, 'Петров', 'Петр', '2', 1980, 1, @p1, CURRENT_TIMESTAMP, 1)", worker, deleteType);
            return worker;
        }

        private static void AddWorkerOnExam(FbConnection connection, Guid worker, Guid station, Guid stationExam)
        {
            // StationWorkerOnStationID is new on each call and SWorkerPositionID is fixed at 1, so
            // one worker can be placed on several station exams.
            Exec(connection, "INSERT INTO rbd_StationWorkerOnExam (StationWorkerOnExamID, StationWorkerOnStationID, StationWorkerID, SWorkerPositionID, StationID, StationsExamsID, CreateDate, REGION) VALUES (@p0, @p1, @p2, 1, @p3, @p4, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), Guid.NewGuid(), worker, station, stationExam);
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
