/*
 * Extension methods that prepare seating data: one reorders each station's auditorium list by a
 * fill order, the other splits an appointment's places into two checkerboard halves with their
 * counts. SortBy changes the items passed in instead of returning a new sequence.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Common.Enums;

namespace RBD.Client.Services.SeatingServices.Entity
{
    public static class AuditoryEntitySeatingExtensions
    {
        /// <summary>
        /// Each item's Auditory is replaced by a new sorted list, so a reference held to the old
        /// list keeps the old order.
        /// </summary>
        public static void SortBy(this IEnumerable<StationEntitySeating> items, AuditoriumFillOrder order)
        {
            // Every case puts higher AuditoryAppointStatus first; any order not listed leaves the
            // lists unchanged.
            switch (order)
            {
                case AuditoriumFillOrder.WaitersDesc:
                    items.Do(x => x.Auditory = x.Auditory.OrderByDescending(z => z.AuditoryAppointStatus).ToList());
                    break;
                case AuditoriumFillOrder.WaitersCodeAsc:
                    items.Do(x => x.Auditory = x.Auditory.OrderByDescending(z => z.AuditoryAppointStatus)
                                                      .ThenBy(z => z.AuditoryCode).ToList());
                    break;
                case AuditoriumFillOrder.WaitersVolumeDesc:
                    items.Do(x => x.Auditory = x.Auditory.OrderByDescending(z => z.AuditoryAppointStatus)
                                                      .ThenByDescending(z => z.Volume).ToList());
                    break;
                case AuditoriumFillOrder.WaitersVolumeAsc:
                    items.Do(x => x.Auditory = x.Auditory.OrderByDescending(z => z.AuditoryAppointStatus)
                                                      .ThenBy(z => z.Volume).ToList());

                    break;
            }
        }

        public static Tuple<int, PlacesEntitySeating[]>[] AllowPlaces(this AuditoryAppointSeating auditory)
        {
            // place1 collects places whose row and column share parity, place2 the rest, like the
            // two colours of a chessboard.
            var place1 = new HashSet<PlacesEntitySeating>();
            var place2 = new HashSet<PlacesEntitySeating>();

            auditory.Do(z =>
                {
                    // For example, (0,0) and (1,3) land here, while (0,1) does not.
                    place1.UnionWith(z.Places.Where(x => (x.Row%2 == 0 && x.Col%2 == 0) ||
                                                         (x.Row%2 != 0 && x.Col%2 != 0)));

                    // Subtracting everything gathered so far in place1 keeps the two sets disjoint
                    // across entries.
                    place2.UnionWith(z.Places.Except(place1));
                });

            // HashSet order is not guaranteed, so the arrays have no set order.
            return new[]
                {
                    new Tuple<int, PlacesEntitySeating[]>(place1.Count(), place1.ToArray()),
                    new Tuple<int, PlacesEntitySeating[]>(place2.Count(), place2.ToArray())
                };
        }

    }
}
