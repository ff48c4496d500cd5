/*
 * Returns the first bunch, in the given order, that is either empty or still has free places and
 * holds reservations for the requested exam only. Returns null when no bunch fits.
 */
using System.Collections.Generic;
using RBD.Client.Domain.Stations.AuditoriumBunches.Collectors;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.VoiceAuditoriumSelectors
{
    /// <summary>
    /// Селектор для отдельных аудиторий
    /// </summary>
    public class ApartAuditoriumBunchSelector : IAuditoriumBunchSelectors
    {
        public AuditoriumBunchBase FindBunch(IEnumerable<AuditoriumBunchBase> bunches, int examGlobalId)
        {
            foreach (var bunch in bunches)
            {
                if (bunch.IsEmpty)
                {
                    return bunch;
                }

                int reserved = bunch.Collect(new GetEmptyPlaceCountBunchCollector(examGlobalId));
                if (reserved > 0 && bunch.ReservedExamIds.Length == 1 && bunch.ReservedExamIds[0] == examGlobalId) //либо пустая аудитория, либо есть резерв
                {
                    return bunch;
                }
            }
            return null;
        }
    }
}
