/*
 * Builds a query that lists every test record of one participant, with subject name, process
 * condition, marks and the exam date of the linked D sheet, mapped onto AnswersMain rows. The SQL
 * is a UNION ALL of two selects split on the test type. Non-Opus tests carry their primary and
 * 100-point marks and a computed IsResultCemented flag. Opus tests get NULL for both marks and a
 * fixed false flag. The [Parameter] properties supply the :ParticipantId and :OpusTestTypeCode
 * bind values.
 */
using System;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Extensions;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.QueryObject;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Domain.Answers
{
    public class AnswersByParticipantIdQuery : QueryObjectBase<AnswersMain>
    {
        /// <summary>
        /// Resolves IConfigService from the Windsor container on every read; nothing is cached in
        /// this class.
        /// </summary>
        protected static IConfigService ConfigService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
        }
        public AnswersByParticipantIdQuery(Guid participantId)
        {
            ParticipantId = participantId;
            VoiceSubjects = DatSubjectsExtensions.VoiceSubjectCodesQuasi;
            VoiceStandardSubjects = DatSubjectsExtensions.ForeignLangugeStandardSubjects;
        }

        protected override string GetQuery()
        {
            // IsResultCemented is 1 only when a complect row with the same id and REGION exists
            // and its SheetFK_D is set. The LEFT JOINs keep tests that lack marks, a condition
            // name, a complect or a D sheet, and their columns come back NULL. The second branch
            // keeps MinDegree and VoiceExamDate but blanks PrimaryMark and Mark100 for Opus tests.
            const string query = @"
                SELECT h.HumanTestID as Id, 
                    h.ExamDate, 
                    h.SubjectCode, 
                    s.SubjectName, 
                    pc.ProcessConditionName,
                    h.ProcessCondition as ProcessConditionCode,
                    cast (CASE 
                        WHEN c.SheetFK_D IS NULL THEN 0
                        ELSE 1
                    end as bit) as IsResultCemented,
                    m.PrimaryMark,
                    m.Mark100, 
                    m.Mark5 as MinDegree,
                    h.TestTypeCode,
					d.ExamDate AS VoiceExamDate
                FROM res_HumanTests h                
                JOIN dat_Subjects s ON h.SubjectCode = s.SubjectCode
                LEFT JOIN res_Marks m ON m.HumanTestID = h.HumanTestID
                LEFT JOIN rbdc_ProcessConditions pc on pc.ProcessConditionCode = h.ProcessCondition
				LEFT JOIN res_Complects c ON c.ComplectID = h.HumanTestID AND c.REGION = h.REGION
				LEFT JOIN sht_Sheets_D d ON d.SheetID = c.SheetFK_D AND d.REGION = c.REGION
                WHERE h.ParticipantFK = :ParticipantId
	                AND h.TestTypeCode != :OpusTestTypeCode 

                UNION ALL

                SELECT h.HumanTestID as Id, 
                    h.ExamDate, 
                    h.SubjectCode, 
                    s.SubjectName, 
                    pc.ProcessConditionName,
                    h.ProcessCondition as ProcessConditionCode,
                    cast( 0 as bit) as IsResultCemented,
                    NULL, -- PrimaryMark
                    NULL, -- Mark100
                    m.Mark5 as MinDegree,
                    h.TestTypeCode,
                    d.ExamDate AS VoiceExamDate
                FROM res_HumanTests h
                JOIN dat_Subjects s ON h.SubjectCode = s.SubjectCode
                LEFT JOIN res_Marks m ON m.HumanTestID = h.HumanTestID
                LEFT JOIN rbdc_ProcessConditions pc on pc.ProcessConditionCode = h.ProcessCondition
				LEFT JOIN res_Complects c ON c.ComplectID = h.HumanTestID AND c.REGION = h.REGION
				LEFT JOIN sht_Sheets_D d ON d.SheetID = c.SheetFK_D AND d.REGION = c.REGION
                WHERE h.ParticipantFK = :ParticipantId
	                AND h.TestTypeCode = :OpusTestTypeCode";
            return query;
        }

        [Parameter]
        public Guid ParticipantId { get; set; }
        
        [Parameter]
        public TestTypeCode OpusTestTypeCode { get {return TestTypeCode.Opus;}}

        [Parameter]
        public int[] VoiceSubjects { get; set; }

        [Parameter]
        public int[] VoiceStandardSubjects { get; set; }     

    }
}
