/*
 * Builds per-school rows (ItemType 0) for one exam, counting the participants registered for it
 * and how many of them have a station assignment. The constructor copies the filter values, and
 * the [Parameter] properties share their names with the SQL placeholders. BeforeGetQuery fills
 * slots {0} to {5} with the same optional clauses as the class-level query: unassigned only, area,
 * government, limit flag, lock status, and format code for TestTypeCode 5. Name carries the school
 * code cast to text, ItemStr carries the short name, and rows come out ordered by SchoolCode.
 */
using RBD.Client.Common.Entity;
using RBD.Client.Common.FilterEntity;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.Participants
{
    [System.Obsolete]
	public class SchoolParticipantAppointmentQuery : ReportBaseQuery<ParticipantAppointmentEntity>
	{
        public SchoolParticipantAppointmentQuery(PartisipantAppointmentFilterEntity filter)
        {
            // The filter, its MainFilter and its Exam must be non-null. Areas and Governments must
            // be non-null for the Length checks.
            OnlyNotDistributed = filter.OnlyNotDistributed;
            Areas = filter.MainFilter.Areas;
            Governments = filter.MainFilter.Governments;
            PartisipantLimit = filter.PartisipantLimit;
            ExamId = filter.Exam.ExamGlobalID;
            FormatCode = filter.ExamFormatCode;
        }

        public bool OnlyNotDistributed { get; private set; }

        [Parameter]
        public int ExamId { get; private set; }

        [Parameter]
        public System.Guid[] Areas { get; private set; }

        [Parameter]
        public System.Guid[] Governments { get; private set; }

        [Parameter]
        public bool PartisipantLimit { get; private set; }

        [Parameter]
        public int FormatCode { get; private set; }

        protected override void BeforeGetQuery()
        {
            // Through the left join, a null assignment id picks out participants without a
            // station, and it makes ParcipantAppiontment 0.
            SetStrParam(0, OnlyNotDistributed, " and pes.ParticipantsExamsOnStationID is null ");
            // Empty arrays leave out the area and government clauses, so they mean no restriction.
            SetStrParam(1, Areas.Length > 0, " and s.AreaFK IN (:Areas) ");
            SetStrParam(2, Governments.Length > 0, " and s.GovernmentID IN (:Governments) ");
            SetStrParam(3, PartisipantLimit, " and p.LimitPotencial = 1 ");
            // A missing lock row becomes status 0 and stays in; only Locked rows are removed, and
            // only when BlockByDateEnabled is set.
            SetStrParam(4, ConfigService.BlockByDateEnabled, string.Format(" and COALESCE(l.LockStatusCode, 0) !=  {0} ",
                                                             (int)RBD.Common.Enums.LockStatusType.Locked));

            // :FormatCode is used only when the exam's TestTypeCode is 5.
            SetStrParam(5, DatExams.Find(ExamId).TestTypeCode == 5, " and pe.ExamFormatCode = :FormatCode ");
        }

        protected override string Query
        {
            get
            {
                // Grouping also by exam.ExamGlobalID still gives one row per school, because the
                // WHERE clause fixes a single exam. For example, a school with 10 registrations
                // and 4 assignments gives ParcipantTotal 10 and ParcipantAppiontment 4.
                const string Query =
            @"
                select 
                    s.SchoolID as ItemId, 
                    cast(s.SchoolCode as varchar(100)) as Name, 
                    0 as ItemType, 
                    s.ShortName as ItemStr,
					count(p.Name) as ParcipantTotal,
					count(pes.ExamGlobalID) as ParcipantAppiontment,
					exam.ExamGlobalID as ExamGlobalID
                from rbd_Participants as p
                join rbd_Schools s on s.SchoolID = p.SchoolRegistration
                join rbd_ParticipantsExams pe on pe.ParticipantID = p.ParticipantID
                join dat_Exams exam on exam.ExamGlobalID = pe.ExamGlobalID
                left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId
                left join rbd_ParticipantsExamsOnStation pes on pes.ParticipantsExamsID = pe.ParticipantsExamsID
                where p.DeleteType = 0 
	                and s.DeleteType = 0 
	                and pe.ExamGlobalID = :ExamId
                    {0} {1} {2} {3} {4} {5} 
				group by s.SchoolID, 
	                s.ShortName, 
	                s.SchoolCode, 
	                exam.ExamGlobalID
                order by s.SchoolCode";
                return Query;
            }
        }
    }
}
