/*
 * Builds the SQL for one exam that counts, per school and class (PClass), the participants
 * registered for the exam and how many of them have a station assignment. The constructor copies
 * the filter values into read-only properties. The SQL placeholders :ExamId, :Areas, :Governments
 * and :FormatCode match the names of the [Parameter] properties. BeforeGetQuery pairs each
 * numbered slot {0} to {5} in the query text with a condition and an optional clause.
 */
using RBD.Client.Common.Entity;
using RBD.Client.Common.FilterEntity;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.Participants
{
	[System.Obsolete]
	public class ClassParticipantAppointmentQuery : ReportBaseQuery<ParticipantAppointmentEntity>
	{
	    public ClassParticipantAppointmentQuery(PartisipantAppointmentFilterEntity filter)
	    {
            // The constructor reads filter.MainFilter and filter.Exam, so the filter and both of
            // these must be non-null. Areas and Governments must also be non-null, because
            // BeforeGetQuery reads their Length.
            OnlyNotDistributed = filter.OnlyNotDistributed;
            Areas = filter.MainFilter.Areas;
            Governments = filter.MainFilter.Governments;
            PartisipantLimit = filter.PartisipantLimit;
            ExamId = filter.Exam.ExamGlobalID;
            FormatCode = filter.ExamFormatCode;
	    }

        /// <summary>
        /// This property has no [Parameter] and no placeholder in the SQL; it only decides whether
        /// slot 0 gets its clause.
        /// </summary>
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
            // pes is left-joined, so a null id means the participant has no station assignment.
            // Under this filter, ParcipantAppiontment comes out as 0.
            SetStrParam(0, OnlyNotDistributed, " and pes.ParticipantsExamsOnStationID is null ");
            // An empty array turns the area filter off, so it means "all areas" rather than
            // "none".
            SetStrParam(1, Areas.Length > 0, " and s.AreaFK IN (:Areas) ");
            SetStrParam(2, Governments.Length > 0, " and s.GovernmentID IN (:Governments) ");
            SetStrParam(3, PartisipantLimit, " and p.LimitPotencial = 1 ");
            // COALESCE turns a missing lock row (null from the left join) into 0, so only rows
            // whose status is Locked are dropped.
            SetStrParam(4, ConfigService.BlockByDateEnabled, string.Format(" and COALESCE(l.LockStatusCode, 0) !=  {0} ",
                                                             (int)RBD.Common.Enums.LockStatusType.Locked));

            // The format-code clause, and so the :FormatCode placeholder, is used only when the
            // exam found by ExamId has TestTypeCode 5.
            SetStrParam(5, DatExams.Find(ExamId).TestTypeCode == 5, " and pe.ExamFormatCode = :FormatCode ");
        }

        protected override string Query
        {
            get
            {
                // count(p.Name) counts every joined participant row, but count(pes.ExamGlobalID)
                // skips rows with no assignment. For example, a class of 3 participants with 2
                // assigned gives ParcipantTotal 3 and ParcipantAppiontment 2. ItemId and
                // ParentItem both carry SchoolID, and ItemType is 1.
                const string Query =
            @"select 
                    s.SchoolID as ItemId, 
                    s.SchoolID as ParentItem, 
                    p.PClass as Name, 
                    1 as ItemType,
					count(p.Name) as ParcipantTotal,
					count(pes.ExamGlobalID) as ParcipantAppiontment, 
                    p.PClass as PClass 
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
				group by p.PClass, 
                    s.SchoolID";
                    return Query;
            }
        }

	}
}
