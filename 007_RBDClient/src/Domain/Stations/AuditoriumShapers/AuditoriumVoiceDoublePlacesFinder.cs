/*
 * Returns the first two auditoriums, in input order, that have exactly two voice places, or an
 * empty array when fewer than two exist.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.Entities;

namespace RBD.Client.Domain.Stations.AuditoriumShapers
{
    public class AuditoriumVoiceDoublePlacesFinder : IAuditoriumVoieGroupSelector
    {
        #region Interface Implementations (1)

        public IEnumerable<StationAuditoriumEntity> Find(IEnumerable<StationAuditoriumEntity> auditoriums)
        {
            var twoPlacesAuditories = auditoriums.Where(x => x.PlaceCountVoice == 2).ToArray();

            // A lone match still gives an empty result, never a single item; with five matches
            // only the first two are returned.
            if (twoPlacesAuditories.Length >= 2)
            {
                return twoPlacesAuditories.Take(2);
            }

            return new StationAuditoriumEntity[0];
        }

        #endregion Interface Implementations
    }
}
