/*
 * Pairs a station auditorium with the exam it is appointed to and tracks the appointment's place
 * count, its preparation and virtual flags and its seated participants. The auditorium is set once
 * in the constructor and can only be read afterwards. The limit is not stored here but read from
 * that auditorium. Capacity exposes the place count through IExamCapacity. The class also
 * implements IVolumeObj from the Knapsack namespace, the same pair of interfaces that
 * ExamParticipantCount implements.
 */
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.Entities;
using StationAuditoriumEntity = RBD.Client.Domain.Stations.Entities.StationAuditoriumEntity;
using RBD.Common.Algorithms.Knapsack;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Private.Queryes.Entities
{
  public  class AuditoriumAppointmentEntity: IExamCapacity, IVolumeObj 
    {
        public AuditoriumAppointmentEntity(StationAuditoriumEntity auditorium)
        {
            Auditorium = auditorium;
        }
        private StationAuditoriumEntity _auditorium;

        public StationAuditoriumEntity Auditorium
        {
            get{return _auditorium;}
            private set{_auditorium = value;}
        }
        private int _examGlobalId;
        /// <summary>
        /// Null means no count has been set, and Capacity reads it as 0, so PlacesCount 15 gives 15
        /// and null gives 0.
        /// </summary>
        private int? _placesCount;
        private bool _isPreparation;
        private bool _isVirtual;
        private int _seatedParticipants;
        public int ExamGlobalId
        {
            get{return _examGlobalId;}
            set{_examGlobalId = value;}
        }
        public int? PlacesCount
        {
            get { return _placesCount; }
            set { _placesCount = value; }
        }

        public bool IsPreparation
        {
            get { return _isPreparation; }
            set { _isPreparation = value; }
        }

        public bool IsVirtual
        {
            get { return _isVirtual; }
            set { _isVirtual = value; }
        }

        public int SeatedParticipants
        {
            get { return _seatedParticipants; }
            set { _seatedParticipants = value; }
        }

        public LimitPotencial LimitPotencial
        {
            get { return Auditorium.LimitPotencial; }
        }

        #region IExamCapacity

        public int Capacity
        {
            get { return PlacesCount.HasValue ? PlacesCount.Value : 0; }
        }
        #endregion
    }
}
