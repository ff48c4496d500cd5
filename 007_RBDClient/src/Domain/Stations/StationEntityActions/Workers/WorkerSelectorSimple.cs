/*
 * Returns the first worker whose position matches the slot, or null. It never forwards, so any
 * selector linked after it is unreachable.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.SeatingServices.Entity;

namespace RBD.Client.Domain.Stations.StationEntityActions.Workers
{
    #region WorkerSelectorSimple

    public class WorkerSelectorSimple : WorkerSelectorBase
    {
        public override WorkerEntitySeating GetWorker(IEnumerable<WorkerEntitySeating> workers, WorkerRequiredEntity workerRequired)
        {
            return workers.FirstOrDefault(x => x.Position == workerRequired.Position);
        }
    }

    #endregion
}
