/*
 * Lists, for one wave, each school linked to a qualifying participant, with a flag telling whether
 * the link is the participant's registration school (1) or an rbd_SchoolParticipant link (0).
 * Qualifying participants come from subquery A1, which merges those with a non-Opus exam reached
 * through either kind of link. T1 then expands each of them to all their non-deleted schools.
 * Results are sorted by school code, and BeforeGetQuery fills placeholders {0} to {4} from the
 * properties.
 */
using System;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain.QueryObject;
using RBD.Common.Enums;

namespace RBD.Client.Reporting.ReportingQueries
{
    public class RegistrationReportSchoolQuery : ReportBaseQuery<RegistrationItem>
    {
        [Parameter]
        public Guid? GovernmentId { get; set; }

        [Parameter]
        public Guid? AreaId { get; set; }

        [Parameter]
        public Guid? SchoolId { get; set; }

        [Parameter]
        public int WaveCode { get; set; }

        /// <summary>
        /// Always Opus; it binds :TestTypeOpus to exclude Opus exams in both A1 branches.
        /// </summary>
        [Parameter]
        public TestTypeCode TestTypeOpus { get { return TestTypeCode.Opus; } }

        public bool WithoutLockedRegistrations { get; set; }

        protected override string Query
        {
            get
            {
                // The UNION in T1 compares the flag too, so a participant whose registration
                // school also has a SchoolParticipant link yields two rows for that school, one
                // with 1 and one with 0. Filters 0 to 2 sit only inside A1, so they choose
                // participants, not schools. With GovernmentId set, a participant registered in a
                // school of that government still gets rows for linked schools in other
                // governments.
                return @"
            select
                A1.ParticipantID as ParticipantId,
                S.SchoolID as SchoolId,
                S.SchoolCode,
                S.SchoolName,
                S.ShortName,
                T1.IsOYPriority
            from
	            rbd_Schools S
                inner join
                (
                    select
                        PP.ParticipantId,
                        PP.SchoolRegistration SchoolId,
                        1 IsOYPriority
                    from 
                        rbd_Participants PP

                    union

                    select
                        SSP.ParticipantId,
                        SSP.SchoolId,
                        0 IsOYPriority
                    from
                        rbd_SchoolParticipant SSP
                ) T1 on T1.SchoolId = S.SchoolId
                inner join 
	            (
                    select
    	                distinct P.ParticipantID
                    from
                        rbd_Schools S
                        inner join rbd_SchoolParticipant SP on SP.SchoolID = S.SchoolID
                        inner join rbd_Participants P on P.ParticipantID = SP.ParticipantID
                        inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                        inner join dat_Exams E on E.ExamGlobalID = PE.ExamGlobalId
                        {3}
                    where P.DeleteType = 0 
                        and S.DeleteType = 0 
                        and E.WaveCode = :WaveCode 
                        and e.TestTypeCode != :TestTypeOpus                
                        {0} 
                        {1} 
                        {2}
                        {4}
                    union
                    select
    	                distinct P.ParticipantID
                    from
                        rbd_Schools S                        
                        inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                        inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                        inner join dat_Exams E on E.ExamGlobalID = PE.ExamGlobalId
                        {3}
                    where P.DeleteType = 0 
                        and S.DeleteType = 0 
                        and E.WaveCode = :WaveCode 
                        and e.TestTypeCode != :TestTypeOpus                
                        {0}
                        {1} 
                        {2}
                        {4}
                ) A1 on A1.ParticipantID = T1.ParticipantID
            where
                S.DeleteType = 0 
            order by
	            S.SchoolCode
            ";
            }
        }

        protected override void BeforeGetQuery()
        {
            // Each placeholder appears in both A1 branches, so one fragment narrows both.
            SetStrParam(0, GovernmentId.HasValue, " and S.GovernmentID = :GovernmentId ");
            SetStrParam(1, AreaId.HasValue, " and S.AreaFK = :AreaId ");
            SetStrParam(2, SchoolId.HasValue, " and S.SchoolID = :SchoolId ");
            // Each A1 branch has its own left join to rbd_Locks under alias l, which placeholder
            // 4's filter reads in that branch. The outer T1 rows are not checked for locks.
            SetStrParam(3, WithoutLockedRegistrations, " LEFT JOIN rbd_Locks l ON l.ObjectId = pe.ParticipantID AND l.ExamGlobalId = pe.ExamGlobalID AND l.ObjectTypeCode = 1 ");
            SetStrParam(4, WithoutLockedRegistrations, " and COALESCE(l.LockStatusCode, 0) = 0 ");
        }

    }
}
