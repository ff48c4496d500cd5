/*
 * Carries one auditorium appointment row: the auditorium by id, the exam, its place count, subject
 * code and limit, and the seated participants. An integer setter turns a numeric preparation flag
 * into the boolean. Unlike AuditoriumAppointmentEntity, the place count here is a plain int, so an
 * absent count cannot be told apart from zero.
 */
using System;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Queryes.Entities
{
    public class AuditoriumAppointmentDto
    {
        private Guid _auditoriumId;
        private int _examGlobalId;
        private int _placesCount;
        private bool _isPreparation;
        private int _subjectCode;
        private LimitPotencial _limitPotencial;
        private int _seatedParticipants;

        public Guid AuditoriumId
        {
            get{return _auditoriumId;}
            set{_auditoriumId = value;}
        }

        public int ExamGlobalId
        {
            get{return _examGlobalId;}
            set{_examGlobalId = value;}
        }

        public int PlacesCount
        {
            get{return _placesCount;}
            set{_placesCount = value;}
        }

        public bool IsPreparation
        {
            get { return _isPreparation; }
            set { _isPreparation = value; }
        }

        public int SubjectCode
        {
            get { return _subjectCode; }
            set { _subjectCode = value; }
        }

        public LimitPotencial LimitPotencial
        {
            get { return _limitPotencial; }
            set { _limitPotencial = value; }
        }

        public int SeatedParticipants
        {
            get { return _seatedParticipants; }
            set { _seatedParticipants = value; }
        }

        #region IQueryRowConfugurator

        /// <summary>
        /// Write-only: any value above 0 sets IsPreparation to true, and 0 or a negative value sets
        /// it to false; reading goes through IsPreparation.
        /// </summary>
        public int IsPreparationInt
        {
            set { IsPreparation = value > 0; }
        }

        #endregion
    }
}
