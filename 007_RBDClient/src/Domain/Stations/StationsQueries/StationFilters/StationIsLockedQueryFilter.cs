/*
 * Supplies a where fragment on st.DeleteType for station queries: 15 when constructed with
 * isLocked true, otherwise 0.
 */
namespace RBD.Client.Domain.Stations.StationsQueries.StationFilters
{
    public class StationIsLockedQueryFilter : IStationQueryFilter
    {
        private readonly bool _isLocked;

        public StationIsLockedQueryFilter(bool isLocked)
        {
            _isLocked = isLocked;
        }

        public string GetWhereString()
        {
            return string.Format("st.DeleteType = {0}", this._isLocked ? 15 : 0);
        }
    }
}
