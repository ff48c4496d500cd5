/*
 * Builds a per-station summary of a voice-exam seating run from three sources: the seating
 * executor's results passed in, the station entity, and two queries scoped to this station alone.
 * Deficits, required positions, the GEK count and the success flag come from the results. Seated
 * participants and secretaries come from the station. Each auditorium bunch in the results then
 * adds its appointment items through a collector built over the same results.
 */
namespace RBD.Client.Domain.Stations.StationEntityActions
{
    using System.Linq;
    using AuditoriumBunches.Collectors;
    using RBD.Common.Enums;
    using Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;
    using Participants;
    using Private.Queryes.Entities;
    using Queryes.Entities;
    using SeatingQueries;
    using Workers;

    public class GenerateSeatReportStationCollect : IStationCollect<VoiceSeatingStationResults>
    {
        /// <summary>
        /// Seating run output, also handed to every bunch collector created in Collect, so the
        /// summary and the auditorium items describe the same run.
        /// </summary>
        private readonly SeatExecutorResults _seatResults;
        private readonly IStandardAndVoiceSeatParameters _parameters;

        public GenerateSeatReportStationCollect(SeatExecutorResults seatResults, IStandardAndVoiceSeatParameters parameters)
        {
            _seatResults = seatResults;
            _parameters = parameters;
        }

        public VoiceSeatingStationResults Collect(StationEntity station)
        {
            // Both this query and the participants query take the exam ids from the parameters and
            // a one-element station array, so they return rows for this station only.
            var getWorkerSpecQuery = new GetStationWorkerPositionWithSpecQuery(_parameters.ExamGlobalIds,
                                                                                new[] { station.StationId });
            // ParticipantSeatedCount sums only counts flagged VoiceExam; for example, counts of 12
            // (voice) and 30 (not voice) give 12. MissingWorkerPositions keeps the positions of
            // result workers marked IsRequired, and AuthorizedGekCount counts result workers with
            // the GekMember position.
            var result = new VoiceSeatingStationResults
                             {
                                   DeficitPlaces = _seatResults.DeficitPlaces.ToList(),
                                   ParticipantWithoutGiaAllowed =
                                       new ParticipantsWithoutGiaAllowed(_parameters.ExamGlobalIds,
                                                                         new[] { station.StationId }).Execute(),
                                   StationId = station.StationId,
                                   WorkersInAuditoriumCount = station.Workers.Count(x => x.Position == WorkerPositionCode.Secretary),
                                   WorkersSpecializationWarnings = getWorkerSpecQuery.Execute().ToList(),
                                   MissingWorkerPositions =
                                       _seatResults.Workers.Where(x => x.IsRequired).Select(x => x.Position).ToArray(),
                                   ParticipantSeatedCount =
                                       station.ParticipantCounts.Where(x=>x.VoiceExam).Sum(x=>x.ParticipantCount),
                                   StationName = station.StationName,
                                   IsSuccessful = _seatResults.IsSuccessful,
                                   AuthorizedGekCount = _seatResults.Workers.Count(x => x.Position == WorkerPositionCode.GekMember),
                             };

            // Items from every bunch are appended, in bunch order, to the AuditoryItems list the
            // new result already holds.
            foreach (var x in _seatResults.Bunches)
            {
                result.AuditoryItems.AddRange(x.Collect(new GetAuditoriumAppoinEntityBunchCollector(_seatResults)));
            }

            return result;
        }
    }
}
