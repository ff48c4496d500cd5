namespace RBD.Client.Services.Lockers.ValnorenWorkers
{
    using System;

    using RBD.Client.Domain;
    using RBD.Client.Services.Lockers.Common;
    using RBD.Client.Services.Lockers.StationWorkers;
    using RBD.Common.Enums;

    /// <summary>
    /// The to change.
    /// </summary>
    class ToChange : StationWorkerLockedBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ToChange"/> class.
        /// </summary>
        /// <param name="workerId">
        /// The worker id.
        /// </param>
        public ToChange(Guid workerId)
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
            // The check uses the VALNOREN worker certificate lookup, not a station worker one, even
            // though the base class and method name refer to station workers.
            return RbdValnorenWorkers.IsValnorenWorkerHasCertificate(this.WorkerId);
        }
    }
}
