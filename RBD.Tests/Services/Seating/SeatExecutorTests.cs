using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Castle.ActiveRecord;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.BL;
using RBD.Client.Domain;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Common.Enums;

namespace RBD.Tests.Services.Seating
{
    /// <summary>
    /// The written exam's seating of one station as SeatExecutor.Execute runs it (the executor is internal to the
    /// client, so it is reached by name): rooms filled one after another, then rooms below the minimal count topped up.
    /// </summary>
    [TestFixture]
    public class SeatExecutorTests
    {
        private const int Exam = 7;
        private static readonly Guid Station = Guid.NewGuid();

        private static AuditoryEntitySeating Room(int volume)
        {
            var room = new AuditoryEntitySeating { StationId = Station, AuditoryId = Guid.NewGuid(), Volume = volume, AuditoryAppointStatus = AppointStatus.ReadyToAppoint };
            room.AuditoryAppoint.Add(new AuditoryAppointSeating(room) { ExamGlobalId = Exam, PlaceUses = volume });
            return room;
        }

        private static void Execute(ParametersSeating parameters, int participants, params AuditoryEntitySeating[] rooms)
        {
            var type = typeof(ParametersSeating).Assembly.GetType("RBD.Client.Services.SeatingServices.SeatExecutors.SeatExecutor");
            var executor = Activator.CreateInstance(type);
            type.GetMethod("AddStation").Invoke(executor, new object[] { new List<StationEntitySeating> { new StationEntitySeating { StationId = Station, Auditory = rooms.ToList() } } });
            type.GetMethod("AddParticipants").Invoke(executor, new object[] { new List<ParticipantEntitySeating> { new ParticipantEntitySeating { StationId = Station, ExamGlobalId = Exam, ParticipantCount = participants, ParticipantCount2 = participants } } });
            type.GetMethod("Execute").Invoke(executor, new object[] { parameters });
        }

        // With fewer individual kits asked for, a room of 17 takes three packs of five: 30 people go 15 and 15, not 17 and 13.
        [Test]
        public void MinComplectSeatsWholePacksOfFive()
        {
            var first = Room(17);
            var second = Room(17);

            Execute(new ParametersSeating { FillOrder = AuditoriumFillOrder.Sequential, MinComplect = true }, 30, first, second);

            Assert.That(new[] { first.ParticipantsSeatAllExams, second.ParticipantsSeatAllExams }, Is.EqualTo(new[] { 15, 15 }));
        }

        // A room below the minimum is topped up only to its volume: 22 people in rooms of 20 and 4 with a minimum of 5
        // leave the small room with 4, the donor with 18.
        [Test]
        public void TopUpToTheMinimumStaysWithinTheRoomsVolume()
        {
            var large = Room(20);
            var small = Room(4);

            Execute(new ParametersSeating { FillOrder = AuditoriumFillOrder.Sequential, MinimalParticipant = 5 }, 22, large, small);

            Assert.That(new[] { large.ParticipantsSeatAllExams, small.ParticipantsSeatAllExams }, Is.EqualTo(new[] { 18, 4 }));
        }

        // A room that no organizer can be found for keeps its preset organizers (here none), and the organizers'
        // seating ends instead of starting the station over for ever.
        [Test]
        public void TooFewOrganizersLeaveTheRoomWithItsPresetOnes()
        {
            string folder = Path.Combine(Path.GetTempPath(), "rbd-seatorg-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var settings = FreshLocalDatabase.LocalXmlSettings(Path.Combine(FreshLocalDatabase.FindClientFolder(), "local.xml"), FreshLocalDatabase.Make(folder));
                using (var connection = new FbConnection(settings.Item2))
                {
                    connection.Open();
                    new FbCommand("INSERT INTO dat_Subjects (SubjectCode, SubjectName) VALUES (2, 'Математика')", connection).ExecuteNonQuery();
                    new FbCommand("INSERT INTO dat_Exams (ExamGlobalID, TestTypeCode, ExamDate, SubjectCode) VALUES (7, 1, '2026.05.27', 2)", connection).ExecuteNonQuery();
                }
                ActiveRecordStarter.Initialize(settings.Item1, typeof(DatExams).Assembly.GetTypes()
                    .Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(ActiveRecordBase)) && t.IsDefined(typeof(ActiveRecordAttribute), false))
                    .ToArray());
                WinsdorContainer.GetContainer.Resolve<CacheDictionary>().Clear();
                var room = Room(20);
                room.AuditoryAppoint.Single().ParticipantsSeat = 10;
                var stations = new List<StationEntitySeating> { new StationEntitySeating { StationId = Station, Auditory = new List<AuditoryEntitySeating> { room } } };
                var assembly = typeof(ParametersSeating).Assembly;
                var seated = assembly.GetType("RBD.Client.Services.SeatingServices.SeatExecutors.SeatBySchoolExecutors")
                    .GetConstructors().Single().Invoke(new object[] { new Dictionary<int, HashSet<PlacesEntitySeating>>(), new Dictionary<int, HashSet<PlacesEntitySeating>>() });
                var seat = assembly.GetType("RBD.Client.Services.SeatingServices.SeatExecutors.SeatBaseExecutor").GetMethod("SeatOrganizatorsInAuditorium");

                var done = Task.Run(() => seat.Invoke(null, new object[] { new List<WorkerEntitySeating>(), stations, new[] { Exam }, seated, 0 }));

                Assert.IsTrue(done.Wait(TimeSpan.FromSeconds(30)), "the organizers' seating did not end");
                Assert.IsEmpty(room.WorkersFightSeat);
            }
            finally
            {
                WinsdorContainer.GetContainer.Resolve<CacheDictionary>().Clear();
                FbConnection.ClearAllPools();
                Directory.Delete(folder, true);
            }
        }
    }
}
