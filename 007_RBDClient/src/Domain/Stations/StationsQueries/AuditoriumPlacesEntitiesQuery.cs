/*
 * Selects the places in the given auditoriums, with their row, column and place type, and leaves
 * out places flagged as bad; the auditorium IDs are supplied through the constructor.
 */
using System;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.Stations.StationsQueries
{
	public class AuditoriumPlacesEntitiesQuery: ReportBaseQuery<AuditotiumPlaceDto>
	{
        public AuditoriumPlacesEntitiesQuery(Guid[] auditoriumIds)
        {
            AuditoriumIds = auditoriumIds;
        }

        protected override string Query
        {
            get
            {
                // COALESCE treats a null IsBad as 0, so places whose flag was never set are still
                // returned.
                return @"SELECT PlacesID, 
                            AuditoriumID, 
                            ""Row"", 
                            Col,
                            PlaceType
                        FROM rbd_Places
                        WHERE AuditoriumID IN (:AuditoriumIds)
                            and COALESCE(IsBad, 0) = 0";
            }
        }

        /// <summary>
        /// The property name matches the :AuditoriumIds placeholder in the query text.
        /// </summary>
        [Parameter]
        public Guid[] AuditoriumIds { get; private set; }
	}
}
