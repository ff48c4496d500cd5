/*
 * Exercises the seating methods that AutomaticSeatingExecute.GetMethod returns, on one station,
 * one exam and subject, and one or two rooms. Each test builds a single participant group keyed by
 * SeatingLimitBase, runs Execute, and reads the result dictionary, whose keys carry the room and
 * whose values are seat counts. Execute lowers the group's ParticipantCount and the rooms'
 * PlaceCount in place, so the tests also check what is left over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using RBD.Client.Common;
using RBD.Client.Services.SeatingServices;
using RBD.Common.Enums;

namespace RBD.Tests.Services
{
    [TestFixture]
    public class AutomaticSeatingTests
    {
        private static readonly Guid Station = Guid.NewGuid();
        private static readonly Guid RoomA = Guid.NewGuid();
        private static readonly Guid RoomB = Guid.NewGuid();
        private const int Exam = 1001;

        /// <summary>
        /// Builds a one-entry map whose key and value describe the same station, exam, subject and
        /// limit; the value's ParticipantCount is what Execute counts down as people are seated.
        /// </summary>
        private static Dictionary<SeatingLimitBase, PPEPartisipantSeating> Group(long count, LimitPotencial limit)
        {
            var key = new SeatingLimitBase { Station = Station, ExamGlobalId = Exam, SubjectCode = 2, SubjectName = "Математика", Limit = limit };
            return new Dictionary<SeatingLimitBase, PPEPartisipantSeating>
            {
                { key, new PPEPartisipantSeating { Station = Station, ExamGlobalId = Exam, SubjectCode = 2, Limit = limit, ParticipantCount = count } }
            };
        }

        /// <summary>
        /// Every room is marked appointed; sortOrder decides which room the sequential method fills
        /// first, and the limit defaults to None.
        /// </summary>
        private static PPEAuditorySeating Room(Guid id, int sortOrder, long places, LimitPotencial limit = LimitPotencial.None)
        {
            return new PPEAuditorySeating
            {
                Station = Station, ExamGlobalId = Exam, SubjectCode = 2, AuditoryID = id,
                SortOrder = sortOrder, PlaceCount = places, AuditoryAppointed = 1, Limit = limit
            };
        }

        /// <summary>
        /// Sums every entry for the room, since the room may appear under more than one key.
        /// </summary>
        private static long SeatedIn(Dictionary<AutomaticAppointmentResult, long> result, Guid room)
        {
            return result.Where(x => x.Key.Auditory == room).Sum(x => x.Value);
        }

        // Sequential order fills the first room (by sort order) before opening the next.
        [Test]
        public void Sequential_FillsRoomsOneAfterAnother()
        {
            var result = new Dictionary<AutomaticAppointmentResult, long>();
            var group = Group(25, LimitPotencial.None);
            // RoomB is listed first but has the larger sort order, so the method must sort rather
            // than follow array order: of 25 people RoomA takes its 10, RoomB the other 15,
            // leaving RoomB 20 - 15 = 5 places.
            var rooms = new[] { Room(RoomB, 2, 20), Room(RoomA, 1, 10) };

            AutomaticSeatingExecute.GetMethod(result, AuditoriumFillOrder.Sequential, false)
                .Execute(group, false, rooms, LimitPotencial.None);

            Assert.That(SeatedIn(result, RoomA), Is.EqualTo(10));
            Assert.That(SeatedIn(result, RoomB), Is.EqualTo(15));
            Assert.That(rooms.Single(r => r.AuditoryID == RoomB).PlaceCount, Is.EqualTo(5));
            Assert.That(group.Values.Single().ParticipantCount, Is.EqualTo(0));
        }

        // Any other order spreads a group seat by seat over the rooms: 5 people in rooms of 2 and 10
        // seats give 2 and 3, each room one entry of the result.
        [Test]
        public void Uniform_SpreadsTheGroupRoundTheRooms()
        {
            var result = new Dictionary<AutomaticAppointmentResult, long>();
            var rooms = new[] { Room(RoomA, 1, 2), Room(RoomB, 2, 10) };

            AutomaticSeatingExecute.GetMethod(result, AuditoriumFillOrder.Equable, false)
                .Execute(Group(5, LimitPotencial.None), false, rooms, LimitPotencial.None);

            // Two entries for five seats show that repeated seats in one room are summed into a
            // single count.
            Assert.That(result.Count, Is.EqualTo(2));
            // Seat by seat the rooms alternate A, B, A, B; RoomA is then full at 2, so the fifth
            // seat goes to RoomB, giving 3.
            Assert.That(SeatedIn(result, RoomA), Is.EqualTo(2));
            Assert.That(SeatedIn(result, RoomB), Is.EqualTo(3));
        }

        // Participants with limited abilities are not seated in an ordinary room unless that is allowed.
        [TestCase(false, 0)]
        [TestCase(true, 4)]
        public void LimitedGroup_InOrdinaryRoom_OnlyWhenAllowed(bool allowNormalSeatToLimit, long seated)
        {
            var result = new Dictionary<AutomaticAppointmentResult, long>();
            // The group is Special while the room keeps the default None limit, so only
            // allowNormalSeatToLimit decides: 0 or all 4 seated, the rest staying in
            // ParticipantCount.
            var group = Group(4, LimitPotencial.Special);

            AutomaticSeatingExecute.GetMethod(result, AuditoriumFillOrder.Sequential, allowNormalSeatToLimit)
                .Execute(group, false, new[] { Room(RoomA, 1, 10) }, LimitPotencial.None);

            Assert.That(SeatedIn(result, RoomA), Is.EqualTo(seated));
            Assert.That(group.Values.Single().ParticipantCount, Is.EqualTo(4 - seated));
        }
    }
}
