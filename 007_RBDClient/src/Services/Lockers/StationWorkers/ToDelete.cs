/*
 * Checks that can block deleting a station worker: auto-seating, PPE export, blanks, being busy on
 * an exam, and a certificate. Each is a static RbdStationWorkers query on WorkerId.
 */
using System;
using RBD.Client.Domain;
using RBD.Client.Services.Lockers.Common;
using RBD.Common.Enums;

namespace RBD.Client.Services.Lockers.StationWorkers
{
    /// <summary>
    /// Проверки на удаление члена ГЭК
    /// </summary>
    internal class ToDelete : StationWorkerLockedBase
    {
        public ToDelete(Guid workerId) : base(workerId)
        {
        }



        [CheckMethod ]
        public LockType IsStationWorkerInAutoSeating()
        {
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
        /// Only the delete set checks whether the worker is busy on an exam; the change set does
        /// not run this query.
        /// </summary>
        [CheckMethod ]
        public LockType IsStationWorkerBusyOnExam()
        {
            return RbdStationWorkers.IsStationWorkerBusyOnExam(WorkerId);
        }

        /// <summary>
        /// A certificate blocks deletion as well as change.
        /// </summary>
        [CheckMethod ]
        public LockType IsStationWorkerHasCertificate()
        {
            return RbdStationWorkers.IsStationWorkerHasCertificate(WorkerId);
        }
    }
}
