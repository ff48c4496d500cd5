/*
 * Chooses the smallest auditorium with at least the requested number of places, breaking ties by
 * AuditoriumCode, or returns null if none is large enough. For example, sizes 20, 30 and 30 with
 * volume 25 give the 30-place auditorium with the lower code.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.Entities;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.VoiceAuditoriumSelectors
{
    public class AuditoriumByVolumeBigFinder : IAuditoriumByVolumeSelector
    {
        public virtual StationAuditoriumEntity Find(IEnumerable<StationAuditoriumEntity> auditoriums, int volume)
        {
            // ищем все аудиториии самого маленького размера из тех которые больше необходимого объема
            var test = auditoriums.Where(x => x.PlaceCount >= volume).ToArray();
            return  test.Any()?
                test.OrderBy(x => x.PlaceCount).ThenBy(x => x.AuditoriumCode).First() : null;
        }
    }
}
