/*
 * Picks a set of station auditoriums whose combined seat count reaches a required number while
 * overshooting it as little as the search finds. FindBest builds a greedy starting set, then
 * repeatedly drops that set's smallest room and refills it from strictly smaller rooms, keeping
 * the lowest total seen. GetVariant2 tries ever shorter prefixes of the rooms sorted by size, and
 * GetVariant fills a set from the largest room down.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.Entities;
using RBD.Common.Extensions;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    public class MinimizePlaces
    {
        private readonly List<StationAuditoriumEntity> _auditoriums;

        public MinimizePlaces(IEnumerable<StationAuditoriumEntity> auditoriums)
        {
            _auditoriums = new List<StationAuditoriumEntity>(auditoriums);
        }

        public AuditoriumSet FindBest(int needPlaces)
        {
            // Starting greedy set; a null result here, when the rooms cannot seat everyone, is
            // reported as too few rooms.
            var variant = GetVariant2(AuditoriumSet.Empty, _auditoriums, needPlaces);
            if (variant == null)
                throw new NotEnoughException("Недостаточно аудиторий");
            
            var best = variant;

            // Ends when the working set has been emptied, or earlier on an exact fit.
            while (variant.AuditoriumCount > 0)
            {
                var smaller = variant.SmallerAuditorium;
                variant = variant.Except(smaller);
                                
                // Strictly smaller rooms cannot already be in the working set, whose remaining
                // rooms are all at least as large as the one removed.
                var restAuditoriums = _auditoriums.Where(x => x.PlaceCount < smaller.PlaceCount).ToList();

                var count = restAuditoriums.Count;

                // The pool shrinks to the smallest rooms only; once a pool cannot reach the need,
                // no smaller pool can.
                for (; count > 0; count--)
                {
                    var withoutSmaller2 = restAuditoriums.OrderBy(x => x.PlaceCount).Take(count);
                    var variant2 = GetVariant2(variant, withoutSmaller2.ToList(), needPlaces);
                    if (variant2 == null)
                        break;

                    if (variant2.SummaryPlaces < best.SummaryPlaces)
                        best = variant2;
                }

                // An exact fit cannot be beaten.
                if (best.SummaryPlaces == needPlaces)
                    return best;
            }

            return best;
        }

        private AuditoriumSet GetVariant2(AuditoriumSet variant, List<StationAuditoriumEntity> auditoriums, int needPlaces)
        {
            auditoriums = auditoriums.OrderBy(x => x.PlaceCount).ToList();
            AuditoriumSet best = null;
            // Rooms of 10, 20 and 30 seats with 25 needed: all three give 30, then 20 and 10 give
            // 30, and 10 alone fails, so 30 is returned.
            for (int i = auditoriums.Count; i > 0; i--)
            {
                var list = auditoriums.Take(i).ToList();

                var complex = GetVariant(variant, list, needPlaces);
                if (complex == null)
                    return best;

                if (best == null)
                    best = complex;
                else if (complex.SummaryPlaces < best.SummaryPlaces)
                    best = complex;
            }

            return best;
        }

        private AuditoriumSet GetVariant(AuditoriumSet variant, List<StationAuditoriumEntity> auditoriums, int needPlaces)
        {
            auditoriums = auditoriums.OrderByDescending(x => x.PlaceCount).ToList();

            while (auditoriums.Any())
            {
                var auditorium = auditoriums.First();
                variant = variant.Add(auditorium);
                auditoriums.Remove(auditorium);

                // Null means the given set plus every listed room still falls short.
                if (variant.SummaryPlaces >= needPlaces) return variant;
            }

            return null;
        }
    }
}
