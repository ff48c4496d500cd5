/*
 * Turns the seating run's places into place assignments for the preparation and written stages of
 * a voice exam. Each seated record yields up to two DTOs: the preparation place under the voice
 * exam's own id, and the written place under the id of the linked written exam. The station
 * argument is not read; everything comes from the results given to the constructor.
 */
namespace RBD.Client.Domain.Stations.StationEntityActions
{
    using System.Collections.Generic;
    using Extensions;
    using RBD.Client.Domain.Extensions;
    using Private.Queryes.Entities;
    using Queryes.Entities;
    using RBD.Client.Services.SeatingServices.Entity;
    using RBD.Client.Services.SeatingServices.SeatExecutors.DB;

    public class ParticipantExamOnPlacesTrainingAnWrittenCollect : IStationCollect<IEnumerable<PlacesEntityVoiceDto>>
    {
        private readonly SeatExecutorResults _seatResults;


        public ParticipantExamOnPlacesTrainingAnWrittenCollect(SeatExecutorResults seatResults)
        {
            _seatResults = seatResults;
        }

        public IEnumerable<PlacesEntityVoiceDto> Collect(StationEntity station)
        {
            // A record with neither place yields nothing; with both, the preparation entry is
            // yielded before the written one.
            foreach (var c in _seatResults.Places)
                {
                    if (c.PreparationWorkPlace != null)
                        yield return new PlacesEntityVoiceDto
                                         {
                                             PlaceId = c.PreparationWorkPlace.PlaceId,
                                             ParticipantId = c.Participant.ParticipantId,
                                             ExamGlobalId = c.ExamGlobalId,
                                         };

                    if (c.WrittentWorkPlace != null)
                    {
                        // The written-place DTO carries the written exam's id, matching how
                        // GetDeficitPlacesAuditoriumsStationCollect counts reserved places by
                        // written exam id.
                        var writtenExam = DatExams.Find(c.ExamGlobalId).TryFindWrittenExam();

                        yield return new PlacesEntityVoiceDto
                        {
                            PlaceId = c.WrittentWorkPlace.PlaceId,
                            ParticipantId = c.Participant.ParticipantId,
                            ExamGlobalId = writtenExam.ExamGlobalID,
                        };
                    }

                }
        }
    }
}
