/*
 * Lists the participants of one wave who have at least one non-Opus exam registration, together
 * with their school, area and government. A participant is tied to a school either by
 * P.SchoolRegistration or by an rbd_SchoolParticipant link, so the same person can appear once for
 * each linked school. BeforeGetQuery fills placeholders {0} to {4} with optional filters chosen
 * from the properties.
 */
using System;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain.QueryObject;
using RBD.Common.Enums;

namespace RBD.Client.Reporting.ReportingQueries
{
    public class RegistrationReportParticipantQuery : ReportBaseQuery<RegistrationItem>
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
        /// Read-only and always Opus; it binds :TestTypeOpus so that Opus exams are excluded.
        /// </summary>
        [Parameter]
        public TestTypeCode TestTypeOpus { get { return TestTypeCode.Opus; } }

        public bool WithoutLockedRegistrations { get; set; }

        protected override string Query
        {
            get
            {
                // The UNION in T1 drops duplicate participant-school pairs, and distinct collapses
                // the one row per exam registration that the PE join produces. The inner joins to
                // governments and areas drop any school that lacks either. No order by is given.
                return @"
            select
                distinct
                G.GovernmentID as GovernmentId,
                G.GovernmentCode,
                G.GovernmentName,
                
                A.AreaID as AreaId,
                A.AreaCode,
                A.AreaName,

                S.SchoolID as SchoolId,
                S.SchoolCode,
                S.SchoolName,
                S.ShortName,
                
                P.ParticipantID as ParticipantId,
                P.Surname,
                P.Name,
                P.SecondName,
                P.BirthDay,
                P.DocumentSeries,
                P.DocumentNumber
            from
                rbd_Schools S
                inner join rbd_Governments G on G.GovernmentID = S.GovernmentID
                inner join rbd_Areas A on A.AreaID = S.AreaFK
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
                inner join rbd_Participants P on P.ParticipantId = T1.ParticipantId 
                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                inner join dat_Exams E on E.ExamGlobalId = PE.ExamGlobalId
                {3}
            where P.DeleteType = 0 
                and S.DeleteType = 0 
                and E.WaveCode = :WaveCode 
                and e.TestTypeCode != :TestTypeOpus                
                {0} 
                {1} 
                {2}
                {4}
            ";
            }
        }

        protected override void BeforeGetQuery()
        {
            // Filters 0 to 2 apply to school S, so they narrow which school rows are listed.
            SetStrParam(0, GovernmentId.HasValue, " and S.GovernmentID = :GovernmentId ");
            SetStrParam(1, AreaId.HasValue, " and S.AreaFK = :AreaId ");
            SetStrParam(2, SchoolId.HasValue, " and S.SchoolID = :SchoolId ");
            // Placeholder 3 sits in the from clause and placeholder 4 in the where clause. Both
            // take the same flag because the filter reads alias l.
            SetStrParam(3, WithoutLockedRegistrations, " LEFT JOIN rbd_Locks l ON l.ObjectId = pe.ParticipantID AND l.ExamGlobalId = pe.ExamGlobalID AND l.ObjectTypeCode = 1 ");
            SetStrParam(4, WithoutLockedRegistrations, " and COALESCE(l.LockStatusCode, 0) = 0 ");
        }

    }
}
