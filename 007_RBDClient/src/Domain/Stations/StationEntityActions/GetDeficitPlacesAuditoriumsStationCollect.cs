/*
 * Lazily yields a DeficitPlaces entry for each voice-exam participant count of a station whose
 * reserved places fall short. For each count it resolves the linked written exam and asks the
 * station how many places are reserved for it at the same limit potential.
 */
namespace RBD.Client.Domain.Stations.StationEntityActions
{
    using System.Collections.Generic;
    using System.Linq;
    using Extensions;
    using RBD.Client.Domain.Extensions;
    using Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;
    using Private.Queryes.Entities;
    using Queryes.Entities;

    public class GetDeficitPlacesAuditoriumsStationCollect:IStationCollect<IEnumerable<DeficitPlaces>>
    {
        public IEnumerable<DeficitPlaces> Collect(StationEntity station)
        {
            var participantCounts = station.ParticipantCounts.Where(x => x.VoiceExam);
            // Descending order means the largest participant counts are checked and yielded first;
            // as an iterator, nothing runs until the caller enumerates.
            var orderedParticipantCounts = participantCounts.OrderByDescending(x => x.ParticipantCount);

            foreach (var currentCount in orderedParticipantCounts)
            {
                var limitPotencial = currentCount.LimitPotencial;
                var examParticipantCount = currentCount.ParticipantCount;
                var examEntity = DatExams.Find(currentCount.ExamGlobalId);
                var writtenExam = examEntity.TryFindWrittenExam();

                // Reservations are looked up under the written exam's id, not the voice exam's id.
                var reservedCountPlace = station.Collect(new GetReservedPlaceOnExamStationAction(writtenExam.ExamGlobalID, limitPotencial));

                // Example: 25 participants against 20 reserved places yields PlaceCount 5; 25 or
                // more reserved places yields nothing.
                if (reservedCountPlace < examParticipantCount)
                    yield return new DeficitPlaces
                                     {
                                         ExamGlobalId =writtenExam.ExamGlobalID,
                                         LimitPotencial = limitPotencial,
                                         PlaceCount = examParticipantCount - reservedCountPlace
                                     };
            }
        }
      
    }
}
