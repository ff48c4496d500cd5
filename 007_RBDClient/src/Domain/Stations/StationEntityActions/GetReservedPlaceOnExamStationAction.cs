/*
 * Counts the places a station has reserved for one exam, only within auditorium bunches of one
 * limit potential. Each matching bunch reports its own count through
 * GetReservedPlaceOnExamBunchCollector, and the counts are summed.
 */
namespace RBD.Client.Domain.Stations.StationEntityActions
{
    using System.Linq;
    using AuditoriumBunches.Collectors;
    using RBD.Common.Enums;
    using Private.Queryes.Entities;
    using Queryes.Entities;

    public class GetReservedPlaceOnExamStationAction:IStationCollect<int>
    {
        private readonly int _examGlobalId;
        private readonly LimitPotencial _limitPotencial;

        public GetReservedPlaceOnExamStationAction(int examGlobalId, LimitPotencial limitPotencial)
        {
            _examGlobalId = examGlobalId;
            _limitPotencial = limitPotencial;

        }

        public int Collect(StationEntity station)
        {
            // When no bunch has that limit potential the result is 0.
            var bunches = station.AuditroiumBunches.Where(x => x.LimitPotencial == _limitPotencial).ToArray();
            return !bunches.Any()
                       ? 0
                       : bunches.Sum(x => x.Collect(new GetReservedPlaceOnExamBunchCollector(_examGlobalId)));
        }
    }
}
