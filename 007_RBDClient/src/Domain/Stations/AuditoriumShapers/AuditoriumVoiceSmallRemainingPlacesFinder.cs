/*
 * Yields auditoriums from the largest voice place count to the smallest until their counts
 * together reach at least four, or yields every auditorium if their total stays below four.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.Entities;

namespace RBD.Client.Domain.Stations.AuditoriumShapers
{
    public class AuditoriumVoiceSmallRemainingPlacesFinder : IAuditoriumVoieGroupSelector
    {
        #region Interface Implementations (1)

        public IEnumerable<StationAuditoriumEntity> Find(IEnumerable<StationAuditoriumEntity> auditoriums)
        {
            var remainingAudtiruimGruopPlacesCount = 4;
            
            var filteredAuditoriums = auditoriums.OrderByDescending(x => x.PlaceCountVoice);
            
            foreach (var auditorium in filteredAuditoriums)
            {
                // The auditorium is yielded before its places are subtracted, so the one that
                // reaches the limit is included. For example, counts 1, 2, 3 sort to 3, 2, 1;
                // after the 3 one place remains, after the 2 the count is -1 and the loop stops,
                // yielding 3 and 2.
                yield return auditorium;

                remainingAudtiruimGruopPlacesCount -= auditorium.PlaceCountVoice;
                
                if (remainingAudtiruimGruopPlacesCount <= 0)
                {
                    break;
                }
            }
        }

        #endregion Interface Implementations
    }
}
