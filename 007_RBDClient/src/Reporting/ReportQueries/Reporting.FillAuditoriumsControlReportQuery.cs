/*
 * Builds the SQL for a report on how auditoriums at each non-deleted station were filled for a
 * chosen set of exams, split by whether the auditorium has video control. Query supplies the text
 * to the ReportBaseQuery base, which is typed to FillAuditoriumControlItem rows. ExamGlobalIds,
 * marked [Parameter], carries the name used by every :ExamGlobalIds list in the SQL. Only stations
 * where a worker has been placed in an auditorium for one of these exams are listed.
 */
using RBD.Client.Domain.QueryObject;
using RBD.Client.Common.Entity.Reporting;

namespace RBD.Client.Reporting.ReportQueries
{
    /// <summary>
    /// Each row holds one station's code, name, address and school name, plus seven counts computed
    /// by correlated subqueries.
    /// </summary>
    public class FillAuditoriumsControlReportQuery : ReportBaseQuery<FillAuditoriumControlItem>
    {
        /// <summary>
        /// Keeps the given exam ids, which filter every on-exam count and the station selection.
        /// </summary>
        public FillAuditoriumsControlReportQuery(int[] examGlobalIds)
        {
            ExamGlobalIds = examGlobalIds;
        }

        /// <summary>
        /// The private setter fixes the ids after construction; the property name matches the
        /// :ExamGlobalIds placeholder.
        /// </summary>
        [Parameter]
        public int[] ExamGlobalIds { get; private set; }

        /// <summary>
        /// Stations also need a matching government and area through the inner joins, although no
        /// column from those tables is selected.
        /// </summary>
        protected override string Query
        {
            get
            {
                // The plain auditorium counts take the station's non-deleted auditoriums. The
                // on-exam auditorium counts take distinct auditoriums that have at least one
                // worker row for the chosen exams, with no DeleteType test. The places-on-exam
                // counts count seating rows, not distinct seats. For example, an auditorium used
                // for two chosen exams counts once in VideoAuditoriumOnExamCount, but 10 seated
                // participants per exam add 20 to VideoPlacesOnExamCount. AllPlacesOnExamCount
                // counts distinct places whose IsBad is 0 or null in staffed auditoriums,
                // regardless of video. SchoolName is null for stations without a school because of
                // the left join.
                return @"SELECT
                        s.StationCode StationCode,
                        s.StationName,
                        s.StationAddress,
                        sc.SchoolName,

                        (SELECT COUNT(*) 
	                        FROM rbd_Auditoriums a 
	                        WHERE a.StationID = s.StationID
		                        AND a.VideoControl = 1
		                        AND a.DeleteType = 0) AS VideoAuditoriumCount,
                    			
                        (SELECT COUNT(*) 
	                        FROM rbd_Auditoriums a 
	                        WHERE a.StationID = s.StationID
		                        AND a.VideoControl = 0
		                        AND a.DeleteType = 0) AS NotVideoAuditoriumCount,

                        (SELECT COUNT(DISTINCT CAST(a.AuditoriumID AS VARCHAR(38))) 
	                        FROM rbd_StationsExams se
	                        JOIN rbd_StationExamAuditory sea ON sea.StationsExamsID = se.StationsExamsID
	                        JOIN rbd_Auditoriums a ON a.AuditoriumID = sea.AuditoriumID
	                        WHERE a.StationID = s.StationID
		                        AND a.VideoControl = 1
		                        AND EXISTS(SELECT * 
			                        FROM rbd_StationWorkerOnExam swoe
			                        WHERE swoe.StationExamAuditoryID = sea.StationExamAuditoryID)
		                        AND se.ExamGlobalID IN (:ExamGlobalIds)) AS VideoAuditoriumOnExamCount,

                        (SELECT COUNT(DISTINCT CAST(a.AuditoriumID AS VARCHAR(38))) 
	                        FROM rbd_StationsExams se
	                        JOIN rbd_StationExamAuditory sea ON sea.StationsExamsID = se.StationsExamsID
	                        JOIN rbd_Auditoriums a ON a.AuditoriumID = sea.AuditoriumID
	                        WHERE a.StationID = s.StationID
		                        AND a.VideoControl = 0
		                        AND EXISTS(SELECT * 
			                        FROM rbd_StationWorkerOnExam swoe
			                        WHERE swoe.StationExamAuditoryID = sea.StationExamAuditoryID)
		                        AND se.ExamGlobalID IN (:ExamGlobalIds)) AS NotVideoAuditoriumOnExamCount,

                        (SELECT COUNT(*) 
	                        FROM rbd_StationsExams se
	                        JOIN rbd_StationExamAuditory sea ON sea.StationsExamsID = se.StationsExamsID
	                        JOIN rbd_ParticipantsExamPStation peps ON peps.StationExamAuditoryID = sea.StationExamAuditoryID
	                        JOIN rbd_Auditoriums a ON a.AuditoriumID = sea.AuditoriumID
	                        WHERE a.StationID = s.StationID
		                        AND a.VideoControl = 1
		                        AND se.ExamGlobalID IN (:ExamGlobalIds)) AS VideoPlacesOnExamCount,

                        (SELECT COUNT(*) 
	                        FROM rbd_StationsExams se
	                        JOIN rbd_StationExamAuditory sea ON sea.StationsExamsID = se.StationsExamsID
	                        JOIN rbd_ParticipantsExamPStation peps ON peps.StationExamAuditoryID = sea.StationExamAuditoryID
	                        JOIN rbd_Auditoriums a ON a.AuditoriumID = sea.AuditoriumID
	                        WHERE a.StationID = s.StationID
		                        AND a.VideoControl = 0
		                        AND se.ExamGlobalID IN (:ExamGlobalIds)) AS NotVideoPlacesOnExamCount,

	                    (SELECT COUNT(DISTINCT CAST(p.PlacesID AS VARCHAR(38))) 
		                    FROM rbd_StationsExams se
		                    JOIN rbd_StationExamAuditory sea ON sea.StationsExamsID = se.StationsExamsID
		                    JOIN rbd_Auditoriums a ON a.AuditoriumID = sea.AuditoriumID
		                    JOIN rbd_Places p ON p.AuditoriumID = a.AuditoriumID
		                    WHERE a.StationID = s.StationID
			                    AND COALESCE(p.IsBad, 0) = 0
			                    AND EXISTS(SELECT * 
				                        FROM rbd_StationWorkerOnExam swoe
				                        WHERE swoe.StationExamAuditoryID = sea.StationExamAuditoryID)
			                    AND se.ExamGlobalID IN (:ExamGlobalIds)) AS AllPlacesOnExamCount

                    from rbd_Stations s
                    inner join rbd_Governments g on g.GovernmentID = s.GovernmentID
                    inner join rbd_Areas a on a.AreaID = s.AreaID
                    LEFT JOIN rbd_Schools sc ON sc.SchoolID = s.SchoolFK
                    WHERE s.DeleteType = 0
                        /* Рассадка определеятся по организаторам в ауд., если они посажены, то рассадка выполнена */ 
                        AND EXISTS(SELECT * 
	                        FROM rbd_StationsExams se
	                        JOIN rbd_StationWorkerOnExam swoe ON swoe.StationsExamsID = se.StationsExamsID
	                        WHERE swoe.StationExamAuditoryID IS not NULL
		                        AND s.StationID = se.StationID
		                        AND se.ExamGlobalID IN (:ExamGlobalIds))";
            }
        }
    }
}
