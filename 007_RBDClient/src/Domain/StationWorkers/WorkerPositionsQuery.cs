/*
 * Fetches worker-position pairs from rbd_StationWorkersPositions for the given worker ids, with no
 * deletion filter. The SQL aliases WorkerId and PositionId match WorkerPositionsQueryItem's
 * properties.
 */
namespace RBD.Client.Domain.StationWorkers
{
	using System;
	using Common.Attributes;
	using Common.Entity;
	using QueryObject;

	/// <summary>
	/// Запрос на получение должностей работников
	/// </summary>
	public class WorkerPositionsQuery : QueryObjectBase<WorkerPositionsQueryItem>
	{
		public WorkerPositionsQuery(Guid[] workerIds)
		{
			WorkerIds = workerIds;
		}

		protected override string GetQuery()
		{
			return @"select StationWorkerID as WorkerId, 
                        SWorkerPositionID as PositionId
                    from rbd_StationWorkersPositions
                    where StationWorkerID in (:WorkerIds)";
		}

		[Parameter]
		public Guid[] WorkerIds { get; private set; }
	}

	/// <summary>
	/// One item per link, so a worker with two positions yields two items.
	/// </summary>
	public class WorkerPositionsQueryItem
	{
		public Guid WorkerId { get; set; }

		public int PositionId { get; set; }
	}
}
