/*
 * Reports how many places a bunch has reserved for the written part of one exam, sending both
 * bunch kinds through the same private overload.
 */
using System.Linq;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.Collectors
{
    public class GetReservedPlaceOnExamBunchCollector : IAuditoriumBunchCollector<int>
    {
        readonly int _examGlobalId;

        public GetReservedPlaceOnExamBunchCollector(int examGlobalId)
        {
            _examGlobalId = examGlobalId;
        }

        public int Execute(AuditoriumBunch bunch)
        {
            return Execute((AuditoriumBunchBase)bunch);
        }

        public int Execute(AuditoriumBunchSingleton bunch)
        {
            return Execute((AuditoriumBunchBase)bunch);
        }

        int Execute(AuditoriumBunchBase bunch)
        {
            // Only the first appointment whose written exam matches is counted; 0 is supplied to
            // Return for the case where none matches.
            return
                bunch.Appointments
                    .FirstOrDefault(x => x.WrittenExamGlobalId == _examGlobalId)
                    .Return(x => x.PlaceCount, 0);
        }
    }
}
