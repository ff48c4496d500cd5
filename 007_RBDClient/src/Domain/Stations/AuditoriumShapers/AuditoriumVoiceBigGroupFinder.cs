/*
 * Picks the auditorium with the fewest voice places among those holding more than four, so the
 * result is one item or none.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.Entities;

namespace RBD.Client.Domain.Stations.AuditoriumShapers
{
    public class AuditoriumVoiceBigGroupFinder : IAuditoriumVoieGroupSelector
    {
        #region Interface Implementations (1)

        /// <summary>
        /// Auditoriumcode        PlaceCount
        /// 002001                15
        /// </summary>
        public IEnumerable<StationAuditoriumEntity> Find(IEnumerable<StationAuditoriumEntity> auditoriums)
        {
            StationAuditoriumEntity auditorium;

            // OrderBy is stable, so auditoriums with equal counts keep their input order. For
            // example, counts 15, 3, 6 sort to 3, 6, 15 and the 6 is yielded.
            var sortedAudtotium = auditoriums.OrderBy(x => x.PlaceCountVoice);
            
            if ((auditorium = sortedAudtotium.FirstOrDefault(x => x.PlaceCountVoice > 4)) != null)
            {
                yield return auditorium;
            }
        }

        #endregion Interface Implementations
    }
}
