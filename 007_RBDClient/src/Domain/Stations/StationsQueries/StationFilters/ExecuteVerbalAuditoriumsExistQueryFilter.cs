/*
 * Builds a station filter condition that keeps stations which do, or do not, have an auditorium
 * with DeleteType 0 and the voice exam form flag set.
 */
namespace RBD.Client.Domain.Stations.StationsQueries.StationFilters {
    using RBD.Client.Components;
    using RBD.Common;

    public class ExecuteVerbalAuditoriumsExistQueryFilter : IStationQueryFilter {

        private readonly bool _executeVerbalExists;

        public ExecuteVerbalAuditoriumsExistQueryFilter(bool executeVerbalExists) {
            _executeVerbalExists = executeVerbalExists;
        }

        public string GetWhereString() {
            // {1} takes "exists" or "not exists" from the flag, and {0} takes the voice flag test
            // from SqlHelper. The subquery refers to st.StationID, so it works only where the
            // station table is aliased st.
            return string.Format(@"{1} (SELECT *
						FROM rbd_Auditoriums au
						WHERE au.StationID = st.StationID
							AND au.DeleteType = 0
							AND {0})", SqlHelper.FlagIsSet<RBD.Common.Enums.ExamForm>("au.ExamForm",RBD.Common.Enums.ExamForm.Voice),
                _executeVerbalExists? "exists" : "not exists");
        }
    }
}
