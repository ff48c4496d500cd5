/*
 * Returns, for one exam and a set of stations, each participant exam placed there together with
 * its station and the participant's latest process condition for the exam's subject. Each row
 * fills a three-field tuple through the column aliases X1, X2 and X3. The class carries the
 * Obsolete attribute.
 */
using System;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Private;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.SeatingQueries
{
    [Obsolete]
    public class StationParticpanExamProcessConditionSlowly : ReportBaseQuery<RBD.Client.Common.Entity.Tuple<Guid, Guid, int>>
    {
        public StationParticpanExamProcessConditionSlowly(Guid[] stationIds, int examId)
        {
            ExamId = examId;
            StationIds = stationIds;
        }

        protected override string Query
        {
            get
            {
                // The third value comes from the res_HumanTests row for that participant and
                // subject with the newest ExamDate and is NULL when there is no such row. The LEFT
                // JOIN with the DecisionID IS NULL test drops every participant who has any
                // decision recorded for this exam.
                return
                    @"SELECT
                              rs.StationID AS X1
                             ,rpeos.ParticipantsExamsID AS X2
                             ,(SELECT TOP 1
                                          rht.ProcessCondition
                                    FROM res_HumanTests rht
                                    WHERE rpe.ParticipantID = rht.ParticipantFK
                                    AND de.SubjectCode = rht.SubjectCode
                                    ORDER BY ExamDate DESC)
                              AS x3
                        FROM rbd_ParticipantsExamsOnStation rpeos
                        JOIN rbd_StationsExams rse ON rpeos.StationsExamsID = rse.StationsExamsID
                        JOIN dat_Exams de ON rpeos.ExamGlobalID = de.ExamGlobalID
                        JOIN rbd_Stations rs ON rse.StationID = rs.StationID
                        JOIN rbd_ParticipantsExams rpe ON rpeos.ExamGlobalID = rpe.ExamGlobalID AND rpeos.ParticipantsExamsID = rpe.ParticipantsExamsID
                        LEFT JOIN rbd_ParticipantExamDecisions rped ON rped.ParticipantID = rpe.ParticipantID AND rped.ExamGlobalID = rpe.ExamGlobalID
                        WHERE rpeos.ExamGlobalID = :ExamId
                        AND rs.StationID IN (:StationIds)                        
                        AND rped.DecisionID IS NULL";
            }
        }

        [Parameter]
        public int[] NotRespectfulCodes
        {
            get
            {
                return HumanTests.NotRespectfulProcessConditionIds;
            }
        }

        [Parameter]
        public int ExamId { get; private set; }

        [Parameter]
        public Guid[] StationIds { get; private set; }
    }
}
