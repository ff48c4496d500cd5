/*
 * Defines the row type and the SQL for finding participants' test results whose ProcessCondition
 * is one of HumanTests.NotRespectfulProcessConditionIds.
 */
using System;
using NHibernate.Transform;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Domain.Private;

namespace RBD.Client.Domain.Locks
{
    public class ParticipantWithNotRespectfulProcessConditionItem
    {
        public Guid ParticipantId { get; set; }
        public int ExamGlobalId { get; set; }
        public int ProcessCondition { get; set; }
        public int SubjectCode { get; set; }
    }

    public class ParticipantWithNotRespectfulProcessConditionQuery : ReportBaseQuery<ParticipantWithNotRespectfulProcessConditionItem>
    {
        protected override string Query
        {
            get
            {
                // Tests are matched to exams on both SubjectCode and ExamDate, giving one row for
                // each test and matching exam, together with its ExamGlobalID.
                return
                    @"SELECT ht.ParticipantFK as ParticipantID,
	                    e.ExamGlobalID,
                        e.SubjectCode,
	                    ht.ProcessCondition
                    FROM res_HumanTests ht
                    JOIN dat_Exams e ON ht.SubjectCode = e.SubjectCode AND ht.ExamDate = e.ExamDate
                    WHERE ProcessCondition IN (:ProcessConditions)";
            }
        }
        /// <summary>
        /// Supplies the :ProcessConditions list; the property name matches the named parameter in
        /// the query.
        /// </summary>
        [Parameter]
        public int[] ProcessConditions
        {
            get
            {
                return HumanTests.NotRespectfulProcessConditionIds;
            }
        }

    }
}
