/*
 * Builds the report query that lists stations with DeleteType 0, together with their government
 * and area codes and names. BeforeGetQuery fills the {0} slot, adding a station id filter only
 * when StationIds is non-null and has at least one element.
 */
using System;
using System.Linq;
using RBD.Client.Common.Entity.Reporting.Collect;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Reporting.ReportingQueries
{
    public class StationNameItemQuery : ReportBaseQuery<StationNameItem>
    {
        protected override string Query
        {
            get
            {
                return @"SELECT s.StationID,
                        s.StationCode,
                        s.StationName,
                        g.GovernmentCode,
                        g.GovernmentName,
                        a.AreaCode,
                        a.AreaName
                        FROM rbd_stations s
                        JOIN rbd_Governments g ON g.GovernmentID = s.GovernmentID
                        JOIN rbd_Areas a ON a.AreaID = s.AreaID
                        WHERE s.DeleteType = 0
	                        {0}";
            }
        }

        protected override void BeforeGetQuery()
        {
            // The null check comes before Any() because calling Any() on a null array would throw.
            this.SetStrParam(0, this.StationIds != null && this.StationIds.Any(), "AND s.StationID IN (:StationIds)");
        }

        [Parameter]
        public Guid[] StationIds { get; set; }
    }
}
