using System;
using System.Linq;
using Castle.ActiveRecord;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.Domain;
using RBD.Client.Domain.Participants;
using RBD.Client.Domain.Stations;
using RBD.Client.Services.Export.ExportCSV;
using RBD.Common.Enums;
using RBD.Tests.Client.Collect;

namespace RBD.Tests.Client.Planning
{
    /// <summary>
    /// What the planning reads of the PPE's exams on a fresh local database: PPE 1001 of the area holds the exams 101
    /// and 102 of one day; its room 01 (4 places, for GVE) is reserved for 101 (2 places, GVE format 5) and for 102
    /// (2 places), its room 02 (3 places) for 101 (3 places, format 2). On 101 three participants are distributed to
    /// 1001 (the first in format 2 and seated in room 01, two in format 5), on 102 one. PPE 1002 of the area holds
    /// 101 with 5 places of format 5 and three participants of a school of another area.
    /// </summary>
    [TestFixture]
    public class StationExamQueriesTests : CollectDatabase
    {
        private static readonly Guid Station = Guid.NewGuid(), Station2 = Guid.NewGuid(), Room1 = Guid.NewGuid(), Room2 = Guid.NewGuid();
        private static readonly Guid Exam101 = Guid.NewGuid(), Exam102 = Guid.NewGuid(), Exam101At2 = Guid.NewGuid();
        private static readonly Guid First = Guid.NewGuid(), School = Guid.NewGuid(), OtherSchool = Guid.NewGuid(), OtherArea = Guid.NewGuid();

        protected override void Fill(FbConnection connection)
        {
            Exec(connection, "UPDATE rbd_Governments SET DeleteType = 0");
            Exec(connection, "INSERT INTO dat_Waves (WaveGlobalID, WaveCode, WaveName) VALUES (1, 1, 'Основной этап')");
            Exec(connection, "INSERT INTO dat_Subjects (SubjectCode, SubjectName, TestTypeCode) VALUES (1, 'Русский язык', 4)");
            Exec(connection, "INSERT INTO dat_Subjects (SubjectCode, SubjectName, TestTypeCode) VALUES (2, 'Математика', 4)");
            Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, SubjectCode, WaveCode, ExamDate, TestTypeCode, ExamType) VALUES (101, 1, 1, '2027.06.01', 4, 0)");
            Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, SubjectCode, WaveCode, ExamDate, TestTypeCode, ExamType) VALUES (102, 2, 1, '2027.06.01', 4, 0)");
            Exec(connection, "INSERT INTO rbdc_Citizenship (CitizenshipID, CitizenshipCode, CitizenshipName, OksmNumber) VALUES (1, 1, 'РФ', '643')");
            Exec(connection, "INSERT INTO rbdc_ParticipantCategories (CategoryID, CategoryCode, CategoryName) VALUES (11, 1, 'ОО текущего года')");
            Exec(connection, "INSERT INTO rbd_Areas (AreaID, AreaCode, AreaName, REGION) VALUES (@p0, 2, 'АТЕ 2', 1)", OtherArea);
            AddSchool(connection, School, Area);
            AddSchool(connection, OtherSchool, OtherArea);
            AddStation(connection, Station, 1001);
            AddStation(connection, Station2, 1002);
            AddRoom(connection, Room1, Station, "01", 4, (int)ExamForm.Gve);
            AddRoom(connection, Room2, Station, "02", 3, 0);
            Guid room3 = Guid.NewGuid();
            AddRoom(connection, room3, Station2, "01", 5, 0);
            AddStationExam(connection, Exam101, Station, 101);
            AddStationExam(connection, Exam102, Station, 102);
            AddStationExam(connection, Exam101At2, Station2, 101);
            Guid reserved = Reserve(connection, Exam101, Station, Room1, 2, 5);
            Reserve(connection, Exam101, Station, Room2, 3, 2);
            Reserve(connection, Exam102, Station, Room1, 2, 0);
            Reserve(connection, Exam101At2, Station2, room3, 5, 5);
            Guid onStation = Distribute(connection, First, Exam101, 101, 2, School);
            Exec(connection, "INSERT INTO rbd_ParticipantsExamPStation (PExamPlacesOnStationID, StationExamAuditoryID, StationsExamsID, PlacesID, AuditoriumID, ParticipantsExamsOnStationID, REGION) VALUES (@p0, @p1, @p2, (SELECT FIRST 1 PlacesID FROM rbd_Places WHERE AuditoriumID = @p3), @p3, @p4, 1)", Guid.NewGuid(), reserved, Exam101, Room1, onStation);
            Distribute(connection, Guid.NewGuid(), Exam101, 101, 5, School);
            Distribute(connection, Guid.NewGuid(), Exam101, 101, 5, School);
            Distribute(connection, Guid.NewGuid(), Exam102, 102, 0, School);
            for (var i = 0; i < 3; i++)
                Distribute(connection, Guid.NewGuid(), Exam101At2, 101, 5, OtherSchool);
            Exec(connection, "INSERT INTO rbd_ParticipantProperties (PropertyID, ParticipantID, Property, PValue, REGION) VALUES (@p0, @p1, @p2, '1', 1)", Guid.NewGuid(), First, (int)ParticipantPropopertyType.IsBlocked);
            Exec(connection, "INSERT INTO rbd_ParticipantProperties (PropertyID, ParticipantID, Property, PValue, REGION) VALUES (@p0, @p1, @p2, '1', 1)", Guid.NewGuid(), First, (int)ParticipantPropopertyType.GiaAllowed);
        }

        /// <summary>
        /// The rooms of the PPE for exam 101 as «Назначение аудиторий» lists them (RbdAuditoriums.GetAuditoriumExamsEntities):
        /// each room once with its own reserved places; «только ГВЭ» keeps the GVE room.
        /// </summary>
        [Test]
        public void EachRoomOfTheExamShowsItsOwnReservedPlacesAndTheGveFilterKeepsTheGveRoom()
        {
            var filter = new ExportExamFilterStub { Exams = new[] { 101 }, TestType = TestTypeCode.Ege, ExamDate = new DateTime(2027, 6, 1), Governments = new Guid[0], Areas = new Guid[0] };
            Func<bool, string[]> rooms = gveOnly => RbdAuditoriums.GetAuditoriumExamsEntities(new[] { Station }, filter, false, false, null, false, true, gveOnly)
                .SelectMany(x => x.Value).Select(x => x.AuditoriumCode + " " + x.PlacesCount).OrderBy(x => x).ToArray();

            CollectionAssert.AreEqual(new[] { "01 2", "02 3" }, rooms(false));
            CollectionAssert.AreEqual(new[] { "01 2" }, rooms(true));
        }

        /// <summary>
        /// The PPE schedule without its date condition (PPESchedulePresenter, «IgnoreDates»): one row for each PPE and exam,
        /// with that exam's participants, places and rooms.
        /// </summary>
        [Test]
        public void TheScheduleGivesOneRowForEachStationAndExamWithThatExamsFigures()
        {
            var filter = new ExportExamFilterStub { Exams = new[] { 101, 102 }, Governments = new Guid[0], Areas = new Guid[0] };

            var rows = RbdStations.GetStationsShedule(filter, true)
                .Select(x => string.Format("{0}/{1} {2} {3} {4}", x.StationCode, x.ExamGlobalID, x.Participants, x.Seats, x.Classrooms)).OrderBy(x => x).ToArray();

            CollectionAssert.AreEqual(new[] { "1001/101 3 5 2", "1001/102 1 2 1", "1002/101 3 5 1", "1002/102 0 0 0" }, rows);
        }

        /// <summary>
        /// The check before a GVE exam's format changes (IParticipantsExtensions): the PPE of the participant has its 2
        /// places of format 5 taken by the two participants of that format, so none is free.
        /// </summary>
        [Test]
        public void AFormatChangeCountsTheTakenPlacesOfTheParticipantsStationInThatFormat()
        {
            var check = new ParticipantRegistrationGveChangeCheck(First, 101, ExamFormatCode.Gve11_2003).ExecuteScalar();

            Assert.AreEqual(new object[] { Station, 2, 2, 0 }, new object[] { check.StationId, check.PlaceCount, check.DistributedCount, check.EmptyPlaces });
        }

        /// <summary>
        /// The rooms automatic seating fills (AuditoryToSeatQuery, as StationsExecutor runs it for both exams): room 01,
        /// reserved for both, counts its one seated participant on 101 once.
        /// </summary>
        [Test]
        public void ASeatInARoomReservedForBothExamsIsCountedOnce()
        {
            var rooms = new AuditoryToSeatQuery(new[] { Station }, new[] { 101, 102 }, false).Execute();

            var room = rooms.Single(x => x.AuditoryId == Room1 && x.tmp_ExamGlobalId == 101);
            Assert.AreEqual(new object[] { 1, 1 }, new object[] { room.tmp_AlreadySeat, room.PlaceCount });
        }

        /// <summary>
        /// Lifting the block of a participant (ReregistrationCheckPresenter) removes that property only.
        /// </summary>
        [Test]
        public void LiftingTheBlockKeepsTheParticipantsOtherProperties()
        {
            RbdParticipantProperties.RemoveProperties(new[] { First }, ParticipantPropopertyType.IsBlocked);

            CollectionAssert.AreEqual(new[] { ParticipantPropopertyType.GiaAllowed }, RbdParticipantProperties.FindAll().Select(x => x.ParticipantPropoperty).ToArray());
        }

        /// <summary>
        /// The exchange file of an MSU for its area (ExporterDataRbdGovernmentsArea) takes the distributions on its PPE of
        /// the participants of the area's schools only.
        /// </summary>
        [Test]
        public void TheAreasExportLeavesOutParticipantsOfAnotherAreasSchool()
        {
            using (new SessionScope())
            {
                var distributions = RbdParticipantsExamsOnStation.FindMyToMy(Government, new[] { Area });

                Assert.AreEqual(4, distributions.Length);
                Assert.IsTrue(distributions.All(x => x.ParticipantExam.Participant.SchoolRegistration.Id == School));
            }
        }

        /// <summary>
        /// The reserved rooms of the exchange by MSU (RbdStationExamAuditory.FindAllByMOYO) filter by the side given: the
        /// MSU alone or the area alone gives all four reservations of its PPE.
        /// </summary>
        [Test]
        public void TheRoomsByMsuFilterByTheMsuAloneOrTheAreaAlone()
        {
            using (new SessionScope())
            {
                Assert.AreEqual(4, RbdStationExamAuditory.FindAllByMOYO(Government, new Guid[0]).Length);
                Assert.AreEqual(4, RbdStationExamAuditory.FindAllByMOYO(null, new[] { Area }).Length);
            }
        }

        /// <summary>
        /// The clean-up after a cancelled distribution (DeleteAllEmptyRelations of the exam): with the participant of 102
        /// taken off PPE 1001, its room reservation for 102 goes, those of 101 stay.
        /// </summary>
        [Test]
        public void TheCleanUpOfAnExamTakesItsRoomReservationThatNoOneUses()
        {
            using (new SessionScope())
                RbdParticipantsExamsOnStation.FindAll().Where(x => x.StationExam.Id == Exam102).ToList().ForEach(x => x.Delete());

            RbdStationExamAuditory.DeleteAllEmptyRelations(102);

            using (new SessionScope())
                CollectionAssert.AreEquivalent(new[] { Exam101, Exam101, Exam101At2 }, RbdStationExamAuditory.FindAll().Select(x => x.StationExam.Id));
        }

        private void AddStation(FbConnection connection, Guid station, int code)
        {
            Exec(connection, "INSERT INTO rbd_Stations (StationID, AreaID, StationCode, StationName, StationAddress, GovernmentID, DeleteType, IsTOM, VideoControl, ExamForm, StationFlags, CreateDate, REGION) VALUES (@p0, @p1, @p2, 'ППЭ', 'Адрес', @p3, 0, 0, 0, 0, 0, CURRENT_TIMESTAMP, 1)", station, Area, code, Government);
        }

        private void AddSchool(FbConnection connection, Guid school, Guid area)
        {
            Exec(connection, "INSERT INTO rbd_Schools (SchoolID, REGION, GovernmentID, SchoolCode, AreaFK, SchoolKindFK, SchoolPropertyFk, TownTypeFK, SchoolName, People11, People9, isVirtualSchool, IsTOM, SchoolFlags, CreateDate) VALUES (@p0, 1, @p1, 5, @p2, 1, 1, 1, 'ОО', 0, 0, 0, 0, 0, CURRENT_TIMESTAMP)", school, Government, area);
        }

        private static void AddRoom(FbConnection connection, Guid room, Guid station, string code, int places, int examForm)
        {
            Exec(connection, "INSERT INTO rbd_Auditoriums (AuditoriumID, StationID, AuditoriumCode, AuditoriumName, RowsCount, ColsCount, DeleteType, LimitPotencial, ExamForm, VideoControl, CreateDate, REGION) VALUES (@p0, @p1, @p2, 'Ауд', 2, 2, 0, 0, @p3, 0, CURRENT_TIMESTAMP, 1)", room, station, code, examForm);
            for (var place = 0; place < places; place++)
                Exec(connection, "INSERT INTO rbd_Places (PlacesID, AuditoriumID, \"Row\", Col, IsBad, PlaceType, REGION) VALUES (@p0, @p1, @p2, @p3, 0, 1, 1)", Guid.NewGuid(), room, place / 2 + 1, place % 2 + 1);
        }

        private static void AddStationExam(FbConnection connection, Guid stationExam, Guid station, int exam)
        {
            Exec(connection, "INSERT INTO rbd_StationsExams (StationsExamsID, ExamGlobalID, StationID, CreateDate, REGION) VALUES (@p0, @p1, @p2, CURRENT_TIMESTAMP, 1)", stationExam, exam, station);
        }

        private static Guid Reserve(FbConnection connection, Guid stationExam, Guid station, Guid room, int places, int examFormat)
        {
            Guid id = Guid.NewGuid();
            Exec(connection, "INSERT INTO rbd_StationExamAuditory (StationExamAuditoryID, StationsExamsID, StationID, AuditoriumID, PlacesCount, ExamFormatCode, CreateDate, REGION) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, CURRENT_TIMESTAMP, 1)", id, stationExam, station, room, places, examFormat);
            return id;
        }

        private static Guid Distribute(FbConnection connection, Guid participant, Guid stationExam, int exam, int examFormat, Guid school)
        {
            Guid participantExam = Guid.NewGuid(), onStation = Guid.NewGuid();
            Exec(connection, "INSERT INTO rbd_Participants (ParticipantID, Surname, Name, DocumentNumber, Sex, Gia, GiaAccept, pClass, BirthDay, LimitPotencial, ParticipantCategoryFK, DeleteType, CitizenshipID, SchoolRegistration, CreateDate, REGION) VALUES (@p0, 'Иванов', 'Иван', '1', 1, 1, 1, '11А', CURRENT_TIMESTAMP, 0, 11, 0, 1, @p1, CURRENT_TIMESTAMP, 1)", participant, school);
            Exec(connection, "INSERT INTO rbd_ParticipantsExams (ParticipantsExamsID, ParticipantID, ExamGlobalID, ExamFormatCode, CreateDate, REGION) VALUES (@p0, @p1, @p2, @p3, CURRENT_TIMESTAMP, 1)", participantExam, participant, exam, examFormat);
            Exec(connection, "INSERT INTO rbd_ParticipantsExamsOnStation (ParticipantsExamsOnStationID, ExamGlobalID, ParticipantsExamsID, StationsExamsID, CreateDate, REGION) VALUES (@p0, @p1, @p2, @p3, CURRENT_TIMESTAMP, 1)", onStation, exam, participantExam, stationExam);
            return onStation;
        }
    }
}
