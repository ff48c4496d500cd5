/*
 * Builds per-school counts for a people-count report: the non-deleted participants registered to
 * each non-deleted school, how many of them have at least one exam in the chosen wave, and the
 * difference. Subquery A2 picks distinct participants with an exam in :WaveCode that match the Gia
 * and test type expressions. A1 groups participants by SchoolRegistration and counts all of them
 * and those found in A2. The outer query joins A1 to schools with their government and area, and
 * BeforeGetQuery fills the optional government, area and lock slots.
 */
using System;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain.QueryObject;
using RBD.Common.Enums;
using RBD.Client.Reporting.ReportQueries;

namespace RBD.Client.Reporting.ReportingQueries
{
    public class PeopleCountReportMainQuery : ReportBaseQuery<PeopleCountItem>
    {
        protected override string Query
        {
            get
            {
                // Gia is read when this text is built, so it must be set before the query runs.
                // Worked case: a school with 30 registered participants, 25 of whom have an exam
                // in the wave, gives 30, 25 and 5. A school with no participants has no A1 row and
                // gets 0, 0 and 0 through coalesce. Counting distinct ids keeps a participant with
                // several exams from being counted twice.
                return @"select
                    G.GovernmentID as GovernmentId,
                    G.GovernmentCode,
                    G.GovernmentName,
                    A.AreaID as AreaId,
                    A.AreaCode,
                    A.AreaName,
                    S.SchoolID as SchoolId,
                    S.SchoolCode as SchoolCode,
                    S.SchoolName,
                    coalesce(A1.RegisteredInSchools, 0) as RegisteredInSchools,
                    coalesce(A1.RegisteredOnWave, 0) as RegisteredOnWave,
                    coalesce(A1.RegisteredInSchools, 0) - coalesce(A1.RegisteredOnWave, 0) as NotRegistered
                from
                    rbd_Schools S
                    inner join rbd_Governments G on G.GovernmentID = S.GovernmentID
                    inner join rbd_Areas A on A.AreaID = S.AreaFK
                    left join (
                    select 
                        P.SchoolRegistration as SchoolID,
                        count(distinct cast(P.ParticipantID as varchar(100))) as RegisteredInSchools,
                        count(distinct cast(A2.ParticipantID as varchar(100))) as RegisteredOnWave
                    from 
                        rbd_Participants P
                        left join
                        (
                            select
                                distinct PE.ParticipantID as ParticipantID
                            from
                                rbd_ParticipantsExams PE 
                                inner join rbd_Participants P ON P.ParticipantID = PE.ParticipantID
                                inner join dat_Exams E on E.ExamGlobalID = PE.ExamGlobalID
                                {2}
                            where
                                E.WaveCode = :WaveCode
                                and " + PeopleCountReport.BuildTestTypeCodeExpression("E.TestTypeCode", Gia) + @"
                                and " + PeopleCountReport.BuildGiaExpression("P.Gia", Gia) + @"
                                {3}
                        ) A2 on A2.ParticipantID = P.ParticipantID
                    where 
                        P.DeleteType = 0 
                        and " + PeopleCountReport.BuildGiaExpression("P.Gia", Gia) + @"
                        group by 
                        P.SchoolRegistration
                    ) A1 on A1.SchoolID = S.SchoolID
                where
                    S.DeleteType = 0 {0} {1}
                ";
            }
        }

        protected override void BeforeGetQuery()
        {
            SetStrParam(0, GovernmentId.HasValue, " and G.GovernmentID = :GovernmentId ");
            SetStrParam(1, AreaId.HasValue, " and A.AreaID = :AreaId ");
            // The filter in slot 3 reads l, which exists only after slot 2 adds the join, so both
            // follow one flag. They sit inside A2, so a participant whose only wave exams are
            // locked counts toward NotRegistered.
            SetStrParam(2, WithoutLockedRegistrations, " LEFT JOIN rbd_Locks l ON l.ObjectId = pe.ParticipantID AND l.ExamGlobalId = pe.ExamGlobalID AND l.ObjectTypeCode = 1 ");
            SetStrParam(3, WithoutLockedRegistrations, " and COALESCE(l.LockStatusCode, 0) = 0 ");
        }

        [Parameter]
        public Gia Gia { get; set; }

        [Parameter]
        public Guid? GovernmentId { get; set; }

        [Parameter]
        public Guid? AreaId { get; set; }

        [Parameter]
        public int? WaveCode { get; set; }

        /// <summary>
        /// Not a bound parameter; it only decides the text of slots 2 and 3.
        /// </summary>
        public bool WithoutLockedRegistrations { get; set; }
    }
}
