/*
 * Finds the best room set by brute force. Every variant produced by GetAllVariants becomes an
 * AuditoriumSet, the ones with enough places are kept, and GetBestVariant chooses one: by default
 * the fewest places, then the fewest rooms. Subclasses override only that ranking.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.Entities;
using RBD.Common.Extensions;
using RBD.Client.Extensions;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    public class MinimizePlacesAlternative
    {
        protected readonly AuditoriumSet Auditoriums;

        public MinimizePlacesAlternative(IList<StationAuditoriumEntity> auditoriums)
        {
            Auditoriums = AuditoriumSet.Create(auditoriums);
        }

        protected virtual AuditoriumSet GetBestVariant(IEnumerable<AuditoriumSet> variants)
        {
            return variants
                .OrderBy(x => x.SummaryPlaces)
                .ThenBy(x => x.AuditoriumCount)
                .First();
        }

        private bool IsEnough(int needPlaces)
        {
            return Auditoriums.SummaryPlaces >= needPlaces;
        }

        public AuditoriumSet FindBest(int needPlaces)
        {
            // The total check raises NotEnoughException up front. If no variant reaches the need,
            // First in GetBestVariant throws InvalidOperationException instead.
            if (!IsEnough(needPlaces))
                throw new NotEnoughException("Недостаточно аудиторий");

            var variants = Auditoriums.Auditoriums.GetAllVariants().Select(x => AuditoriumSet.Create(x)).ToList();

            var variansForPlaces = variants.Where(x => x.SummaryPlaces >= needPlaces);
            var sessionAuditoriums = GetBestVariant(variansForPlaces);

            return sessionAuditoriums;
        }
    }
}
