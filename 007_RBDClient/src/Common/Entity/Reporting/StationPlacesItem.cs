/*
 * Holds one station's report row: its codes and names, plus count and place totals for all, main,
 * video, verbal and prepare-verbal groups. The special and without-video totals are not stored but
 * derived by subtraction from the other figures.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class StationPlacesItem
    {
        public Guid StationId { get; set; }
        public string StationCode { get; set; }
        public string StationName { get; set; }

        public Guid GovernmentId { get; set; }
        public string GovernmentCode { get; set; }
        public string GovernmentName { get; set; }

        public Guid AreaId { get; set; }
        public string AreaCode { get; set; }
        public string AreaName { get; set; }

        public int DummyId { get { return 1; } }

        public Int64 AllCount { get; set; }
        public Int64 AllPlaces { get; set; }

        public Int64 MainCount { get; set; }
        public Int64 MainPlaces { get; set; }

        /// <summary>
        /// Special figures are whatever remains after the main ones; for example, AllCount 10 with
        /// MainCount 7 gives SpecCount 3. No clamping is applied.
        /// </summary>
        public Int64 SpecCount { get { return AllCount - MainCount; } }
        public Int64 SpecPlaces { get { return AllPlaces - MainPlaces;} }

        public Int64 VideoCount { get; set; }
        public Int64 VideoPlaces { get; set; }

        public Int64 VerbalCount { get; set; }
        public Int64 VerbalPlaces { get; set; }

        public Int64 PrepareVerbalCount { get; set; }
        public Int64 PrepareVerbalPlaces { get; set; }

        /// <summary>
        /// Uses the same subtraction against the video figures: AllPlaces 120 with VideoPlaces 90
        /// gives WithoutVideoPlaces 30.
        /// </summary>
        public Int64 WithoutVideoCount { get { return AllCount - VideoCount; } }
        public Int64 WithoutVideoPlaces { get { return AllPlaces - VideoPlaces; } }
    }
}
