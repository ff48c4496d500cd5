/*
 * Maps the link between a station worker and a position in rbd_StationWorkersPositions, and offers
 * lookups by worker. Many ids go through batched criteria queries, a single id through one
 * equality query, and a raw SQL projection into StationWorkersPositionsDto is handed to
 * FindHugeData.
 */
namespace RBD.Client.Domain
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Castle.ActiveRecord;
	using NHibernate.Criterion;

	using RBD.Client.Domain.Base;
	using TORNETOR.Client.Dto;

	/// <summary>
	/// Позиции сотрудников ППЭ
	/// </summary>
	[ActiveRecord("rbd_StationWorkersPositions", Lazy = true)]
	public class RbdStationWorkersPositions : BaseGuidCreateDate<RbdStationWorkersPositions>, ICloneable
	{
		/// <summary>
		/// Идентификатор записи
		/// </summary>
		[PrimaryKey(PrimaryKeyType.GuidNGen, "StationWorkersPositionID", UnsavedValue = "00000000-0000-0000-0000-000000000000")]
		public override Guid Id { get; set; }

		/// <summary>
		/// Должность
		/// </summary>
		[BelongsTo(Column = "SWorkerPositionID", NotNull = true)]
		public virtual RbdcSWorkerPositions Position { get; set; }

		/// <summary>
		/// Работник ППЭ
		/// </summary>
		[BelongsTo(Column = "StationWorkerID", NotNull = true)]
		public virtual RbdStationWorkers StationWorker { get; set; }

		/// <summary>
		/// This is a shallow copy: Position and StationWorker still point to the same objects as
		/// the source.
		/// </summary>
		public virtual object Clone()
		{
			return MemberwiseClone();
		}

		/// <summary>
		/// Найти должности указанных сотрудников ППЭ
		/// </summary>
		public static HashSet<RbdStationWorkersPositions> FindAllByWorkers(Guid[] workers)
		{
			var result = new HashSet<RbdStationWorkersPositions>();

			var ids = new HashSet<Guid>();
			var total = workers.Length;
			var i = 0;
			foreach (var id in workers)
			{
				i++;
				ids.Add(id);

				// The batch is flushed every 200 ids and after the last one. For example, 450 ids
				// trigger queries at 200, 400 and 450. An empty array runs no query and returns an
				// empty set, and duplicate ids collapse within a batch.
				if (i % 200 == 0 || i == total)
				{
					result.UnionWith(FindAll(Restrictions.In("StationWorker.Id", ids.ToArray())));
					ids.Clear();
				}
			}
			return result;
		}

		public static RbdStationWorkersPositions[] FindAllByWorkers(Guid workers)
		{
			return FindAll(Restrictions.Eq("StationWorker.Id", workers));
		}

		public static List<StationWorkersPositionsDto> FindDtoAllByStationWorkers(IEnumerable<Guid> workersIds)
		{
			// Returns early on an empty sequence, so no IN (:ids) query is issued.
			if (!workersIds.Any())
				return new List<StationWorkersPositionsDto>();

			// The aliases rename columns for the DTO mapping, for example SWorkerPositionID
			// becomes WorkerPositionCode.
			string query = @"SELECT 
                    StationWorkersPositionID as DtoID,
                    StationWorkerID as StationWorker,
                    SWorkerPositionID as WorkerPositionCode,
                    REGION as Region,
                    CreateDate,
                    UpdateDate
				FROM rbd_StationWorkersPositions
                WHERE StationWorkerID IN (:ids)";

			return ActiveRecordExtensions.FindHugeData<StationWorkersPositionsDto, RbdStationWorkersPositions, Guid>(workersIds, query);
		}
	}
}
