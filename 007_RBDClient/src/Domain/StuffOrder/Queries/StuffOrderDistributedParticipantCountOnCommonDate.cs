/*
 * Counts station distributions across every exam that shares the given exam's wave and subject and
 * has ExamType 0.
 */
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.StuffOrder.Queries
{
    public class StuffOrderDistributedParticipantCountOnCommonDate : ScalarQueryObjectBase<int>
    {
        public StuffOrderDistributedParticipantCountOnCommonDate(int examGlobalId)
        {
            ExamGlobalId = examGlobalId;
        }

        protected override string GetQuery()
        {
            // The given exam need not have ExamType 0 itself. An unknown ExamGlobalId yields 0.
            return @"SELECT COUNT(*)
                    FROM dat_Exams e
                    JOIN dat_Exams ee ON ee.WaveCode = e.WaveCode AND e.SubjectCode = ee.SubjectCode AND ee.ExamType = 0
                    JOIN rbd_ParticipantsExamsOnStation peos ON peos.ExamGlobalID = ee.ExamGlobalID
                    WHERE e.ExamGlobalID = :ExamGlobalId";
        }

        [Parameter]
        public int ExamGlobalId { get; private set; }
    }
}
