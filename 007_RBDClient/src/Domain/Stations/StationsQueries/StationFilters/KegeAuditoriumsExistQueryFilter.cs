/*
 * Produces a WHERE fragment that keeps stations having, or when false lacking, a non-deleted
 * auditorium whose ExamForm flags include Computer.
 */
using System;
using RBD.Client.Components;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations.StationsQueries.StationFilters
{
    public class KegeAuditoriumsExistQueryFilter : IStationQueryFilter
    {
        private readonly Boolean _kegeExists;

        public KegeAuditoriumsExistQueryFilter(Boolean kegeExists)
        {
            _kegeExists = kegeExists;
        }

        public string GetWhereString()
        {
            // {1} comes first in the text but is the second argument, "exists" or "not exists".
            // The fragment expects the station alias st.
            return string.Format(
                @"{1} (SELECT *
						FROM rbd_Auditoriums au
						WHERE au.StationID = st.StationID
							AND au.DeleteType = 0
							AND {0})",
                SqlHelper.FlagIsSet<ExamForm>("au.ExamForm", ExamForm.Computer),
                _kegeExists ? "exists" : "not exists");
        }
    }
}
