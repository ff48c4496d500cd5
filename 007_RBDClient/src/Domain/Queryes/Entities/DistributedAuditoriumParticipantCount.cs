/*
 * Holds how many participants are counted for one exam in one auditorium, keyed by auditorium id
 * and exam global id. It mirrors DistributedParticipantCount, which keys the same kind of count by
 * station instead.
 */
using System;

namespace RBD.Client.Domain.Queryes.Entities
{
    public class DistributedAuditoriumParticipantCount
    {
        private Guid _auditoriumId;
        private int _examGlobalId;
        private int _participantCount;

        public Guid AuditoriumId
        {
            get { return _auditoriumId; }
            set { _auditoriumId = value; }
        }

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
    }
}
