/*
 * Counts registrations in rbd_ParticipantsExams across every exam with ExamType 0 that shares the
 * given exam's WaveCode and SubjectCode. The given exam counts only if its own type is 0, and a
 * participant on two matching exams is counted twice.
 */
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.StuffOrder.Queries
    {
    public class StuffOrderRegisteredParticipantCountOnCommonDate : ScalarQueryObjectBase<int>
        {
        public StuffOrderRegisteredParticipantCountOnCommonDate(int examGlobalId)
            {
            ExamGlobalId = examGlobalId;
            }

        protected override string GetQuery()
            {
            return @"SELECT COUNT(*)
                    FROM dat_Exams e
                    JOIN dat_Exams ee ON ee.WaveCode = e.WaveCode AND e.SubjectCode = ee.SubjectCode AND ee.ExamType = 0
                    JOIN rbd_ParticipantsExams pe ON pe.ExamGlobalID = ee.ExamGlobalID
                    WHERE e.ExamGlobalID = :ExamGlobalId";
            }

        [Parameter]
        public int ExamGlobalId { get; private set; }
        }
    }
