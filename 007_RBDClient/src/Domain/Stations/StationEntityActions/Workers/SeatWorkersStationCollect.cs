/*
 * Works out the worker roles a station needs, tries to seat workers for them, and returns the list
 * of requirements rather than the workers that were seated.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Private.Queryes.Entities;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.AuditoriumBunches;

namespace RBD.Client.Domain.Stations.StationEntityActions.Workers
{
    public class SeatWorkersStationCollect:IStationCollect<IEnumerable<WorkerRequiredEntity>>
    {
        private readonly int[] _examGlobalIds;
        private readonly List<AuditoriumBunchBase> _bunches;

        public SeatWorkersStationCollect(int[] examGlobalIds, IEnumerable<AuditoriumBunchBase> bunches)
        {
            _examGlobalIds = examGlobalIds;
            _bunches = new List<AuditoriumBunchBase>(bunches);
        }

        public IEnumerable<WorkerRequiredEntity> Collect(StationEntity station)
        {
            // ToArray runs the lazy requirement iterator once, so the seating action and the
            // caller get the same entity instances.
            var workerRequired = station.Collect(new RequiredWorkerRoleCodeStationCollect(_examGlobalIds, _bunches))
                .ToArray();

            station.Execute(new TrySeatWorkerStationAction(workerRequired));

            return workerRequired;
        }
    }
}
