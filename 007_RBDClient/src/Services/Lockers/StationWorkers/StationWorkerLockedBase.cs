/*
 * Base for the station-worker check sets, storing the worker id that their domain queries receive.
 */
using System;
using RBD.Client.Services.Lockers.Common;

namespace RBD.Client.Services.Lockers.StationWorkers
{
    internal abstract class StationWorkerLockedBase : LockedBase
    {
        protected Guid WorkerId;

        protected StationWorkerLockedBase(Guid workerId)
        {
            WorkerId = workerId;
        }
    }
}
