/*
 * Gathers everything known about one station: its id, code and name, its auditoriums, per-exam
 * participant counts, participants, workers and auditorium bunches. The constructor creates all
 * five lists empty. Only Auditoriums can be replaced from outside; the other lists can be filled
 * or cleared but not swapped for another list. Work on a station is done from outside by passing
 * an IStationAction to Execute or an IStationCollect to Collect, and each of them receives this
 * station.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Private.Queryes.Entities;
using RBD.Client.Domain.Stations.AuditoriumBunches;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;
using RBD.Client.Services.SeatingServices.Entity;

namespace RBD.Client.Domain.Queryes.Entities
{
    public class StationEntity : ChooseBaseEntity
    {
        public StationEntity()
        {
            // Creating the lists here lets callers add items right away without a null check;
            // Auditoriums stays non-null unless its public setter is given null.
            Auditoriums = new List<StationAuditoriumEntity>();
            ParticipantCounts = new List<ExamParticipantCount>();
            Workers = new List<WorkerEntitySeating>();
            AuditroiumBunches = new List<AuditoriumBunchBase>();
            Participants = new List<ParticipantOnExamDto>();
        }
        private Guid _stationId;
        private int _stationCode;
        private string _stationName;

        private List<StationAuditoriumEntity> _auditoriums;

        private List<ExamParticipantCount> _participantCounts;

        private List<ParticipantOnExamDto> _participants;

        private List<WorkerEntitySeating> _workers;

        private List<AuditoriumBunchBase> _auditroiumBunches; 

        public Guid StationId
        {
            get{return _stationId;}
            set{_stationId = value;}
        }
        public int StationCode
        {
            get{return _stationCode;}
            set{_stationCode = value;}
        }
        
        public string StationName
        {
            get{return _stationName;}
            set{_stationName = value;}
        }

        public List<StationAuditoriumEntity> Auditoriums
        {
            get{return _auditoriums;}
            set{_auditoriums = value;}
        }

        public List<ExamParticipantCount> ParticipantCounts
        {
            get { return _participantCounts; }
            private set { _participantCounts = value; }
        }

       
        /// <summary>
        /// Участники станции
        /// </summary>
        public List<ParticipantOnExamDto> Participants
        {
            get { return _participants; }
            private set { _participants = value; }
        }

        /// <summary>
        /// Сотрудники ППЭ
        /// </summary>
        public List<WorkerEntitySeating> Workers
        {
            get { return _workers; }
            private set { _workers = value; }
        }

        /// <summary>
        /// Территории распределения
        /// </summary>
        public List<AuditoriumBunchBase> AuditroiumBunches
        {
            get { return _auditroiumBunches; }
            private set { _auditroiumBunches = value; }
        }

        #region Methods

        /// <summary>
        /// Runs the action against this station and returns nothing; any change the action makes
        /// lands on this same object.
        /// </summary>
        public void Execute(IStationAction action)
        {
            action.Execute(this);
        }

        /// <summary>
        /// Works like Execute, but the collector's result of type T is passed back to the caller
        /// unchanged.
        /// </summary>
        public T Collect<T>(IStationCollect<T> action)
        {
            return action.Collect(this);
        }

        #endregion
    }
}
