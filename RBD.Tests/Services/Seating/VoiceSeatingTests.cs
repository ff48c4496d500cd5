using System;
using System.Linq;
using NUnit.Framework;
using RBD.Client.Common;
using RBD.Client.Domain.Queryes;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.AuditoriumBunches;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Domain.Stations.StationEntityActions.Workers;
using RBD.Client.Services.SeatingServices;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Common.Enums;

namespace RBD.Tests.Services.Seating
{
    /// <summary>
    /// The oral part's seating as AuditoriumManager.AppointAuditoriums joins it: the voice work places of the oral
    /// rooms take the exam's participants (VoiceWorkPlacesAppointer), then the places in use are packed into the
    /// preparation rooms (PreparationAuditoriumAppointer), a work place taking one preparation seat per participant
    /// in its queue. Also the staff slots a station's seating fills (SeatWorkersStationCollect) and the remarks it
    /// keeps.
    /// </summary>
    [TestFixture]
    public class VoiceSeatingTests
    {
        [Test]
        public void FiveParticipantsOnTwoWorkPlacesPrepareInRoomsOfThreeAndTwoSeats()
        {
            var voiceRoom = new StationAuditoriumEntity(null) { AuditoriumId = Guid.NewGuid(), PlaceCountVoice = 2 };
            var roomOfThree = new StationAuditoriumEntity(null) { AuditoriumId = Guid.NewGuid(), PlaceCount = 3 };
            var roomOfTwo = new StationAuditoriumEntity(null) { AuditoriumId = Guid.NewGuid(), PlaceCount = 2 };
            var people = new IExamCapacity[] { new ExamParticipantCount { ExamGlobalId = 7, ParticipantCount = 5, VoiceExam = true } };

            var voicePlaces = new VoiceWorkPlacesAppointer(new[] { voiceRoom });
            voicePlaces.DistributePeople(people);
            voicePlaces.FillVoicePlaces(people);
            var usePlaces = voicePlaces.GetUsePlaces();
            var result = new PreparationAuditoriumAppointer(new[] { roomOfThree, roomOfTwo }).DistributePeople(usePlaces, false);

            // The queues hold 3 and 2; each work place's participants prepare together, one room each.
            Assert.That(usePlaces.Select(x => x.VoiceExamCount).OrderBy(x => x), Is.EqualTo(new[] { 2, 3 }));
            Assert.That(result.Select(x => Tuple.Create(x.AuditoriumId, x.ExamGlobalId, x.PlaceCount, x.IsPreparation)),
                Is.EquivalentTo(new[]
                {
                    Tuple.Create(roomOfThree.AuditoriumId, 7, 3, true),
                    Tuple.Create(roomOfTwo.AuditoriumId, 7, 2, true)
                }));
        }

        /// <summary>
        /// The work places an exam needs in a room of limited potential, counted in long as in int: 10 people in queues of
        /// four need 3.
        /// </summary>
        [Test]
        public void TenPeopleInALimitedRoomNeedThreeWorkPlacesCountedInLongAsInInt()
        {
            Assert.AreEqual(3, PreparationAuditoryVolumePolicy.GetWorkPlaceCount(10, LimitPotencial.Special));
            Assert.AreEqual(3L, PreparationAuditoryVolumePolicy.GetWorkPlaceCount(10L, LimitPotencial.Special));
        }

        /// <summary>
        /// The station's manager takes the manager's slot, which has no auditorium, so the slots give no seat record.
        /// </summary>
        [Test]
        public void ASeatedManagerGivesNoAuditoriumSeatRecord()
        {
            var station = new StationEntity();
            station.Workers.Add(new WorkerEntitySeating { StationWorkerId = Guid.NewGuid(), Position = WorkerPositionCode.Manager });

            var slots = station.Collect(new SeatWorkersStationCollect(new int[0], new AuditoriumBunchBase[0])).ToArray();

            Assert.IsFalse(slots.Single(x => x.Position == WorkerPositionCode.Manager).IsRequired);
            CollectionAssert.IsEmpty(slots.ToDto());
        }

        /// <summary>
        /// A seating failure's text becomes a worker remark as it is, braces and all.
        /// </summary>
        [Test]
        public void ARemarkWithBracesIsKeptAsItIs()
        {
            var remarks = new MessageList();
            remarks.AddMessage("Ошибка в {Аудитория 1}");
            Assert.AreEqual("Ошибка в {Аудитория 1}", remarks.ToFullString());
        }
    }
}
