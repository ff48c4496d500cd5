/*
 * Builds new auditorium bunches for a station from auditoriums that have no appointment and are
 * not already in a bunch, and appends them to the station's existing bunches.
 */
using System.Linq;
using RBD.Client.Domain.Private.Queryes.Entities;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.AuditoriumBunches;
using RBD.Client.Domain.Stations.Entities;

namespace RBD.Client.Domain.Stations.StationEntityActions
{
    public class StationGenerateGroupsAction : IStationAction
    {
        private readonly string _examDate;

        public StationGenerateGroupsAction(string examDate)
        {
            _examDate = examDate;
        }

        /// <summary>
        /// Virtual, so a subclass can replace the whole grouping step.
        /// </summary>
        public virtual void Execute(StationEntity station)
        {
             var auditoriums = station.Auditoriums.Where(x=>!x.IsAppointmentAny);

            // Materialised once so the filter below does not rerun the collector for every
            // auditorium it checks.
            var useAuditoriumInBunches = station.Collect(new UseAuditoriumsStationCollect()).ToArray();

            // Contains uses the auditorium type's equality, so only auditoriums that compare equal
            // to one already in a bunch are dropped.
            auditoriums = auditoriums.Where(x => !useAuditoriumInBunches.Contains(x));
            AuditoriumBunchMaker generator = new AuditoriumBunchMaker(auditoriums, _examDate);

            var bunches = (generator.ConstructBunch());

            station.AuditroiumBunches.AddRange(bunches.OfType<AuditoriumBunchBase>());
        }
    }
}
