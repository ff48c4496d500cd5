/*
 * Models an exam's demand as a participant count with voice-exam and limit attributes, and groups
 * such counts per auditorium in AuditoryExamParticipantCnt. ExamParticipantCount reports its
 * participant count as Capacity through IExamCapacity and implements IVolumeObj, the same pair of
 * interfaces that AuditoriumAppointmentEntity implements. It can be duplicated through Clone.
 */
using System;
using RBD.Common.Algorithms.Knapsack;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Queryes.Entities
{
    public class ExamParticipantCount : ICloneable, IExamCapacity, IVolumeObj
    {
        private int _examGlobalId;
        private int _participantCount;
        private bool _voiceExam;

        private LimitPotencial _limitPotencial;

        public int ExamGlobalId
        {
            get { return _examGlobalId; }
            set { _examGlobalId = value; }
        }

        public int ParticipantCount
        {
            get { return _participantCount; }
            set { _participantCount = value; }
        }

        public bool VoiceExam
        {
            get { return _voiceExam; }
            set { _voiceExam = value; }
        }

        public LimitPotencial LimitPotencial
        {
            get { return _limitPotencial; }
            set { _limitPotencial = value; }
        }

        #region IExamCapacity

        public int Capacity
        {
            get { return ParticipantCount; }
        }

        #endregion

        #region ICloneable

        /// <summary>
        /// MemberwiseClone gives a shallow copy of this object's fields; the method is virtual so a
        /// derived class can replace it.
        /// </summary>
        public virtual object Clone()
        {
            return MemberwiseClone();
        }

        #endregion
    }

    public class AuditoryExamParticipantCnt
    {
        /// <summary>
        /// Starts with an empty list so ExamParticipantCounts can be added to at once; only the
        /// public setter can make it null.
        /// </summary>
        public AuditoryExamParticipantCnt()
        {
            ExamParticipantCounts = new System.Collections.Generic.List<ExamParticipantCount>();
        }

        private System.Guid _auditoryId;

        public System.Guid AuditoryId
        {
            get { return _auditoryId; }
            set { _auditoryId = value; }
        }

        private System.Collections.Generic.List<ExamParticipantCount> _examParticipantCounts;

        public System.Collections.Generic.List<ExamParticipantCount> ExamParticipantCounts
        {
            get { return _examParticipantCounts; }
            set { _examParticipantCounts = value; }
        }
    }
}
