/*
 * Counts, per station and exam, the participants whose test results carry a process condition
 * listed in HumanTests.NotRespectfulProcessConditionIds and who have no exam decision recorded.
 * The rows become NotRespectfulStationExamEntity objects. Callers supply the station and exam ids,
 * and ReportBaseQuery binds the [Parameter] properties to the matching :names in the SQL.
 */
using System;
using NHibernate;
using NHibernate.Dialect.Lock;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Private;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.SeatingQueries
{
    public class StationParticpanExamProcessCondition : ReportBaseQuery<NotRespectfulStationExamEntity>
    {
        public StationParticpanExamProcessCondition(Guid[] stationIds, int[] examIds)
        {
            ExamIds = examIds;
            StationIds = stationIds;
        }

        

        protected override string Query
        {
            get
            {
                // Test rows are matched to the exam by subject, and both sides map subject code 22
                // to 2 first, so a test with code 22 matches an exam with code 2. The LEFT JOIN
                // combined with DecisionID IS NULL keeps only participants with no decision for
                // that exam. COUNT(*) counts joined rows, so a participant with two matching test
                // rows adds 2.
                return
                    @"SELECT se.StationID, 
                        e.ExamGlobalId,
                        COUNT(*) as ParticipantCount
                    FROM rbd_ParticipantsExamsOnStation peos
                    JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                    JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                    JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                    JOIN (SELECT ht.ParticipantFK,
		                    ht.SubjectCode
	                    FROM res_HumanTests ht
	                    WHERE ProcessCondition IN (:NotRespectfulCodes)) l ON l.ParticipantFK = pe.ParticipantID 
					                    AND CASE WHEN l.SubjectCode = 22 THEN 2 ELSE l.SubjectCode end = 
						                    CASE WHEN e.SubjectCode = 22 THEN 2 ELSE e.SubjectCode END
                    LEFT JOIN rbd_ParticipantExamDecisions rped ON rped.ParticipantID = pe.ParticipantID AND rped.ExamGlobalID = pe.ExamGlobalID                      
                    WHERE e.ExamGlobalID IN (:ExamIds)
	                    AND se.StationID IN (:StationIds)
	                    AND rped.DecisionID IS NULL
                    group BY se.StationID, e.ExamGlobalID";
            }
        }

        /// <summary>
        /// Read from HumanTests on every access rather than passed by the caller.
        /// </summary>
        [Parameter]
        public int[] NotRespectfulCodes { get { return HumanTests.NotRespectfulProcessConditionIds; } }

        [Parameter]
        public int[] ExamIds { get; private set; }

        [Parameter]
        public Guid[] StationIds{ get; private set; }
    }

    /// <summary>
    /// Result row; its property names match the column names in the select above.
    /// </summary>
    public class NotRespectfulStationExamEntity
    {
        public Guid StationId { get; set; }

        public int ExamGlobalId { get; set; }

        /// <summary>
        /// Количество участников не сдавшие экзамен на пункте
        /// </summary>
        public int ParticipantCount { get; set; }
    }

}
