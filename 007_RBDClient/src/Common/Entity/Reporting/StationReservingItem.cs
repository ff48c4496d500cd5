/*
 * Holds one report row for a group identified by strings, with registered people and place,
 * reserved and appointed counts.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class StationReservingItem
    {
        public string GroupId { get; set; }
        public string GroupCode { get; set; }
        public string GroupName { get; set; }

        public int DummyId { get { return 1; } }

        public Int64 PeopleRegistered { get; set; }
        public Int64 PlacesCount { get; set; }
        public Int64 Reserved { get; set; }

        public Int64 WantPlacesTemp { get; set; }
        /// <summary>
        /// Clamps a zero or negative WantPlacesTemp to 0; for example, -5 gives 0 and 12 stays 12.
        /// </summary>
        public Int64 WantPlaces { get { return WantPlacesTemp > 0 ? WantPlacesTemp : 0; } }
        public Int64 ReservedOther { get; set; }
        public Int64 EmptyPlaces { get; set; }
        public Int64 AppointedPlaces { get; set; }
    }
}
