/*
 * Base for the station check sets, holding the station id that their RbdStations queries receive.
 */
using System;
using RBD.Client.Services.Lockers.Common;

namespace RBD.Client.Services.Lockers.Stations
{
    internal abstract class StationLockedBase : LockedBase
    {
        protected Guid StationId;

        protected StationLockedBase(Guid stationId)
        {
            StationId = stationId;
        }
    }
}
