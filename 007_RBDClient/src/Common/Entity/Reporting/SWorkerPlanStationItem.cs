/*
 * Links a station worker to one station and position and builds "code - name" labels for both,
 * plus the worker's exams as text.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class SWorkerPlanStationItem
    {
        #region Public

        public Guid StationWorkerId { get; set; }
        public int SWorkerPositionCode { get; set; }
        public string SWorkerPositionName { get; set; }
        public string SWorkerPosition
        {
            // Position code 3 with name "Chief" gives "3 - Chief"; a null name leaves "3 - ".
            get { return SWorkerPositionCode + " - " + SWorkerPositionName; }
        }
        public Guid StationId { get; set; }
        public int StationCode { get; set; }
        public string StationName { get; set; }
        public string Station
        {
            get { return StationCode + " - " + StationName; }
        }
        public string Exams { get; set; }

        #endregion
    }
}
