using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.AuditoriumBunches.Collectors;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.VoiceAuditoriumSelectors
{
    /// <summary>
    /// Селектор гибких групп, содержащих расположенные аудитории.
    /// </summary>
    public class MixAuditoriumBunchSelector : IAuditoriumBunchSelectors
    {
        /// <summary>
        /// Полный поиск гибкой группы экзамена.
        /// </summary>
        public AuditoriumBunchBase FindBunch(IEnumerable<AuditoriumBunchBase> bunches, int examGlobalId)
        {
            // Bunches are taken in the order given, and the first one with at least one free seat
            // for this exam is returned. If none has a free seat, the result is null. Each bunch
            // gets its own new collector.
            return bunches.FirstOrDefault(x => x.Collect(new GetEmptyPlaceCountBunchCollector(examGlobalId)) > 0);
        }
    }
}
