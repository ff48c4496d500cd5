/*
 * Extends the shaper to trim a taken group toward a required place count, returning trimmed
 * auditoriums to the shared pool for later calls.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.Entities;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations.AuditoriumShapers
{
    public class VoiceGroupShaperAdvanced: VoiceGroupShaper
    {
        public VoiceGroupShaperAdvanced(IEnumerable<StationAuditoriumEntity> auditoriums): base(auditoriums)
        {
        }

        public IEnumerable<StationAuditoriumEntity> GetNext(LimitPotencial limitPotencial, int placeCount)
        {
            var list = GetNext(limitPotencial).ToList();
            if (!list.Any()) return new StationAuditoriumEntity[0];
            var total = list.Sum(x => x.VoiceVolume);
            // Drops the smallest-volume auditorium while the total stays at least placeCount. With
            // volumes 10, 6 and 4 and a placeCount of 15, it drops 4 (total 16), then stops
            // because dropping 6 would leave 10.
            while (total > placeCount && list.Count > 1)
            {
                var first = list.OrderBy(x => x.VoiceVolume).First();
                var tmpList = list.ToList();
                tmpList.Remove(first);
                var newTotal = tmpList.Sum(x => x.VoiceVolume);
                if (newTotal >= placeCount)
                {
                    list = tmpList;
                    total = list.Sum(x => x.VoiceVolume);
                    // Returned to the pool so a later GetNext can hand it out again.
                    Auditoriums.Add(first);
                }
                else break;
            }
            return list;
        }
    }
}
