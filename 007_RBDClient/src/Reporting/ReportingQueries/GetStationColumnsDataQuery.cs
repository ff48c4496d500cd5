/*
 * Counts distinct participants per station and exam within one wave, sorted by station and then by
 * exam date. Query holds placeholders {0} to {6}, and BeforeGetQuery fills each one through
 * SetStrParam with a fragment picked from the properties, so the properties must be set before the
 * base class builds the SQL.
 */
using System.Linq;

namespace RBD.Client.Reporting.ReportingQueries
{
    public class GetStationColumnsDataQuery : RBD.Client.Domain.QueryObject.ReportBaseQuery<RBD.Client.Common.Entity.Reporting.PCountByExamColumnItem>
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
        /// Not a bound parameter; it only selects the lock join and lock filter fragments.
        /// </summary>
        public bool WithoutLockedRegistrations { get; set; }

        [RBD.Client.Domain.QueryObject.Parameter]
        public string[] ExamDates { get; set; }

        protected override string Query
        {
            get
            {
                // A participant is counted at a station only through station-exam links whose exam
                // matches their own registration. E.ExamDate is in the group by so that the order
                // by on it is valid.
                return @"select
                ST.StationID as RowId,
                PE.ExamGlobalID as ExamGlobalId,
                count(distinct cast(PE.ParticipantID as varchar(100))) as PCount
            from
	            rbd_Stations ST
                inner join rbd_StationsExams SE on SE.StationID = ST.StationID
                inner join rbd_ParticipantsExamsOnStation PES on PES.StationsExamsID = SE.StationsExamsID
                inner join rbd_ParticipantsExams PE on PE.ParticipantsExamsID = PES.ParticipantsExamsID AND pe.ExamGlobalID = PES.ExamGlobalID
                inner join rbd_Participants P on PE.ParticipantID = P.ParticipantID
                inner join dat_Exams E on E.ExamGlobalID = PE.ExamGlobalID
                {5}
            where p.DeleteType = 0
                and E.WaveCode = :WaveCode 
                {0} 
                {1} 
                {2}
                {3}
                {4}
                {6}
            group by
                ST.StationID,
                PE.ExamGlobalID,
                E.ExamDate
            order by
                ST.StationID,
                E.ExamDate
                ";
            }
        }

        protected override void BeforeGetQuery()
        {
            SetStrParam(0, string.Format("and {0}", PeopleCountReport.BuildGiaExpression("P.Gia", Gia)));
            SetStrParam(1, string.Format("and {0}", PeopleCountReport.BuildTestTypeCodeExpression("E.TestTypeCode", Gia)));
            SetStrParam(2, GovernmentId.HasValue, "and ST.GovernmentID = :GovernmentId");
            SetStrParam(3, AreaId.HasValue, "and ST.AreaID = :AreaId");
            // ExamDates must be non-null here, because Any() throws on a null sequence.
            SetStrParam(4, ExamDates.Any(), "and E.ExamDate in (:ExamDates)");
            // Placeholders 5 and 6 take the same flag because the filter reads alias l from the
            // join. A registration with no lock row gets a null LockStatusCode, COALESCE turns it
            // into 0, and the row is kept.
            SetStrParam(5, WithoutLockedRegistrations, "LEFT JOIN rbd_Locks l ON l.ObjectId = pe.ParticipantID AND l.ExamGlobalId = pe.ExamGlobalID AND l.ObjectTypeCode = 1");
            SetStrParam(6, WithoutLockedRegistrations, "and COALESCE(l.LockStatusCode, 0) = 0");
        }
    }
}
