/*
 * Yields one voice-stage place assignment per seated record in the seating run. Each carries the
 * voice workplace, its auditorium, the queue number and the participant's manual flag. Like the
 * training-and-written collector, it ignores the station argument and reads only the results given
 * to it.
 */
namespace RBD.Client.Domain.Stations.StationEntityActions
{
    using System.Collections.Generic;
    using Private.Queryes.Entities;
    using Queryes.Entities;
    using RBD.Client.Services.SeatingServices.Entity;
    using RBD.Client.Services.SeatingServices.SeatExecutors.DB;

    public class ParticipantExamOnPlacesVoiceStationCollect:IStationCollect<IEnumerable<PlacesEntityVoiceDto>>
    {
        private readonly SeatExecutorResults _seatResults;


        public ParticipantExamOnPlacesVoiceStationCollect(SeatExecutorResults seatResults)
        {
            _seatResults = seatResults;
        }

        public IEnumerable<PlacesEntityVoiceDto> Collect(StationEntity station)
        {
            // Output order follows _seatResults.Places, and the mapping is repeated on every
            // enumeration.
            foreach (var c in _seatResults.Places)
            {

                yield return new PlacesEntityVoiceDto
                {
                    PlaceId = c.VoiceWorkPlace.PlaceId,
                    ParticipantId = c.Participant.ParticipantId,
                    ExamGlobalId = c.ExamGlobalId,
                    VoiceAuditoriumId = c.VoiceWorkPlace.Auditorium.AuditoriumId,
                    QueueNumber = c.Queue,
                    IsManual = c.Participant.IsManual,
                };
            }
           
            
        }
    }
}
