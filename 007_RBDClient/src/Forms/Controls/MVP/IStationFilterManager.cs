/*
 * Supplies the station query filters to apply.
 */
using System.Collections.Generic;
using RBD.Client.Domain.Stations.StationsQueries.StationFilters;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IStationFilterManager
    {
        IEnumerable<IStationQueryFilter> GetFilters();

    }
}
