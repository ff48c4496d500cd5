/*
 * Models an auditorium for seating together with its per-exam appointments. AuditoryEntitySeating
 * holds station and room data, a set of AuditoryAppointSeating entries and worker sets. It derives
 * exam ids, places, seated totals and worker shortages from those entries each time they are read.
 * Each AuditoryAppointSeating keeps a reference back to its auditorium, and setting its seated
 * count on a free auditorium removes the place capacity of that auditorium's other exams. Volume
 * and PlaceUses are both capped at 25 on read, and auditoriums are ordered first by how many exams
 * they serve, then by their sorted exam ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.StationWorkers;
using RBD.Client.Services.SeatingServices.Extensions;
using RBD.Common.Enums;

namespace RBD.Client.Services.SeatingServices.Entity
{
    public class AuditoryEntitySeating: IComparable<AuditoryEntitySeating>
    {
        /// <summary>
        /// Raw value; reads through Volume are capped at 25, so a stored 30 reads back as 25.
        /// </summary>
        private int _volume;
        
        public AuditoryEntitySeating()
        {
            AuditoryAppoint = new HashSet<AuditoryAppointSeating>();
            Workers = new HashSet<WorkerEntitySeating>();
            WorkersFightSeat = new HashSet<WorkerEntitySeating>();
        }

        public Guid StationId { get; set; }

        /// <summary>
        /// Rebuilt from AuditoryAppoint on each read, so duplicate ids collapse and changes made to
        /// the returned set are not kept.
        /// </summary>
        public HashSet<int> ExamGlobalId
        {
            get
            {
                return new HashSet<int>(AuditoryAppoint.Select(x=>x.ExamGlobalId));
            }
        }

        public Guid AuditoryId { get; set; }

        public string AuditoryCode { get; set; }

        public LimitPotencial LimitPotencial { get; set; }

        public AppointStatus AuditoryAppointStatus { get; set; }
        
        public bool IsFree
        {
            get
            {
                return AuditoryAppointStatus == AppointStatus.Free;
            }
        }

        public int Volume
        {
            get { 
                return Math.Min(_volume, 25); 
            }

            set {_volume = value;}
        }

        public bool IsLab { get; set; }

        

        /// <summary>
        /// True when any appointment's stored PlaceUses is above its 25 cap.
        /// </summary>
        public bool WarningPlaceUsesMoreThanFifteen
        {
            get
            {
                return AuditoryAppoint.Any(x => x.WarningPlaceUsesMoreThanFifteen); 
            }
        }

        public HashSet<AuditoryAppointSeating> AuditoryAppoint { get; set; }

        public int ParticipantsSeatAllExams { get
            {
                return AuditoryAppoint.Sum(x=>x.ParticipantsSeat);
            }
        }

        public int AlreadySeat { get; set; }

        public HashSet<WorkerEntitySeating> Workers { get; set; }

        public HashSet<WorkerEntitySeating> WorkersFightSeat { get; set; }

        /// <summary>
        /// Zero when no one is seated through appointments and AlreadySeat is 0; otherwise the
        /// count comes from AppointmentWorkerPolicy.
        /// </summary>
        public int OrganizatorInAuditoriumNeeded
        {
            get { return HasParticipants() ? AppointmentWorkerPolicy.GetOrganizatorInAuditoriumCount() : 0; }
        }

        /// <summary>
        /// Filters WorkersFightSeat lazily, so the result reflects later changes to that set.
        /// </summary>
        public IEnumerable<WorkerEntitySeating> OrganizatorInAuditoriumWorkersFightSeat
        {
            get
            {
                var organizatorsInAuditorium =
                    WorkersFightSeat.Where(x => x.Position == WorkerPositionCode.Organizer);
                return organizatorsInAuditorium;
            }
        }

        /// <summary>
        /// Counts seats assigned through appointments plus AlreadySeat.
        /// </summary>
        private bool HasParticipants()
        {
            return AuditoryAppoint.Sum(x => x.ParticipantsSeat) + AlreadySeat > 0;
        }

        
        [Obsolete("Нужно избавиться, это UI")]
        public Int32 GetWorkerNotEnough(WorkerPositionCode position)
        {
            if (position == WorkerPositionCode.Laborant)
            {
                return LaborantsNotEnough;
            }

            return OrganizatorInAuditoriumNotEnough;
            
        }

        [Obsolete("Нужно избавиться, это UI")]
        public Int32 OrganizatorInAuditoriumNotEnough
        {
            // Clamped at 0, so extra organizers never make the value negative; for example, 2
            // needed and 3 present gives 0.
            get { return Math.Max(OrganizatorInAuditoriumNeeded - this.GetWorkers(WorkerPositionCode.Organizer).Count, 0); }
        }

        [Obsolete("Нужно избавиться, это UI")]
        public Int32 LaborantsNotEnough
        {
            get { return Math.Max(this.LaborantsNeeded() - this.GetWorkers(WorkerPositionCode.Laborant).Count, 0); }
        }

        [Obsolete("Нужно избавиться, это UI")]
        public Int32 InterlocutorsNotEnough
        {
            get { return Math.Max(this.GetInterlocutorNeeded() - this.GetWorkers(WorkerPositionCode.Interlocutor).Count, 0); }
        }

        /// <summary>
        /// Returns a new set on each read, the union of every appointment's Places; places that are
        /// equal under PlacesEntitySeating's equality appear once.
        /// </summary>
        public HashSet<PlacesEntitySeating> Places
        {
            get
            {
                var places = new HashSet<PlacesEntitySeating>();
                AuditoryAppoint.Do(x => places.UnionWith(x.Places));
                return places;
            }
        }

        /// <summary>
        /// Orders first by exam count, then compares the sorted exam ids element by element.
        /// Example: {7} comes before {1, 2}, {1, 4} comes before {1, 5}, and equal sets return 0.
        /// </summary>
        public int CompareTo(AuditoryEntitySeating other)
        {
            if (ExamGlobalId.Count > other.ExamGlobalId.Count)return 1;
            if (ExamGlobalId.Count < other.ExamGlobalId.Count)return -1;
            
            var thisOrder = ExamGlobalId.OrderBy(x => x).ToArray();
            var otherOrder = other.ExamGlobalId.OrderBy(x => x).ToArray();
            for (int i = 0; i < thisOrder.Length; i++)
            {
                if (thisOrder.ElementAt(i) > otherOrder.ElementAt(i)) return 1;
                if (thisOrder.ElementAt(i) < otherOrder.ElementAt(i)) return -1;
            }

            return 0;
        }

        public int ExamFormatCode { get; set; }
    }

    public class AuditoryAppointSeating : IEquatable<AuditoryAppointSeating>
    {
        private int _participantsSeat;
        private int _placeUses;

        /// <summary>
        /// The auditorium must not be null, because the ParticipantsSeat setter reads it.
        /// </summary>
        public AuditoryAppointSeating(AuditoryEntitySeating auditory)
        {
            Auditory = auditory;
            Places = new HashSet<PlacesEntitySeating>();
        }

        /// <summary>
        /// Equality and hashing use this reference, and AuditoryEntitySeating does not override
        /// Equals, so two appointments match only when they point at the same auditorium object.
        /// </summary>
        private AuditoryEntitySeating Auditory { get; set; }

        public int ExamGlobalId { get; set; }

        /// <summary>
        /// Capped at 25 on read; the raw value is kept for WarningPlaceUsesMoreThanFifteen.
        /// </summary>
        public int PlaceUses
        {
            get 
            { 
                return Math.Min(_placeUses, 25);
            }

            set
            {
                _placeUses = value;
            }
        }

        public bool WarningPlaceUsesMoreThanFifteen
        {
            get
            {
                return _placeUses > PlaceUses;
            }
        }

        public HashSet<PlacesEntitySeating> Places { get; set; }

        /// <summary>
        /// Выполняет действие над назначением
        /// </summary>
        public void Do(Action<AuditoryAppointSeating> action)
        {
            action(this);
        }

        /// <summary>
        /// Free places left for this exam, never below 0: PlaceUses 25 with 20 seated gives 5, and
        /// with 27 seated gives 0.
        /// </summary>
        public int PlaceEmpty
        {
            get
            {
                return Math.Max(0,PlaceUses - ParticipantsSeat);
            }
        }

        public int ParticipantsSeat
        {
            get { return _participantsSeat; }
            // On a free auditorium, seating anyone for this exam sets PlaceUses to 0 on the
            // auditorium's other exam appointments. Setting the count back to 0 leaves those
            // appointments unchanged, so capacity taken away here is not restored.
            set
            {
                _participantsSeat = value;
                if (Auditory.IsFree && _participantsSeat > 0)
                    Auditory.AuditoryAppoint.Where(x => x.ExamGlobalId != ExamGlobalId).Do(x => x.PlaceUses = 0);
            }
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(AuditoryAppointSeating)) return false;
            return Equals((AuditoryAppointSeating)obj);
        }

        public bool Equals(AuditoryAppointSeating other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return Equals(other.Auditory, Auditory) && other.ExamGlobalId == ExamGlobalId;
        }

        /// <summary>
        /// ExamGlobalId can change but is part of the hash, so it must not change while the
        /// appointment is in a HashSet such as AuditoryAppoint, or lookups will miss it.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                return ((Auditory != null ? Auditory.GetHashCode() : 0) * 397) ^ ExamGlobalId;
            }
        }
    }

}
