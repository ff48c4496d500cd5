/*
 * Builds the registration-by-exam report: one row per participant exam registration, with exam id,
 * date, subject name, test type and format, ordered by exam date. The base SQL is fixed.
 * BeforeGetQuery splices optional text into its numbered placeholders before the query runs, and
 * the [Parameter] properties supply the named values that those fragments and the base SQL refer
 * to.
 */
using System;
using System.Linq;
using Castle.ActiveRecord.Queries;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Extensions;
using RBD.Common.Enums;

namespace RBD.Client.Reporting.ReportingQueries
{
    public class RegistrationReportExamsQuery : ReportBaseQuery<RBD.Client.Common.Entity.Reporting.RegistrationExamItem>
    {
        #region Query

        protected override string Query
        {
            get
            {
                // T1 pairs each participant with the school on its registration and with any
                // school linked through rbd_SchoolParticipant, and UNION drops duplicate pairs, so
                // a school filter matches through either link. Without a school filter, a
                // participant tied to two schools yields each exam row twice. ExamFormatCode falls
                // back to 0 when it is null.
                return @"
            select
                P.ParticipantID as ParticipantId,
                E.ExamGlobalId,
                E.ExamDate,
                SB.SubjectName as SubjectName,
                E.TestTypeCode,
                COALESCE(PE.ExamFormatCode, 0) as ExamFormatCode
            from
	            rbd_Schools S
                inner join
                (
                    select
                        PP.ParticipantId,
                        PP.SchoolRegistration SchoolId
                    from 
                        rbd_Participants PP

                    union

                    select
                        SSP.ParticipantId,
                        SSP.SchoolId
                    from
                        rbd_SchoolParticipant SSP
                ) T1 on T1.SchoolId = S.SchoolId
                inner join rbd_Participants P on P.ParticipantID = T1.ParticipantID
                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                inner join dat_Exams E on E.ExamGlobalID = PE.ExamGlobalId
                inner join dat_Subjects SB on SB.SubjectCode = E.SubjectCode
                {3}
            where P.DeleteType = 0 
                and S.DeleteType = 0
                and E.WaveCode = :WaveCode
                and e.TestTypeCode != :TestTypeOpus
                {0} 
                {1} 
                {2}
                {4}
            order by
                E.ExamDate
            ";
            }
        }
        #endregion

        #region AfterImplementation

        /// <summary>
        /// Получить запрос
        /// </summary>
        protected override void BeforeGetQuery()
        {

            SetStrParam(0, GovernmentId.HasValue,
                        @" and S.GovernmentID = :GovernmentId ");

            SetStrParam(1, AreaId.HasValue,
                        @" and S.AreaFK = :AreaId ");

            SetStrParam(2, SchoolId.HasValue,
                        @" and S.SchoolID = :SchoolId ");

            // Placeholders 3 and 4 share one flag because the condition in 4 reads alias l, which
            // exists only once the join in 3 is added. The left join keeps registrations that have
            // no lock row, and COALESCE turns their missing status into 0 so they pass.
            SetStrParam(3, WithoutLockedRegistrations,
                       @" LEFT JOIN rbd_Locks l ON l.ObjectId = pe.ParticipantID AND l.ExamGlobalId = pe.ExamGlobalID AND l.ObjectTypeCode = 1 ");

            SetStrParam(4, WithoutLockedRegistrations,
                        @" and COALESCE(l.LockStatusCode, 0) = 0 ");


        }
        #endregion

        #region Params

        [Parameter]
        public Guid? GovernmentId { get; set; }

        [Parameter]
        public Guid? AreaId { get; set; }

        [Parameter]
        public Guid? SchoolId { get; set; }

        [Parameter]
        public int WaveCode { get; set; }

        /// <summary>
        /// Always Opus, so essay exams are left out of every result.
        /// </summary>
        [Parameter]
        public TestTypeCode TestTypeOpus { get { return TestTypeCode.Opus; } }

        #endregion

        /// <summary>
        /// Has no [Parameter] attribute: it only decides which SQL text is spliced in and is never
        /// bound as a value.
        /// </summary>
        public bool WithoutLockedRegistrations { get; set; }
    }
}
