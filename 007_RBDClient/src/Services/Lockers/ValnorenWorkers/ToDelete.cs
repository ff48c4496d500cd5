namespace RBD.Client.Services.Lockers.ValnorenWorkers
{
    using System;

    using RBD.Client.Domain;
    using RBD.Client.Services.Lockers.Common;
    using RBD.Client.Services.Lockers.StationWorkers;
    using RBD.Common.Enums;

    /// <summary>
    /// The to delete.
    /// </summary>
    class ToDelete : StationWorkerLockedBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ToDelete"/> class.
        /// </summary>
        /// <param name="workerId">
        /// The worker id.
        /// </param>
        public ToDelete(Guid workerId)
            : base(workerId)
        {
        }

        /// <summary>
        /// The is station worker has certificate.
        /// </summary>
        /// <returns>
        /// The <see cref="LockType"/>.
        /// </returns>
        [CheckMethod]
        public LockType IsStationWorkerHasCertificate()
        {
            // Deletion is locked by the same certificate rule as editing, so a worker who holds a
            // certificate can be neither changed nor removed.
            return RbdValnorenWorkers.IsValnorenWorkerHasCertificate(this.WorkerId);
        }
    }
}
