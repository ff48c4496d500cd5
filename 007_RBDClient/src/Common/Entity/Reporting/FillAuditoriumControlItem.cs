/*
 * Holds per-station counts of auditoriums and exam places, split by whether a room has video. It
 * also derives a display name and two percentage strings from those counts.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class FillAuditoriumControlItem
    {
        public int StationCode { get; set; }
        public string StationName { get; set; }
        public string StationAddress { get; set; }
        public string SchoolName { get; set; }
        /// <summary>
        /// Uses StationName when SchoolName is null or empty, and SchoolName otherwise.
        /// </summary>
        public string SchoolOrStationName { get { return string.IsNullOrEmpty(SchoolName) ? StationName : SchoolName; } }
        public long VideoAuditoriumCount { get; set; }
        public long NotVideoAuditoriumCount { get; set; }
        public long VideoAuditoriumOnExamCount { get; set; }
        public long NotVideoAuditoriumOnExamCount { get; set; }
        public long VideoPlacesOnExamCount { get; set; }
        public long NotVideoPlacesOnExamCount { get; set; }
        /// <summary>
        /// Both fill rates divide by this value, and nothing here ties it to the two per-kind place
        /// counts.
        /// </summary>
        public long AllPlacesOnExamCount { get; set; }
        public string VideoPlacesFillRate
        {
            get
            {
                // Share of places in rooms with video. If AllPlacesOnExamCount is 0, the rate
                // is shown as zero. Example: 30 of 120 gives "25.00 %" under
                // the current culture.
                var fillRate = AllPlacesOnExamCount == 0 ? 0m : VideoPlacesOnExamCount/(Decimal)AllPlacesOnExamCount;
                return fillRate.ToString("P");
            }
        }
        public string NotVideoPlacesFillRate
        {
            get
            {
                // The cast to decimal avoids integer division, so 90 of 120 gives 0.75 before "P"
                // formats it.
                var fillRate = AllPlacesOnExamCount == 0 ? 0m : NotVideoPlacesOnExamCount/(Decimal)AllPlacesOnExamCount;
                return fillRate.ToString("P");
            }
        }
    }
}
