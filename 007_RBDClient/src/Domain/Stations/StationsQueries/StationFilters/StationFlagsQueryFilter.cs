/*
 * Station filter that tests the given StationFlags values against st.StationFlags through
 * SqlHelper.FlagIsSet. That helper decides how several flags combine into one condition.
 */
namespace RBD.Client.Domain.Stations.StationsQueries.StationFilters {
    using RBD.Client.Components;
    using RBD.Common.Enums;

    public class StationFlagsQueryFilter : IStationQueryFilter {
        private readonly StationFlags[] _stationFlags;

        public StationFlagsQueryFilter(StationFlags[] stationFlags) {
            _stationFlags = stationFlags;
        }

        public string GetWhereString() {
            return SqlHelper.FlagIsSet("st.StationFlags", _stationFlags);
        }
    }
}
