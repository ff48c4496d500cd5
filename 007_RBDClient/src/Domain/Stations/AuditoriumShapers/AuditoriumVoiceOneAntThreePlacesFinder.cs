/*
 * Yields the first auditorium with three voice places and then the first with one, each only if
 * present, so the result holds zero, one or two items.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.Entities;

namespace RBD.Client.Domain.Stations.AuditoriumShapers
{
    public class AuditoriumVoiceOneAntThreePlacesFinder : IAuditoriumVoieGroupSelector
    {
        #region Interface Implementations (1)

        public IEnumerable<StationAuditoriumEntity> Find(IEnumerable<StationAuditoriumEntity> auditoriums)
        {
            var auditoriumWithPlaces3 = auditoriums.FirstOrDefault(x => x.PlaceCountVoice == 3);
            
            if (auditoriumWithPlaces3 != null)
            {
                yield return auditoriumWithPlaces3;
            }

            // The source is enumerated a second time here, so a lazily built sequence is evaluated
            // twice. For example, counts 1, 3, 3 yield the first 3 and then the 1, four places in
            // total.
            var auditoriumWithPlaces1 = auditoriums.FirstOrDefault(x => x.PlaceCountVoice == 1);

            if (auditoriumWithPlaces1 != null)
            {
                yield return auditoriumWithPlaces1;
            }
        }

        #endregion Interface Implementations
    }
}
