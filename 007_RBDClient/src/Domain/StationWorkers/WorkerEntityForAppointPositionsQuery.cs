/*
 * Builds the SQL that lists candidate station workers with their positions, one row per
 * worker-position pair (X1 worker id, X2 position name, X3 position id). It excludes deleted
 * workers, workers already on an exam dated ExamDate, and workers linked to StationId with
 * WorkerType 0. BeforeGetQuery chooses optional fragments for the {0}–{3} slots from the
 * properties below.
 */
using System;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.StationWorkers
{
    public class WorkerEntityForAppointPositionsQuery : ReportBaseQuery<RBD.Client.Common.Entity.Tuple<Guid, string, int>>
    {
        protected override string Query
        {
            get
            {
                return @"
				  SELECT sw.StationWorkerID as X1, pos.SWorkerPositionName as X2, pos.SWorkerPositionID as X3
				  FROM rbd_StationWorkers sw
					{0}
					LEFT JOIN (
						SELECT swe.StationWorkerId FROM rbd_StationWorkerOnExam swe
						JOIN  rbd_StationsExams AS se ON swe.StationsExamsID = se.StationsExamsID
						JOIN dat_Exams ex ON se.ExamGlobalID = ex.ExamGlobalID
						WHERE ex.ExamDate = :ExamDate
					) AS t ON t.StationWorkerId = sw.StationWorkerId
					left join rbd_StationWorkerOnStation sws1 on sws1.StationWorkerID = sw.StationWorkerID and sws1.WorkerType = 0 and sws1.StationId = :StationId 
					JOIN rbd_StationWorkersPositions swp ON swp.StationWorkerID = sw.StationWorkerID
					join rbdc_SWorkerPositions pos on pos.SWorkerPositionID = swp.SWorkerPositionID
				  WHERE
					t.StationWorkerId IS NULL 
					and sws1.StationWorkerID is NULL 
					and sw.DeleteType = 0 
					{1}
					{2}
					{3} ";
            }
        }

        protected override void BeforeGetQuery()
        {
            // Slots 0 and 1 go together under OnlyUnappointed: slot 1 tests alias sws, which only
            // slot 0's join introduces. Together they also exclude workers linked to StationId
            // with WorkerType 1.
            SetStrParam(0, OnlyUnappointed, "left join rbd_StationWorkerOnStation sws on sws.StationWorkerID = sw.StationWorkerID and sws.WorkerType = 1 and sws.StationId = :StationId ");
            SetStrParam(1, OnlyUnappointed, " and sws.StationWorkerID is NULL ");
            // The exists test filters workers, not rows: a worker holding WorkerPositionId comes
            // back with every one of their positions from the outer swp join.
            SetStrParam(2, WorkerPositionId.HasValue, @" and exists(select *
		                                        from rbd_StationWorkersPositions swp
		                                        where swp.StationWorkerID = sw.StationWorkerID
			                                        and swp.SWorkerPositionID = :WorkerPositionId)");
            // Null or empty GovernmentIds turns this fragment off; the null test also keeps Any()
            // from throwing.
            SetStrParam(3, GovernmentIds != null && GovernmentIds.Any(), " and sw.GovernmentID in (:GovernmentIds) ");
        }

        /// <summary>
        /// Только не назначенные на ППЭ работники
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
    }
}
