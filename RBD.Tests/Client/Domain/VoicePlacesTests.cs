using System;
using System.Linq;
using NUnit.Framework;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.AuditoriumEntityActions;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments;
using RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments.Entities;

namespace RBD.Tests.Client.Domain
{
    /// <summary>
    /// Oral-part work places of an auditorium shared among its exam appointments
    /// (VoicePlacesWithCreatePlacesAuditoriumCollector over VoicePlacesAuditoriumCollector).
    /// </summary>
    [TestFixture]
    public class VoicePlacesTests
    {
        private static StationAuditoriumEntity Auditorium(int voicePlaces)
        {
            return new StationAuditoriumEntity(new StationEntity()) { PlaceCountVoice = voicePlaces };
        }

        [Test]
        public void PlacesAreSharedInProportionToThePeopleOfEachExam()
        {
            // 10 people on 5 places: the smaller exam (4 people) is served first and gets 2
            // places, the other (6 people) the remaining 3; each queue is spread evenly.
            var auditorium = Auditorium(5);
            auditorium.Appoint(2, false, 6, false, 0);
            auditorium.Appoint(1, false, 4, false, 0);

            var places = auditorium.Collect(new VoicePlacesWithCreatePlacesAuditoriumCollector()).ToList();

            Assert.AreEqual(5, places.Count);
            var first = places.Where(x => x.ExamGlobalId == 1).ToList();
            var second = places.Where(x => x.ExamGlobalId == 2).ToList();
            Assert.AreEqual(2, first.Count);
            Assert.AreEqual(3, second.Count);
            CollectionAssert.AreEqual(new[] { 2, 2 }, first.Select(x => x.VoiceExamCount));
            CollectionAssert.AreEqual(new[] { 2, 2, 2 }, second.Select(x => x.VoiceExamCount));
            Assert.IsTrue(places.SelectMany(x => x.PlaceExams).All(e => e.ExamGlobalId == 1 || e.ExamGlobalId == 2));
        }

        [Test]
        public void AnExamWithFewPeopleStillGetsOnePlace()
        {
            // 1 person against 20 on 3 places rounds to no place: it still gets one.
            var auditorium = Auditorium(3);
            auditorium.Appoint(1, false, 1, false, 0);
            auditorium.Appoint(2, false, 20, false, 0);

            var places = auditorium.Collect(new VoicePlacesWithCreatePlacesAuditoriumCollector()).ToList();

            Assert.AreEqual(1, places.Count(x => x.ExamGlobalId == 1));
            Assert.AreEqual(1, places.Where(x => x.ExamGlobalId == 1).Sum(x => x.VoiceExamCount));
            Assert.AreEqual(20, places.Where(x => x.ExamGlobalId == 2).Sum(x => x.VoiceExamCount));
        }

        [Test]
        public void MoreExamsThanPlacesGiveEachPlaceToOneExam()
        {
            // Three exams of one person each on 2 places: the first two take one place each, the
            // third finds none left.
            var auditorium = Auditorium(2);
            auditorium.Appoint(1, false, 1, false, 0);
            auditorium.Appoint(2, false, 1, false, 0);
            auditorium.Appoint(3, false, 1, false, 0);

            var places = auditorium.Collect(new VoicePlacesWithCreatePlacesAuditoriumCollector()).ToList();

            CollectionAssert.AreEquivalent(new[] { 1, 2 }, places.Select(x => x.ExamGlobalId));
            CollectionAssert.AreEqual(new[] { 1, 1 }, places.Select(x => x.VoiceExamCount));
        }

        [Test]
        public void RandomAppointGivesEveryPlaceALanguage()
        {
            var auditorium = new VoiceAuditoriumControlEntity("1", 8);

            auditorium.RandomAppoint(new Random(1));

            Assert.IsTrue(auditorium.VoicePlaces.All(x => x.VoicePlaceType != VoicePlaceTypes.None && Enum.IsDefined(typeof(VoicePlaceTypes), x.VoicePlaceType)));
        }
    }
}
