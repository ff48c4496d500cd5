/*
 * Supplies the text of a where condition for a station query.
 */
namespace RBD.Client.Domain.Stations.StationsQueries.StationFilters
{
    public interface IStationQueryFilter
    {
        string GetWhereString();
    }
}
