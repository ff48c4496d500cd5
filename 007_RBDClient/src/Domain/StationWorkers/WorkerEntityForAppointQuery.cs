/*
 * Builds SQL that lists station workers not marked deleted, each with position, school and
 * position name, and an IsAppointed flag set to 1 when the worker sits on any exam held on
 * ExamDate. BeforeGetQuery pairs each of the four {n} slots in the text with a condition and a
 * fragment, adding an optional station join and filters.
 */
using System;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.StationWorkers
{
    public class WorkerEntityForAppointQuery : ReportBaseQuery<PPEWorkerEntity>
    {
        protected override string Query
        {
            get
            {
                // DISTINCT is needed because the derived table t yields one row per exam
                // assignment, so a worker on two exams that day would otherwise appear twice, both
                // with IsAppointed 1.
                return @"
				  SELECT DISTINCT
                     CASE WHEN t.StationWorkerId IS NULL THEN 0 ELSE 1 end AS IsAppointed,
					 sw.StationWorkerID as StationWorkerID,
					 sw.StationWorkerCode AS Code,
					 sw.Surname, sw.Name, sw.SecondName,
					 sw.SchoolPosition as PositionName,
					 sw.NotSchoolJob as NotSchoolJob,
					 s.SchoolName as SchoolName,
					 sw.WorkerPositionID,
					 swp.SWorkerPositionName as PPEPosition	
				  FROM rbd_StationWorkers sw
					{0}
					LEFT JOIN 
					(
						SELECT swe.StationWorkerId 
                        FROM rbd_StationWorkerOnExam swe
						JOIN rbd_StationsExams AS se ON swe.StationsExamsID = se.StationsExamsID
						JOIN dat_Exams ex ON se.ExamGlobalID = ex.ExamGlobalID
						WHERE ex.ExamDate = :ExamDate
					) AS t ON t.StationWorkerId = sw.StationWorkerId
					left join rbdc_SWorkerPositions swp 
						on swp.SWorkerPositionID = sw.WorkerPositionID 
					left join rbd_Schools s ON sw.SchoolID = s.SchoolID
				  WHERE
					sw.DeleteType = 0 
					{1}
					{2}
					{3} ";
            }
        }

		/// <summary>
		/// Not a [Parameter]; it only switches slots 0 and 1, so StationId is used only when this
		/// is true.
		/// </summary>
		public bool OnlyUnappointed { get; set; }

		[Parameter]
		public string ExamDate { get; set; }

		[Parameter] 
		public Guid[] GovernmentIds { get; set; }

		[Parameter] 
		public int? WorkerPositionId { get; set; }

		[Parameter]
		public Guid StationId { get; set; }

		protected override void BeforeGetQuery()
		{
			// Slots 0 and 1 share one flag because slot 1 filters on the sws alias that slot 0
			// joins; the result keeps workers not yet on StationId as WorkerType 1.
			SetStrParam(0, OnlyUnappointed, @"left join rbd_StationWorkerOnStation sws on sws.StationWorkerID = sw.StationWorkerID and sws.WorkerType = 1 and sws.StationId = :StationId ");
			SetStrParam(1, OnlyUnappointed, " and sws.StationWorkerID is NULL ");
			SetStrParam(2, WorkerPositionId.HasValue, " and sw.WorkerPositionID = :WorkerPositionId ");
			// A null or empty array skips the filter rather than emitting an empty IN list.
			SetStrParam(3, GovernmentIds != null && GovernmentIds.Any(), " and sw.GovernmentID in (:GovernmentIds) ");
		}
    }
}
