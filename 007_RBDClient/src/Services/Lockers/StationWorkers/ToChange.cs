/*
 * Checks that can block changing a station worker's record: auto-seating, PPE export, blanks and a
 * certificate. Each is a static RbdStationWorkers query on WorkerId.
 */
using System;
using RBD.Client.Domain;
using RBD.Client.Services.Lockers.Common;
using RBD.Common.Enums;

namespace RBD.Client.Services.Lockers.StationWorkers
{
    /// <summary>
    /// Проверки на документ члена ГЭК
    /// </summary>
    internal class ToChange : StationWorkerLockedBase
    {
        public ToChange(Guid workerId) : base(workerId)
        {
        }


        [CheckMethod ]
        public LockType IsStationWorkerInAutoSeating()
        {
            // Auto-seating is checked here for the worker as a whole, not per subject as in the
            // subject checks.
            return RbdStationWorkers.IsStationWorkerInAutoSeating(WorkerId);
        }


        [CheckMethod ]
        public LockType IsStationWorkerExportedToPpe()
        {
            return RbdStationWorkers.IsStationWorkerExportedToPPE(WorkerId);
        }


        [CheckMethod ]
        public LockType IsStationWorkerHasBlanks()
        {
            return RbdStationWorkers.IsStationWorkerHasBlanks(WorkerId);
        }

        /// <summary>
        /// The delete set runs these same four queries and adds a busy-on-exam check.
        /// </summary>
        [CheckMethod ]
        public LockType IsStationWorkerHasCertificate()
        {
            return RbdStationWorkers.IsStationWorkerHasCertificate(WorkerId);
        }
    }
}
