/*
 * Seats voice exam participants into auditorium bunch places for one station and reports the
 * outcome. SeatExecuteStationCollect can first run automatic auditorium appointment, then checks
 * for deficit places; only when there are none does it seat participants through
 * SeatParticipantsStationCollect and gather worker requirements for the bunches that received
 * participants. SeatExecutorResults holds the arrays and derives IsSuccessful from them. Seating
 * is lazy, so it happens only when the caller enumerates the sequence, here through ToArray.
 */
using System.Collections.Generic;
using System.Linq;
using TELBETEC;
using RBD.Client.Domain.Private.Queryes;
using RBD.Client.Domain.Private.Queryes.Entities;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.AuditoriumBunches;
using RBD.Client.Domain.Stations.AuditoriumBunches.Collectors;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Domain.Stations.StationEntityActions.Exceptions;
using RBD.Client.Domain.Stations.StationEntityActions.Workers;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;
using System;

namespace RBD.Client.Domain.Stations.StationEntityActions
{
    public class SeatExecuteStationCollect : IStationCollect<SeatExecutorResults>
    {
        private readonly IStandardAndVoiceSeatParameters _parameters;
        public SeatExecuteStationCollect(IStandardAndVoiceSeatParameters parameters)
        {
            _parameters = parameters;
        }

        public SeatExecutorResults Collect(StationEntity station)
        {
            if (_parameters.AutoAppointAuditoriums)
            {
                // A NoPlacesSummaryException from automatic appointment is ignored, and collection
                // goes on to the deficit check below.
                try
                {
                    station.Execute(new StationExamAppointDistributedPeopleAction(_parameters.ExamGlobalIds));
                }
                catch (NoPlacesSummaryException)
                {
                }
            }
            var result = new SeatExecutorResults();
            
            result.DeficitPlaces = station.Collect(new GetDeficitPlacesAuditoriumsStationCollect()).ToArray();
            // On this early return Places, Bunches and Workers keep the empty arrays set by the
            // constructor, and IsSuccessful is false because deficits exist.
            if (result.DeficitPlaces.Any()) return result;
            // ToArray runs the lazy seating iterator, so seats are assigned here, and its
            // ApplicationException for a participant without a free place propagates out of
            // Collect.
            result.Places = station.Collect(new SeatParticipantsStationCollect()).ToArray();
            // Only bunches holding at least one seated place are kept, each once, and only these
            // are passed to the worker collector.
            result.Bunches = result.Places.Select(x => x.Bunch).Distinct().ToArray();

            result.Workers =
                station.Collect(new SeatWorkersStationCollect(_parameters.ExamGlobalIds, result.Bunches)).ToArray();
            return result;
        }
    }

    public class SeatExecutorResults
    {
        public SeatExecutorResults()
        {
            // Empty arrays keep IsSuccessful and callers free of null checks when Collect returns
            // early.
            DeficitPlaces = new DeficitPlaces[0];
            Workers = new WorkerRequiredEntity[0];
            Places = new BunchPlaceAppointEntity[0];
            Bunches = new AuditoriumBunchBase[0];
        }

        public DeficitPlaces[] DeficitPlaces { get; set; }
        public WorkerRequiredEntity[] Workers { get; set; }
        public BunchPlaceAppointEntity[] Places { get; set; }
        public AuditoriumBunchBase[] Bunches { get; set; }

        public bool IsSuccessful
        {
            // No deficits with every worker having IsRequired false gives true; an empty Workers
            // array also gives true, because All is true on an empty sequence.
            get { return (!DeficitPlaces.Any() && Workers.All(x => !x.IsRequired)); }
        }
    }

    public class SeatParticipantsStationCollect : IStationCollect<IEnumerable<BunchPlaceAppointEntity>>
    {
        #region Implementation of IStationCollect<out IEnumerable<IAuditoriumBunchStationSeatBase>>

        public IEnumerable<BunchPlaceAppointEntity> Collect(StationEntity station)
        {
            var bunches = new List<RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments.BunchPlaceAppointEntity>();
            var distributeHelper = new StationAuditoriumAppointmentHelper();
            
            // Places are loaded only for auditoriums not yet loaded, before bunch places are read
            // below.
            distributeHelper.LoadAuditoriumPlaces(station.Auditoriums.Where(x => !x.IsPlacesLoaded));

            foreach (var stationAuditorium in station.AuditroiumBunches)
            {
                var places =
                    stationAuditorium.Collect(new PlacesBunchCollector()).ToArray();

                bunches.AddRange(places);
            }

            
            // Only participants of voice exams are seated.
            var participants = station.Participants.Where(x=>DatExams.Find(x.ExamGlobalId).IsVoice).ToArray();
            

            // Non-manual participants are pushed in shuffled order, then manual ones on top, so
            // manual ones pop first. For example, shuffled A, B and manual M pop as M, B, A.
            var participantsQueue = new Stack<ParticipantOnExamDto>(participants.Where(x=>!x.IsManual).Shuffle());
            foreach (var manualParticipant in participants.Where(x => x.IsManual))
            {
                participantsQueue.Push(manualParticipant);
            }
            while (participantsQueue.Any())
            {
                var participant = participantsQueue.Pop();
                var unseatedPlaces =
                    bunches
                        .Where(x => x.LimitPotencial == participant.LimitPotencial)
                        .Where(x => x.ExamGlobalId == participant.ExamGlobalId)
                        .Where(x => x.IsEmpty);
                if (participant.IsManual)
                {
                    unseatedPlaces = unseatedPlaces
                        .Where(x => x.AuditoriumId == participant.AuditoriumId);
                }
                // The free place with the lowest Queue is taken among those matching the
                // participant's LimitPotencial and exam, and for manual participants also their
                // AuditoriumId.
                var seatPlace = unseatedPlaces.OrderBy(x => x.Queue).FirstOrDefault();

                if (seatPlace == null)
                {
                    // Throwing ends enumeration, and places already seated and yielded stay
                    // seated.
                    throw new ApplicationException("Недостаточно мест в группах для рассадки участников");
                }
                seatPlace.SeatParticipant(participant);
                yield return seatPlace;
            }
        }
        #endregion
    }
}
