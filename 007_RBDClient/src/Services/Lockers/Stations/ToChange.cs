/*
 * Changing a station is blocked only by existing blanks; seating and PPE export count only for
 * code changes and in the Locked set.
 */
using System;
using RBD.Client.Domain;
using RBD.Client.Services.Lockers.Common;
using RBD.Common.Enums;


namespace RBD.Client.Services.Lockers.Stations
{
    internal class ToChange : StationLockedBase
    {
        public ToChange(Guid stationId)
            : base(stationId)
        {
        }

        [CheckMethod]
        public LockType IsStationHasBlanks()
        {
            return RbdStations.IsStationHasBlanks(StationId);
        }
    }
}
