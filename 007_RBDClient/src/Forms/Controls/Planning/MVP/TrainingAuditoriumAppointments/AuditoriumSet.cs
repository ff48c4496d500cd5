/*
 * Holds a fixed collection of station auditoriums and reports their total places, how many rooms
 * there are and the smallest room. Add and Except never change a set; each builds a new set from a
 * copied list, so the minimizers can try alternatives from one shared starting set. GetPlaces
 * passes the rooms, largest first, to a PlacesGroup sized for the requested number of places.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.Entities;
using System.Collections.ObjectModel;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    public class AuditoriumSet
    {
        public static AuditoriumSet Create(IList<StationAuditoriumEntity> auditoriums)
        {
            return new AuditoriumSet(auditoriums);
        }

        public AuditoriumSet(IList<StationAuditoriumEntity> auditoriums)
        {
            // The read-only wrapper keeps the caller's list rather than a copy, so that list
            // should not be changed afterwards.
            Auditoriums = new ReadOnlyCollection<StationAuditoriumEntity>(auditoriums);
        }

        private AuditoriumSet()
        {
            Auditoriums = new ReadOnlyCollection<StationAuditoriumEntity>(new List<StationAuditoriumEntity>());
        }

        /// <summary>
        /// A starting point with no rooms; MinimizePlaces grows its first variant from it.
        /// </summary>
        public static AuditoriumSet Empty = new AuditoriumSet();

        public ReadOnlyCollection<StationAuditoriumEntity> Auditoriums { get; private set; }

        public int SummaryPlaces
        {
            get
            {
                return Auditoriums.Sum(x => x.PlaceCount);
            }
        }

        public int AuditoriumCount
        {
            get
            {
                return Auditoriums.Count;
            }
        }

        public StationAuditoriumEntity SmallerAuditorium
        {
            get
            {
                // Returns the default value when the set has no rooms.
                return Auditoriums.OrderBy(x => x.PlaceCount).FirstOrDefault();
            }
        }

        public AuditoriumSet Add(StationAuditoriumEntity auditorium)
        {
            var list = new List<StationAuditoriumEntity>(Auditoriums);
            list.Add(auditorium);

            return new AuditoriumSet(list);
        }

        public AuditoriumSet Except(StationAuditoriumEntity auditorium)
        {
            // Throws IndexOutOfRangeException when the room is not in the set; Remove then drops
            // only its first occurrence.
            if (!Auditoriums.Contains(auditorium)) throw new IndexOutOfRangeException("Нет указанной аудитории");
            var list = new List<StationAuditoriumEntity>(Auditoriums);
            list.Remove(auditorium);

            return new AuditoriumSet(list);
        }

        public override string ToString()
        {
            // Example: rooms of 30, 10 and 20 places give "60 (30+20+10)".
            var names = string.Join("+", Auditoriums.OrderByDescending(x => x.PlaceCount).Select(x => x.PlaceCount.ToString()).ToArray());
            return string.Format("{0} ({1})", SummaryPlaces, names);
        }

        public PlacesGroup GetPlaces(int qwont)
        {
            if (qwont > SummaryPlaces)
                throw new ApplicationException("Недостаточно мест в группе аудиторий");

            var result = new PlacesGroup(qwont);
            foreach (var item in Auditoriums.OrderByDescending(x => x.PlaceCount))
            {
                result.AddAuditorium(item);
            }
            return result;
        }
    }
}
