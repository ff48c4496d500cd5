/*
 * Models one auditorium of a station during seating planning: its layout, voice capacity, exam
 * appointments, seated workers and loaded places. Appointments come either in bulk from
 * SetAppointments, which replaces the list, or one at a time through Appoint, which appends. The
 * volume and queue calculations then read that list together with VoiceVolume. Places must be
 * passed to LoadPlaces before any place getter is called. Equality and hashing rest on
 * AuditoriumId alone, and Collect and Execute hand the whole entity to external collector or
 * executor objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Private.Queryes.Entities;
using RBD.Client.Domain.Queryes;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.AuditoriumEntityActions;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;
using RBD.Common.Algorithms.Knapsack;
using RBD.Common.Enums;
using AuditoriumAppointmentEntity = RBD.Client.Domain.Private.Queryes.Entities.AuditoriumAppointmentEntity;

namespace RBD.Client.Domain.Stations.Entities
{
    public class StationAuditoriumEntity : IEquatable<StationAuditoriumEntity>, IVolumeObj
    {
        private List<PlaceEntity> _places;

        public StationAuditoriumEntity(StationEntity station)
        {           
            Appointments = new List<AuditoriumAppointmentEntity>();
            Specializations = new List<int>();
            Station = station;
            WorkersInAuditorium = new List<WorkerEntitySeating>();
        }

        public StationEntity Station { get; private set; }

        public Guid AuditoriumId { get; set; }

        public string AuditoriumCode { get; set; }

        public string AuditoriumName { get; set; }

        public int PlaceCount { get; set; }

        public int SeatedParticipantCount { get; set; }

        public ExamForm ExamForm { get; set; }

        public AuditoriumDirection OrganizerOrder { get; set; }

        public int RowsCount { get; set; }

        public int ColsCount { get; set; }

        public int PlaceCountVoice { get; set; }

        public bool VideoControl { get; set; }
        
        public LimitPotencial LimitPotencial { get; set; }

        public int VoiceVolume
        {
            get
            {
                // Recomputed on every read from PlaceCountVoice and LimitPotencial, so changing
                // either property changes every volume figure below.
                return PreparationAuditoryVolumePolicy.GetAuditoriumVoiceVolume(PlaceCountVoice, LimitPotencial);
            }
        }

        public List<AuditoriumAppointmentEntity> Appointments { get; private set; }

        public List<int> Specializations { get; private set; }

        /// <summary>
        /// The appointments the auditorium already has, as StationAuditoriumAppointmentHelper loads
        /// them from the database (exam, places, preparation).
        /// </summary>
        public void SetAppointments(IEnumerable<RBD.Client.Domain.Queryes.Entities.AuditoriumAppointmentEntity> appointments)
        {
            // The previous list is replaced rather than merged, so appointments added through
            // Appoint before this call are dropped; each new appointment is bound back to this
            // auditorium.
            Appointments = appointments.Select(x => new AuditoriumAppointmentEntity(this)
                                                    {
                                                        ExamGlobalId = x.ExamGlobalId,
                                                        PlacesCount = x.PlacesCount,
                                                        IsPreparation = x.IsPreparation
                                                    }).ToList();
        }

        public void Appoint(int examGlobalId,
            bool isPreparation, int placeCount, bool isVirtual = false, int seatedParticipants = 0)
        {
            var result = new AuditoriumAppointmentEntity(this)
                         {
                             ExamGlobalId = examGlobalId,
                             PlacesCount = placeCount,
                             IsPreparation = isPreparation,
                             IsVirtual = isVirtual,
                             SeatedParticipants = seatedParticipants
                         };

            // Appends without looking for an existing appointment on the same exam.
            Appointments.Add(result);
        }

        public bool IsAppointmentAny
        {
            get { return Appointments.Any(); }
        }

        public bool IsAppointmentOnVoiceExam
        {
            get { return Appointments.Any(x => !x.IsPreparation); }
        }

        public decimal CalculateQueueOnExam(int examGlobalId)
        {
            // Only the first appointment for the exam is used here, while GetEmptyPlaces subtracts
            // every matching one.
            var deltaAppointment = Appointments.FirstOrDefault(x => x.ExamGlobalId == examGlobalId);

            // An auditorium not appointed on the exam contributes a queue of zero.
            if (deltaAppointment == null) return 0;

            var numerator = deltaAppointment.Capacity;
            // The denominator is the policy's work-place count for this exam's capacity plus the
            // places still free for it, so the result is that capacity as a share of those work
            // places.
            var denominator = PreparationAuditoryVolumePolicy.GetWorkPlaceCount(deltaAppointment.Capacity + GetEmptyPlaces(examGlobalId));

            // The decimal cast keeps the fractional part of the ratio instead of truncating it.
            return numerator/(decimal) denominator;
        }

        public int GetEmptyPlaces(int examGlobalId)
        {
            // Example: VoiceVolume 20, an appointment on the requested exam with Capacity 6, and
            // another exam's appointment whose capacity the policy rounds up to 10 gives 20 - 6 -
            // 10 = 4.
            var voiceVolume = VoiceVolume;
            Appointments.ForEach(x =>
            {
                if (x.ExamGlobalId == examGlobalId)
                {
                    voiceVolume -= x.Capacity;
                }
                else
                {
                    // Appointments on other exams consume the policy-rounded capacity rather than
                    // the raw one; nothing clamps the total, so the result can go negative.
                    voiceVolume -= PreparationAuditoryVolumePolicy.RoundToBiggerNumber(x.Capacity);
                }
            });
            return voiceVolume;
        }

        public bool AppointedOnExam(int[] examGlobaIds)
        {
            // True when any appointment's exam id occurs in the array; an empty array always gives
            // false.
            return Appointments.Select(x => x.ExamGlobalId).Intersect(examGlobaIds).Any();
        }

        public bool IsAppointmentForTraining
        {
            get { return Appointments.Any(x => x.IsPreparation); }
        }

        public int AppointmentForTrainingVolume
        {
            get
            {
                // Reads the first preparation appointment only; when its PlacesCount is null, the
                // auditorium's whole PlaceCount is used instead.
                return IsAppointmentForTraining
                    ? Appointments.First(x => x.IsPreparation).PlacesCount ?? PlaceCount
                    : 0;
            }
        }

        public List<WorkerEntitySeating> WorkersInAuditorium { get; private set; }

        public int WorkersInAuditoriumCount
        {
            get{ return WorkersInAuditorium.Count; }
        }

        public IEnumerable<int> AppointmentExamGlobalIds
        {
            get
            {
                return Appointments.Select(x => x.ExamGlobalId);
            }
        }

        public void LoadPlaces(IEnumerable<PlaceEntity> places)
        {
            // Copies into a new list, so later changes to the caller's sequence do not reach the
            // auditorium; an empty sequence still counts as loaded.
            _places = new List<PlaceEntity>(places);
        }

        public IEnumerable<VoicePlaceEntity> GetVoicePlaces()
        {
            return GetAllPlaces().OfType<VoicePlaceEntity>();
        }
        
        public ICollection<PlaceEntity> GetAllPlaces()
        {
            // Guards every place getter: calling them before LoadPlaces throws instead of
            // returning an empty set.
            if (_places == null) throw new ApplicationException("Места аудитории не были загружены");
            // A read-only wrapper, so callers cannot add or remove places through it.
            return _places.AsReadOnly();
        }
        
        public bool IsPlacesLoaded
        {
            get { return !(_places == null); }
        }

        public IEnumerable<PlaceEntity> GetPlacesByColor(PlaceColor color)
        {
            return GetAllPlaces().Where(x => x.Color == color);
        }

        // http://stackoverflow.com/questions/1461022/implement-iequatable-correctly-to-compare-two-instances-of-an-object
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // The exact-type check means an instance of a derived type never equals through this
            // overload.
            if (obj.GetType() != typeof(StationAuditoriumEntity))
            {
                return false;
            }
            return Equals((StationAuditoriumEntity)obj);
        }

        public bool Equals(StationAuditoriumEntity other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Two entities with the same AuditoriumId are equal even when their appointments,
            // workers or places differ.
            return other.AuditoriumId == AuditoriumId;
        }

        public override int GetHashCode()
        {
            // Hashes the same single key as Equals, so equal entities land in the same bucket.
            return AuditoriumId.GetHashCode();
        }

        public T Collect<T>(IAuditoriumCollector<T> action)
        {
            // Lets collector objects compute a value from the entity without it knowing their
            // logic.
            return action.Collect(this);
        }

        public void Execute(IAuditoriumExecutor action)
        {
            action.Execute(this);
        }

        public int Capacity
        {
            // Once any preparation appointment exists, capacity is the sum over all appointments,
            // exam ones included; otherwise it is the raw PlaceCount.
            get { return IsAppointmentForTraining ? Appointments.Sum(x=>x.Capacity) : PlaceCount; }
        }
    }
}
