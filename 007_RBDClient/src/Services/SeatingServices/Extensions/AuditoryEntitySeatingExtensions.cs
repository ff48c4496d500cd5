/*
 * Extension helpers for seating that reorder each station's auditory lists by a fill order and
 * split an auditory's places into two checkerboard groups. They also derive per-auditory figures:
 * exam ids with seated participants, laborant and interlocutor counts, and workers of a given
 * position. GetExamIds feeds both AppointmentWorkerPolicy counts.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.StationWorkers;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Common.Enums;

namespace RBD.Client.Services.SeatingServices.Extensions
{
    public static class AuditoryEntitySeatingExtensions
    {
        /// <summary>
        /// Sorts the specified order.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="order">The order.</param>
        public static void SortBy(this IEnumerable<StationEntitySeating> items, AuditoriumFillOrder order)
        {
            // Every handled order sorts by AuditoryAppointStatus descending first; each pair of
            // enum values shares one secondary key, and any other value leaves the lists
            // untouched.
            switch (order)
            {
                case AuditoriumFillOrder.None:
                case AuditoriumFillOrder.WaitersDesc:
                    // Each station's Auditory is replaced by a newly built sorted list rather than
                    // sorted in place.
                    items.Do(x => x.Auditory = x.Auditory.OrderByDescending(z => z.AuditoryAppointStatus).ToList());
                    break;
                case AuditoriumFillOrder.AudNumAsc:
                case AuditoriumFillOrder.WaitersCodeAsc:
                    items.Do(x => x.Auditory = x.Auditory.OrderByDescending(z => z.AuditoryAppointStatus).ThenBy(z => z.AuditoryCode).ToList());
                    break;
                case AuditoriumFillOrder.VolDesc:
                case AuditoriumFillOrder.WaitersVolumeDesc:
                    items.Do(x => x.Auditory = x.Auditory.OrderByDescending(z => z.AuditoryAppointStatus).ThenByDescending(z => z.Volume).ToList());
                    break;
                case AuditoriumFillOrder.VolAsc:
                case AuditoriumFillOrder.WaitersVolumeAsc:
                    items.Do(x => x.Auditory = x.Auditory.OrderByDescending(z => z.AuditoryAppointStatus).ThenBy(z => z.Volume).ToList());
                    break;
            }
        }

        /// <summary>
        /// Allows the places.
        /// </summary>
        /// <param name="auditory">The auditory.</param>
        /// <returns></returns>
        public static Tuple<int, PlacesEntitySeating[]>[] AllowPlaces(this AuditoryAppointSeating auditory)
        {
            HashSet<PlacesEntitySeating> place1 = new HashSet<PlacesEntitySeating>();
            HashSet<PlacesEntitySeating> place2 = new HashSet<PlacesEntitySeating>();
            
            auditory.Do(z =>
                {
                    // Checkerboard split: a place joins place1 when Row and Col have the same
                    // parity, e.g. (2,4) or (1,3), while (1,2) does not.
                    place1.UnionWith(z.Places.Where(x => ((x.Row % 2 == 0) && (x.Col % 2 == 0)) || ((x.Row % 2 != 0) && (x.Col % 2 != 0))));
                    // Places already collected into place1 from any earlier item are excluded, and
                    // both sets drop duplicates, so no place lands in both groups.
                    place2.UnionWith(z.Places.Except(place1));
                });
            
        // The first tuple is the same-parity group and the second is the rest; since both come
        // from hash sets, array order is not defined.
        return new[]
                   {
                       new Tuple<int, PlacesEntitySeating[]>(place1.Count(), place1.ToArray()),
                       new Tuple<int, PlacesEntitySeating[]>(place2.Count(), place2.ToArray()),
                   };
        }

        public static int[] GetExamIds(this AuditoryEntitySeating entity)
        {
            // Only appointments with at least one seated participant contribute their exam id.
            return entity.AuditoryAppoint.Where(x=>x.ParticipantsSeat>0).Select(x => x.ExamGlobalId).ToArray();
        }

        /// <summary>
        /// Необходимо лаборантов
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static int LaborantsNeeded(this AuditoryEntitySeating entity)
        {
            return AppointmentWorkerPolicy.GetLaborantCount(GetExamIds(entity));
        }

        /// <summary>
        /// Необходимо собеседников
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static int GetInterlocutorNeeded(this AuditoryEntitySeating entity)
        {
            try
            {
                // Any exception here, including from the ExamFormatCode cast or the policy call,
                // yields 0 interlocutors.
                return AppointmentWorkerPolicy.GetInterlocutorCount(GetExamIds(entity), (ExamFormatCode)entity.ExamFormatCode);
            }
            catch 
            {
            
                return 0;
            }
        }

        /// <summary>
        /// Возврашает работников класса
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        public static ReadOnlyCollection<WorkerEntitySeating> GetWorkers(this AuditoryEntitySeating entity, WorkerPositionCode position)
        {
            // The matches are copied into a list, so the returned read-only view does not follow
            // later changes to Workers.
            var res = entity.Workers.Where(x=>x.Position==position).ToList();

            return new ReadOnlyCollection<WorkerEntitySeating>(res);
        }
    }
}
