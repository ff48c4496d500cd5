/*
 * Builds a per-station summary of seating results. The constructor indexes stations and
 * participant records by station id, then marks each non-error station Complete or NotComplete.
 * Callers can later attach per-station lists of participants without permission and with negative
 * decisions, and add extra station ids. GetBadStations merges those ids with every station not
 * marked Complete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Participants;

namespace RBD.Client.Services.SeatingServices.Entity {
    public class SeatingReport {
        public Dictionary<Guid, StationEntitySeating> Stations { get; protected set; }
        protected Dictionary<Guid, IEnumerable<ParticipantEntitySeating>> Participants { get; set; }

        public SeatingReport(IEnumerable<StationEntitySeating> stations, IEnumerable<ParticipantEntitySeating> Participants) {
            AddonBadStations = new List<Guid>();

            // Duplicate station ids keep only the first matching entity. The dictionary holds the
            // same objects as the input, so the status changes made below can be read through it.
            Stations = stations
                            .Select(x => x.StationId)
                            .Distinct()
                            .ToDictionary(x => x, y => stations.FirstOrDefault(z => z.StationId == y));

            // Each value is a deferred Where over the passed sequence, so it is re-run against
            // that sequence on every enumeration.
            this.Participants = Participants
                                    .Select(x => x.StationId)
                                    .Distinct()
                                    .ToDictionary(x => x, y => Participants
                                                                .Where(z => z.StationId == y));

            // Stations already in Error keep that status. Example: a station with participant
            // records of counts 0 and 5 and no worker problems gets participantsCount 1 and
            // becomes Complete. With only the 0 record it becomes NotComplete.
            foreach (var station in stations.Where(x => x.Complete != SeatingCompleteStatus.Error)) {
                var participantsCount = Participants.Count(x => x.StationId == station.StationId && x.ParticipantCount > 0);
                var anyNotCompleteAppoint = station.WorkerNotComplete   ||
                                            station.IsChemicalExpertAppointIncomplete() ||
                                             station.WorkerInHolidays.Any();
                station.Complete = participantsCount == 0 || anyNotCompleteAppoint ? SeatingCompleteStatus.NotComplete : SeatingCompleteStatus.Complete;
            }

        }


        public StationEntitySeating StationInfo(Guid StationId) {
            // An unknown id gives null rather than an exception, while ParticipantInfo gives an
            // empty array instead.
            return !Stations.ContainsKey(StationId) ? null : Stations[StationId];
        }


        public IEnumerable<ParticipantEntitySeating> ParticipantInfo(Guid StationId) {
            return !Participants.ContainsKey(StationId) ? new ParticipantEntitySeating[] { } : Participants[StationId];
        }


        /// <summary>
        /// Overwrites both lists on every indexed station. A station with no matching entries gets
        /// an empty list.
        /// </summary>
        public void AddParticipantsWithoutGiaAllowed(IEnumerable<ParticipantExamStationEntity> participantsWithoutGia
            , IEnumerable<ParticipantExamStationEntity> participantsWithNegative) {
            foreach (var station in Stations) {
                station.Value.ParticipantsWithoutGiaAllowed = participantsWithoutGia.Where(x => x.StationID == station.Key).ToList();
                station.Value.ParticipantsWithNegativeDecisions = participantsWithNegative.Where(x => x.StationID == station.Key).ToList();
            }
        }

        private IEnumerable<Guid> AddonBadStations;
        public Guid[] GetBadStations() {
            // Both Error and NotComplete stations count here. Union also drops ids that appear in
            // both sources.
            return Stations.Values.Where(x => x.Complete != SeatingCompleteStatus.Complete).Select(x => x.StationId).Union(AddonBadStations).ToArray();
        }

        /// <summary>
        /// Replaces any ids added earlier instead of appending to them.
        /// </summary>
        public void AddBadStations(IEnumerable<Guid> addonBadStations) {
            AddonBadStations = addonBadStations;
        }
    }
}
