/*
 * The broadest station check set: seating, blanks and PPE export, each a static RbdStations query
 * on StationId. It joins the code-change checks with the blanks check used for ordinary changes.
 */
using System;
using RBD.Client.Domain;
using RBD.Client.Services.Lockers.Common;
using RBD.Common.Enums;


namespace RBD.Client.Services.Lockers.Stations
{
    /// <summary>
    /// Проверки на сдачу ППЭ
    /// </summary>
    internal class Locked : StationLockedBase
    {
        public Locked(Guid stationId)
            : base(stationId)
        {
        }

        [CheckMethod]
        public LockType IsStationInSeating()
        {
            return RbdStations.IsStationInSeating(StationId);
        }

        [CheckMethod]
        public LockType IsStationHasBlanks()
        {
            return RbdStations.IsStationHasBlanks(StationId);
        }

        [CheckMethod]
        public LockType IsStationExportedToPpe()
        {
            return RbdStations.IsStationExportedToPPE(StationId);
        }

    }
}
