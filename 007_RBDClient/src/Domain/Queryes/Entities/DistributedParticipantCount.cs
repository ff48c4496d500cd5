/*
 * Holds the participant count for one exam at one station together with its LimitPotencial, and
 * lets an integer be written straight into that limit.
 */
using System;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Queryes.Entities
{
   public class DistributedParticipantCount
    {
        private Guid _stationId;
        private int _examGlobalId;
        private int _participantCount;
        private LimitPotencial _limitPotencial;

        public Guid StationId
        {
            get{return _stationId;}
            set{_stationId = value;}
        }
        public int ExamGlobalId
        {
            get{return _examGlobalId;}
            set{_examGlobalId = value;}
        }
        public int ParticipantCount
        {
            get{return _participantCount;}
            set{_participantCount = value;}
        }
        public LimitPotencial LimitPotencial
        {
            get { return _limitPotencial; }
            set { _limitPotencial = value; }
        }
        #region IQueryRowConfugurator members
        /// <summary>
        /// Write-only: the integer is converted with a cast to LimitPotencial and stored through
        /// the LimitPotencial setter, so the value can only be read back through LimitPotencial.
        /// </summary>
        public int LimitPotencialInt
        {
            set
            {
                LimitPotencial =(LimitPotencial) value;
            }
        }
        #endregion

    }
}
