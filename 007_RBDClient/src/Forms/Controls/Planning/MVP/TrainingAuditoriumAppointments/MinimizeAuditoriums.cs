/*
 * Picks rooms with at least the needed places. It first takes the largest rooms until they are
 * enough, then tries to lower the surplus by passing each unused room to
 * AuditoriumsComplexModificator.ReplaceLastAuditorium.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.Entities;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    public class MinimizeAuditoriums
    {
        private readonly IEnumerable<StationAuditoriumEntity> _auditoriums;

        public MinimizeAuditoriums(IEnumerable<StationAuditoriumEntity> auditoriums)
        {
            _auditoriums = new List<StationAuditoriumEntity>(auditoriums);
        }

        public AuditoriumSet FindBest(int needPlaces)
        {
            var first = FindFirst(needPlaces);

            if (first.SummaryPlaces == needPlaces)
                return first;

            // Replacements that still have enough places compete with the first set, so the list
            // is never empty. The stable sort keeps the earlier element on a tied total, so a
            // replacement with an equal total wins over the first set.
            var s = FindBetter(first, needPlaces)
                .Concat(new[] { first })
                .OrderBy(x => x.SummaryPlaces);

            return s.First();
        }

        public AuditoriumSet FindFirst(int needPlaces)
        {
            var origin = _auditoriums.OrderByDescending(x => x.PlaceCount);
            // Example: with rooms of 40, 30 and 20 and 50 needed, 40 is short and 40+30 = 70 is
            // returned. If even all the rooms fall short, NotEnoughException is thrown.
            for (int i = 1; i <= origin.Count(); i++)
            {
                var list = origin.Take(i).ToList();

                var set = AuditoriumSet.Create(list);
                if (set.SummaryPlaces >= needPlaces)
                {
                    return set;
                }
            }

            throw new NotEnoughException("Недостаточно аудиторий");
        }

        private IEnumerable<AuditoriumSet> FindBetter(AuditoriumSet complex, int needPlaces)
        {
            var combination = _auditoriums.Except(complex.Auditoriums);

            foreach (var item in combination)
            {
                var complex2 = AuditoriumsComplexModificator.ReplaceLastAuditorium(complex, item);
                if (complex2.SummaryPlaces < needPlaces)
                    continue;

                yield return complex2;
            }
        }
    }
}
