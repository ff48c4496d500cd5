/*
 * Yields the first auditorium, in input order, with exactly four voice places, or nothing when
 * none has that count.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.Entities;

namespace RBD.Client.Domain.Stations.AuditoriumShapers
{
    public class AuditoriumVoiceQuatroGroupFinder : IAuditoriumVoieGroupSelector
    {
        #region Interface Implementations (1)

        public IEnumerable<StationAuditoriumEntity> Find(IEnumerable<StationAuditoriumEntity> auditoriums)
        {
            // Only the first match is taken; later auditoriums with four places are never
            // returned.
            var auditorium = auditoriums.FirstOrDefault(x => x.PlaceCountVoice == 4);
            
            if (auditorium != null)
            {
                yield return auditorium;
            }
        }

        #endregion Interface Implementations
    }
}
