/*
 * Counts distinct participants per school of registration and exam within one wave, sorted by
 * school and then by exam date. It mirrors the station count, but it ties participants to schools
 * through P.SchoolRegistration instead of station assignments, and it filters the area on
 * S.AreaFK. BeforeGetQuery fills placeholders {0} to {6} in Query from the properties.
 */
using System.Linq;

namespace RBD.Client.Reporting.ReportingQueries
{
    public class PCountByExamColumnItemQuery : RBD.Client.Domain.QueryObject.ReportBaseQuery<RBD.Client.Common.Entity.Reporting.PCountByExamColumnItem>
    {
        [RBD.Client.Domain.QueryObject.Parameter]
        public RBD.Common.Enums.Gia Gia { get; set; }

        [RBD.Client.Domain.QueryObject.Parameter]
        public System.Guid? GovernmentId { get; set; }

        [RBD.Client.Domain.QueryObject.Parameter]
        public System.Guid? AreaId { get; set; }

        [RBD.Client.Domain.QueryObject.Parameter]
        public int WaveCode { get; set; }

        /// <summary>
        /// Never bound as a parameter; it drives only placeholders 5 and 6.
        /// </summary>
        public bool WithoutLockedRegistrations { get; set; }

        [RBD.Client.Domain.QueryObject.Parameter]
        public string[] ExamDates { get; set; }

        protected override string Query
        {
            get
            {

                // The count uses distinct participant IDs, so a participant with several
                // registration rows for the same exam counts once for that school and exam.
                return @"select
                S.SchoolID as RowId,
                PE.ExamGlobalID as ExamGlobalId,
                count(distinct cast(P.ParticipantID as varchar(100))) as PCount
            from
                rbd_Schools S
                inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                inner join dat_Exams E on E.ExamGlobalID = PE.ExamGlobalID
                {5}
            where P.DeleteType = 0 
                and E.WaveCode = :WaveCode 
                {0} 
                {1} 
                {2}
                {3}
                {4}
                {6}
            group by
                S.SchoolID,
                PE.ExamGlobalID,
	            E.ExamDate
            order by
                S.SchoolID,
	            E.ExamDate
                ";
            }
        }

        protected override void BeforeGetQuery()
        {
            // Placeholders 0 and 1 use the overload without a flag, with expressions that
            // PeopleCountReport builds from Gia.
            SetStrParam(0, string.Format("and {0}", PeopleCountReport.BuildGiaExpression("P.Gia", Gia)));
            SetStrParam(1, string.Format("and {0}", PeopleCountReport.BuildTestTypeCodeExpression("E.TestTypeCode", Gia)));
            SetStrParam(2, GovernmentId.HasValue, "and S.GovernmentID = :GovernmentId");
            SetStrParam(3, AreaId.HasValue, "and S.AreaFK = :AreaId");
            // ExamDates must be non-null, since Any() throws on null.
            SetStrParam(4, ExamDates.Any(), "and E.ExamDate in (:ExamDates)");
            SetStrParam(5, WithoutLockedRegistrations, "LEFT JOIN rbd_Locks l ON l.ObjectId = pe.ParticipantID AND l.ExamGlobalId = pe.ExamGlobalID AND l.ObjectTypeCode = 1");
            SetStrParam(6, WithoutLockedRegistrations, "and COALESCE(l.LockStatusCode, 0) = 0");
        }
    }
}
