/*
 * Station filter on the IsTom column: true gives "st.IsTom = 1" and false gives "st.IsTom = 0".
 */
namespace RBD.Client.Domain.Stations.StationsQueries.StationFilters {
    public class StationIsTomQueryFilter : IStationQueryFilter {
        private readonly bool _isTom;

        public StationIsTomQueryFilter(bool isTom) {
            _isTom = isTom;
        }

        public string GetWhereString() {
            return string.Format("st.IsTom = {0}", _isTom? 1 : 0);
        }
    }
}
