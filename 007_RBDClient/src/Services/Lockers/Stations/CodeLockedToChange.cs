/*
 * Checks that block changing a station's code: the station being in seating or exported to a PPE.
 * Unlike the Locked and ToChange station sets, this set does not check blanks.
 */
using System;
using RBD.Client.Domain;
using RBD.Client.Services.Lockers.Common;
using RBD.Common.Enums;


namespace RBD.Client.Services.Lockers.Stations
{
    internal class CodeLockedToChange : StationLockedBase
    {
        public CodeLockedToChange(Guid stationId) : base(stationId)
        {
        }

        [CheckMethod]
        public LockType IsStationInSeating()
        {
            return RbdStations.IsStationInSeating(StationId);
        }

        [CheckMethod]
        public LockType IsStationExportedToPpe()
        {
            return RbdStations.IsStationExportedToPPE(StationId);
        }
    }
}
