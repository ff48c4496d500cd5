/*
 * Builds a report query that returns worker id and position id pairs for station workers whose
 * DeleteType is 0. The result can be narrowed by worker, government and area id lists. The
 * constructor stores the three arrays, and BeforeGetQuery supplies clauses for placeholders {0} to
 * {2} in Query.
 */
using System;
using System.Linq;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.StationWorkers
{
    public class WorkerPositionQuery : ReportBaseQuery<StationWorkerPositionEntity>
    {
        /// <summary>
        /// A null array makes Any() in BeforeGetQuery throw ArgumentNullException.
        /// </summary>
        public WorkerPositionQuery(Guid[] msuIds, Guid[] areaIds, Guid[] workerIds)
        {
            GovernmentIds = msuIds;
            AreaIds = areaIds;
            WorkerIds = workerIds;
        }

        protected override string Query
        {
            get
            {
                // The left join keeps workers with no school, but once the area clause is added
                // their null AreaFK fails the in test.
                return @"select swp.StationWorkerID,
	                        swp.SWorkerPositionID
                        from rbd_StationWorkersPositions swp
                        join rbd_StationWorkers sw on sw.StationWorkerID = swp.StationWorkerID
                        LEFT JOIN rbd_Schools s ON sw.SchoolID = s.SchoolID
                        where sw.DeleteType = 0 {0} {1} {2}";
            }
        }

        protected override void BeforeGetQuery()
        {
            // Each call passes a placeholder index, whether its array has elements, and a clause
            // naming the matching parameter.
            SetStrParam(0, WorkerIds.Any(), " and swp.StationWorkerID in (:WorkerIds) ");
            SetStrParam(1, GovernmentIds.Any(), " and sw.GovernmentID in (:GovernmentIds) ");
            SetStrParam(2, AreaIds.Any(), " and s.AreaFK in (:AreaIds)");
        }

        /// <summary>
        /// Отберем только работников из выбранных МСУ
        /// </summary>
        [Parameter]
        public Guid[] GovernmentIds {get; private set;}

        [Parameter]
        public Guid[] AreaIds { get; private set; }

        [Parameter]
        public Guid[] WorkerIds { get; private set; }
    }

    public class StationWorkerPositionEntity
    {
        public Guid StationWorkerId { get; set; }

        public int SWorkerPositionId { get; set; }
    }
}
