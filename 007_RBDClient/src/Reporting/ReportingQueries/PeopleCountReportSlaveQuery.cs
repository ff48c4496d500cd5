/*
 * Counts, per school and subject, the distinct non-deleted participants registered to that school
 * who have an exam in wave :WaveCode matching the Gia and test type expressions. Because every
 * join is inner, a school or subject with no such exams gives no row at all. BeforeGetQuery fills
 * optional government and area filters and the lock join and filter, in the same way as
 * PeopleCountReportMainQuery.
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
    public class PeopleCountReportSlaveQuery : ReportBaseQuery<PeopleCountExams>
    {
        protected override string Query
        {
            get
            {
                return
                    @"select 
	                S.SchoolId as SchoolId,
	                E.SubjectCode as SubjectCode,
                    count(distinct cast(P.ParticipantID as varchar(100))) as PeopleCount
                from rbd_Participants P 
	                inner join rbd_ParticipantsExams PE on P.ParticipantID = PE.ParticipantID
                    inner join dat_Exams E on E.ExamGlobalID = PE.ExamGlobalID
                    inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration
                    {2}
                where P.DeleteType = 0 
                    and S.DeleteType = 0
                    and " 
                    + PeopleCountReport.BuildGiaExpression("P.Gia", Gia) 
                    + @"
                    and E.WaveCode = :WaveCode
                    and " 
                    + PeopleCountReport.BuildTestTypeCodeExpression("E.TestTypeCode", Gia) + @"
                    {0}
                    {1}
                    {3}
                group by 
	                S.SchoolId,
                    E.SubjectCode
                ";
            }
        }

        protected override void BeforeGetQuery()
        {
            // Government and area are filtered on the school's own columns, because this query has
            // no government or area join.
            SetStrParam(0, GovernmentId.HasValue, " and S.GovernmentID = :GovernmentId ");
            SetStrParam(1, AreaId.HasValue, " and S.AreaFK = :AreaId ");
            // Slot 3 reads l from the join that slot 2 adds, so both follow the same flag. A
            // registration with a non-zero lock status is dropped from the count.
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

        public bool WithoutLockedRegistrations { get; set; }
    }
}
