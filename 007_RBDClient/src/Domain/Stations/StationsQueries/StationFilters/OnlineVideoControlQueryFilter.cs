/*
 * Station filter that matches VideoControl cast to int against 1 when built with true and 0 when
 * built with false. It expects the station table aliased st.
 */
namespace RBD.Client.Domain.Stations.StationsQueries.StationFilters {
    public class OnlineVideoControlQueryFilter : IStationQueryFilter {
        private readonly bool _onlineVideoControl;

        public OnlineVideoControlQueryFilter(bool onlineVideoControl) {
            _onlineVideoControl = onlineVideoControl;
        }

        public string GetWhereString() {
            return string.Format("cast(st.VideoControl as int) = {0}", _onlineVideoControl? 1 : 0);
        }
    }
}
