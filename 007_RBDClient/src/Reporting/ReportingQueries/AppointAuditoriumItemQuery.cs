/*
 * Builds the report query that lists each auditorium assigned to any of the given exams, with its
 * station, auditorium and subject codes, the effective seat limit, the assigned and usable place
 * counts and a print flag. BeforeGetQuery fills the {0} and {1} slots of Query with optional
 * station filters, so it must run before the query text is used. ExamGlobalIds is bound in every
 * case.
 */
using System;
using RBD.Client.Common.Entity.Reporting.Collect;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Reporting.ReportingQueries
{
    public class AppointAuditoriumItemQuery : ReportBaseQuery<AppointAuditoriumItem>
    {
        protected override string Query
        {
            get
            {
                // A LimitPotencial of -1 on the assignment falls back to the auditorium's own
                // limit, so -1 with an auditorium limit of 20 gives 20. PlacesCount counts only
                // places whose IsBad is null or 0. The last column is '+' only when a type-1
                // property row has value '1', and '-' otherwise, including when the left join
                // finds no row.
                return @"SELECT s.StationID,
	                a.AuditoriumCode,
	                a.AuditoriumName,
	                e.SubjectCode,
	                CASE WHEN sea.LimitPotencial = -1 THEN a.LimitPotencial ELSE sea.LimitPotencial END LimitPotencial,
	                sea.PlacesCount AppointPlacesCount,
	                (SELECT COUNT(*) 
		                FROM rbd_Places p
		                WHERE p.AuditoriumID = a.AuditoriumID
			                AND COALESCE(p.IsBad, 0) = 0) PlacesCount,
			case when seap1.PropertyValue = '1' then '+' else '-' end NoPrintEvvetia
                FROM rbd_StationExamAuditory sea
                JOIN rbd_StationsExams se ON se.StationsExamsID = sea.StationsExamsID
                JOIN rbd_Auditoriums a ON a.AuditoriumID = sea.AuditoriumID
                JOIN rbd_Stations s ON s.StationID = a.StationID
                JOIN dat_Exams e ON se.ExamGlobalID = e.ExamGlobalID
			left join rbd_StationExamAuditoryProps seap1 on seap1.StationExamAuditoryID = sea.StationExamAuditoryID and seap1.PropertyType = 1
                WHERE e.ExamGlobalID IN (:ExamGlobalIds)
	                {0}
	                {1}";
            }
        }

        protected override void BeforeGetQuery()
        {
            // Slot 0 holds the government filter and slot 1 the area filter, and each is switched
            // on only when its id has a value.
            this.SetStrParam(0, this.GovernmentId.HasValue, "AND s.GovernmentID = :GovernmentId");
            this.SetStrParam(1, this.AreaId.HasValue, "AND s.AreaID = :AreaId");
        }

        [Parameter]
        public int[] ExamGlobalIds { get; set; }

        [Parameter]
        public Guid? GovernmentId { get; set; }

        [Parameter]
        public Guid? AreaId { get; set; }
    }
}
