/*
 * Looks up participants' exam-permission decisions by exam id or subject code, including a batch
 * lookup across several stations for one exam.
 */
using System;

namespace RBD.Client.Interfaces
{
    public interface IParticipantExamPermisionService
    {
        ParticpantExamPermisionEntity GetDecision( Guid participantId, Int32 examId );
        Boolean HaveNotRespectFulMark( Guid participantId, Int32 subjectCode );
        Boolean HavePositivDecision( Guid participantId, Int32 examId );
        ParticpantExamPermisionEntity[] GetDecisionByStationsExams(Guid[] stationIds, Int32 examId);
        void Clear();
    }
}
