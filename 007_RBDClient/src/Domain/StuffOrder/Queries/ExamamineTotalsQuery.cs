/*
 * Counts, for one exam, the participants registered for it and those already placed on a station.
 * It returns a row whose column aliases match the properties of ExamTotalsEntity. The exam id is
 * fixed in the constructor and bound to :ExamGlobalId.
 */
using RBD.Client.Domain.QueryObject;
using RBD.Client.Domain.StuffOrder.Entities;

namespace RBD.Client.Domain.StuffOrder.Queries
{
    /// <summary>
    /// Запрос для получения количества участников на экзамене
    /// </summary>
    public class ExamamineTotalsQuery : QueryObjectBase<ExamTotalsEntity>
    {
        private int _examGlobalId;

        public ExamamineTotalsQuery(int examGlobalId)
        {
            ExamGlobalId = examGlobalId;
        }

        protected override string GetQuery()
        {
            // RegisteredPeople skips participants whose DeleteType is not 0. DistributedPeople
            // counts every exam registration that has an on-station row and does not check
            // DeleteType. If no dat_Exams row has the id, no row comes back.
            return @"SELECT (SELECT COUNT(*)
		                        FROM rbd_ParticipantsExams pe
		                        JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
		                        WHERE pe.ExamGlobalID = e.ExamGlobalID
			                        AND p.DeleteType = 0) AS RegisteredPeople,

	                        (SELECT COUNT(*)
		                        FROM rbd_ParticipantsExams pe
		                        JOIN rbd_ParticipantsExamsOnStation peos ON peos.ParticipantsExamsID = pe.ParticipantsExamsID
		                        WHERE pe.ExamGlobalID = e.ExamGlobalID) AS DistributedPeople

                        FROM dat_Exams e
                        WHERE e.ExamGlobalID = :ExamGlobalId";
        }

        [Parameter]
        public int ExamGlobalId
        {
            get { return _examGlobalId; }
            // The setter is private, so the exam id cannot change after construction.
            private set { _examGlobalId = value; }
        }
    }
}
