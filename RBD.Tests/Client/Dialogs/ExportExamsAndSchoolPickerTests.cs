/*
 * Builds a fresh local Firebird database for each test in a temporary folder. It seeds waves,
 * subjects, exams, two MSUs with one school each, participants, and a PPE with one exam that has
 * one worker row and one auditory row. It then checks the exam list that the export dialog gets
 * for chosen MSUs or schools, and the school picker's entries. Seeding runs plain parameterized
 * commands on a raw connection, which is disposed before ActiveRecord is initialized from the
 * generated settings. Each exam row is flattened to one string, so each expected array shows the
 * counts and the chosen flag together. TearDown clears the Firebird pools before deleting the
 * folder, so no pooled connection is left on the database file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Castle.ActiveRecord;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.BL;
using RBD.Client.Domain;
using RBD.Client.Services.Export;
using RBD.Common.Enums;

namespace RBD.Tests.Client.Dialogs
{
    /// <summary>
    /// The export's exam choice (RbdSchools.GetGrouppedExportExams, as the export dialog asks it for the chosen MSU
    /// or schools) and the school picker's entries (FindAllSchoolsDictionaryEntry), on a fresh local database.
    /// </summary>
    [TestFixture]
    public class ExportExamsAndSchoolPickerTests
    {
        /// <summary>
        /// Only Id is set, and both area members return null, so the query sees each object without
        /// an area.
        /// </summary>
        private class ExportObject : IExportObjectId
        {
            public Guid Id { get; set; }
            public Guid? AreaId { get { return null; } }
            public List<Guid> AreaIds { get { return null; } }
        }

        /// <summary>
        /// Temporary folder for this test's database, created in SetUp and removed in TearDown.
        /// </summary>
        private string folder;

        [SetUp]
        public void SetUp()
        {
            folder = Path.Combine(Path.GetTempPath(), "rbd-export-exams-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        [TearDown]
        public void TearDown()
        {
            FbConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        [Test]
        public void ExamsOfTheChosenObjectsComeWithTheirCountsAndTheChosenOnesMarked()
        {
            string clientFolder = FreshLocalDatabase.FindClientFolder();
            string database = FreshLocalDatabase.Make(folder);
            // Item1 is passed to ActiveRecord initialization below, and Item2 is the connection
            // string for the raw seeding connection.
            var settings = FreshLocalDatabase.LocalXmlSettings(Path.Combine(clientFolder, "local.xml"), database);

            Guid area = Guid.NewGuid(), government = Guid.NewGuid(), otherGovernment = Guid.NewGuid();
            Guid school = Guid.NewGuid(), otherSchool = Guid.NewGuid(), station = Guid.NewGuid(), stationExam = Guid.NewGuid();
            using (var connection = new FbConnection(settings.Item2))
            {
                connection.Open();
                Exec(connection, "INSERT INTO dat_Waves (WaveGlobalID, WaveCode, WaveName) VALUES (1, 1, 'Основной')");
                Exec(connection, "INSERT INTO dat_Waves (WaveGlobalID, WaveCode, WaveName) VALUES (3, 3, 'Дополнительный')");
                Exec(connection, "INSERT INTO dat_Subjects (SubjectCode, SubjectName) VALUES (2, 'Математика')");
                Exec(connection, "INSERT INTO dat_Subjects (SubjectCode, SubjectName) VALUES (5, 'Биология')");
                // Exams 5 and 6 are subject 2 in waves 1 and 3, and exam 7 is subject 5 in wave 1.
                Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, TestTypeCode, WaveCode, ExamDate, ExamType, SubjectCode) VALUES (5, 1, 1, '27.05.2026', 0, 2)");
                Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, TestTypeCode, WaveCode, ExamDate, ExamType, SubjectCode) VALUES (6, 1, 3, '01.07.2026', 0, 2)");
                Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, TestTypeCode, WaveCode, ExamDate, ExamType, SubjectCode) VALUES (7, 1, 1, '29.05.2026', 0, 5)");
                Exec(connection, "INSERT INTO rbd_Areas (AreaID, AreaCode, AreaName, REGION) VALUES (@p0, 1, 'АТЕ', 1)", area);
                AddGovernment(connection, government, 1);
                AddGovernment(connection, otherGovernment, 2);
                AddSchool(connection, school, 11, government, area);
                AddSchool(connection, otherSchool, 21, otherGovernment, area);
                // The first MSU's school gets one live participant on exam 5, one on exams 5 and
                // 6, and one with DeleteType 1 on exam 7, which gives p2 for exam 5 and p1 for
                // exam 6. The other school gets one live participant on exam 7.
                AddParticipant(connection, school, 0, 5);
                AddParticipant(connection, school, 0, 5, 6);
                AddParticipant(connection, school, 1, 7);
                AddParticipant(connection, otherSchool, 0, 7);
                // The PPE belongs to the first MSU and holds exam 5, with one worker row and one
                // auditory row on that exam, which gives the ppe1 w1 a1 expected for exam 5 alone.
                Exec(connection, "INSERT INTO rbd_Stations (StationID, AreaID, StationCode, StationName, StationAddress, GovernmentID, DeleteType, IsTOM, VideoControl, ExamForm, StationFlags, CreateDate, REGION) VALUES (@p0, @p1, 7, 'ППЭ 7', '', @p2, 0, 0, 0, 0, 0, CURRENT_TIMESTAMP, 1)", station, area, government);
                Exec(connection, "INSERT INTO rbd_StationsExams (StationsExamsID, ExamGlobalID, StationID, CreateDate, REGION) VALUES (@p0, 5, @p1, CURRENT_TIMESTAMP, 1)", stationExam, station);
                Exec(connection, "INSERT INTO rbd_StationWorkerOnExam (StationWorkerOnExamID, StationWorkerOnStationID, StationWorkerID, SWorkerPositionID, StationID, StationsExamsID, CreateDate, REGION) VALUES (@p0, @p1, @p2, 1, @p3, @p4, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), station, stationExam);
                Exec(connection, "INSERT INTO rbd_StationExamAuditory (StationExamAuditoryID, StationsExamsID, StationID, AuditoriumID, CreateDate, REGION) VALUES (@p0, @p1, @p2, @p3, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), stationExam, station, Guid.NewGuid());
            }

            // The exams come from the dictionary cache, read once through the mapped exam, subject and wave entities.
            ActiveRecordStarter.Initialize(settings.Item1, typeof(DatExams), typeof(DatSubjects), typeof(DatWaves));
            // The cache is cleared so that the exams are read again after the initialization
            // above.
            WinsdorContainer.GetContainer.Resolve<CacheDictionary>().Clear();
            // Each exam becomes its id, wave, subject, then p for participants, ppe for stations,
            // w for workers, a for auditoriums, and finally the chosen flag.
            Func<IEnumerable<Guid>, HashSet<int>, MainTreeType, string[]> rows = (ids, selected, receiver) =>
                RbdSchools.GetGrouppedExportExams(ids.Select(x => new ExportObject { Id = x }), selected, receiver)
                    .Select(x => string.Format("{0} {1} {2} p{3} ppe{4} w{5} a{6} {7}", x.ExamGlobalID, x.WaveCodeName, x.SubjectCodeName,
                        x.ParticipantCount, x.PPECount, x.WorkerCount, x.AuditoriumCount, x.Choose))
                    .ToArray();

            // The deleted participant's exam 7 is no exam of the MSU; with nothing chosen all exams are chosen.
            CollectionAssert.AreEqual(new[] { "5 1 - Основной 2 - Математика p2 ppe1 w1 a1 True", "6 3 - Дополнительный 2 - Математика p1 ppe0 w0 a0 True" },
                rows(new[] { government }, new HashSet<int>(), MainTreeType.Moyo));
            // A chosen exam stays in the list without objects; those not chosen are unmarked.
            CollectionAssert.AreEqual(new[] { "5 1 - Основной 2 - Математика p2 ppe1 w1 a1 False", "7 1 - Основной 5 - Биология p0 ppe0 w0 a0 True", "6 3 - Дополнительный 2 - Математика p1 ppe0 w0 a0 True" },
                rows(new[] { government }, new HashSet<int> { 6, 7 }, MainTreeType.Moyo));
            // For a school the participants registered in it count.
            CollectionAssert.AreEqual(new[] { "7 1 - Основной 5 - Биология p1 ppe0 w0 a0 True" },
                rows(new[] { otherSchool }, new HashSet<int>(), MainTreeType.School));

            // For the first MSU only its school is listed, with code 11, MSU code 1, area code 1
            // and a participant count of 2 as a long. Of its three participants, the deleted one
            // is not counted.
            var schools = RbdSchools.FindAllSchoolsDictionaryEntry(new[] { government }, null, null, null);
            Assert.AreEqual(new object[] { school, 11, 1, 1, 2L }, new object[] { schools.Single().Id, schools.Single().SchoolCode, schools.Single().GovernmentCode, schools.Single().AreaCode, schools.Single().SchoolParticipantCount });
            // Filtering by the area alone gives both schools, since they share it.
            Assert.AreEqual(2, RbdSchools.FindAllSchoolsDictionaryEntry(null, new[] { area }, null, false).Length);
            CollectionAssert.IsEmpty(RbdSchools.FindAllSchoolsDictionaryEntry(null, null, school, true));
        }

        /// <summary>
        /// An MSU with the given id and code and a new region id, with its text columns left empty.
        /// </summary>
        private static void AddGovernment(FbConnection connection, Guid government, int code)
        {
            Exec(connection, "INSERT INTO rbd_Governments (GovernmentID, RegionID, GovernmentCode, GovernmentName, LawAddress, ChargeFIO, Phones, Mails, ChargePosition, GType, SpecialistFIO, CreateDate, REGION) VALUES (@p0, @p1, @p2, 'МСУ', '', '', '', '', '', 1, '', CURRENT_TIMESTAMP, 1)", government, Guid.NewGuid(), code);
        }

        /// <summary>
        /// A live school of the given MSU and area, with kind, property and town type all set to 1.
        /// </summary>
        private static void AddSchool(FbConnection connection, Guid school, int code, Guid government, Guid area)
        {
            Exec(connection, "INSERT INTO rbd_Schools (SchoolID, REGION, GovernmentID, SchoolCode, DeleteType, AreaFK, SchoolKindFK, SchoolPropertyFk, TownTypeFK, SchoolName, People11, People9, isVirtualSchool, IsTOM, SchoolFlags, CreateDate) VALUES (@p0, 1, @p1, @p2, 0, @p3, 1, 1, 1, 'ОО', 0, 0, 0, 0, 0, CURRENT_TIMESTAMP)", school, government, code, area);
        }

        /// <summary>
        /// Adds one participant registered in the school with the given delete state, then one exam
        /// row for each exam id passed.
        /// </summary>
        private static void AddParticipant(FbConnection connection, Guid school, int deleteType, params int[] exams)
        {
            Guid participant = Guid.NewGuid();
            Exec(connection, "INSERT INTO rbd_Participants (ParticipantID, Surname, Name, DocumentNumber, Sex, Gia, GiaAccept, pClass, BirthDay, LimitPotencial, ParticipantCategoryFK, DeleteType, CitizenshipID, SchoolRegistration, CreateDate, REGION) VALUES (@p0, 'Иванов', 'Иван', '1', 1, 1, 1, '11А', CURRENT_TIMESTAMP, 0, 1, @p1, 1, @p2, CURRENT_TIMESTAMP, 1)", participant, deleteType, school);
            foreach (var exam in exams)
                Exec(connection, "INSERT INTO rbd_ParticipantsExams (ParticipantsExamsID, ParticipantID, ExamGlobalID, CreateDate, REGION) VALUES (@p0, @p1, @p2, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), participant, exam);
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
