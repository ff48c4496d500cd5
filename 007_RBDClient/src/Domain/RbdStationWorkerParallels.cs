/*
 * Link row pairing one station worker with one class parallel in rbd_StationWorkerParallels. Both
 * references are required columns, so each must be set before saving. The lazy mapping loads
 * instances through proxies, which needs the virtual members.
 */
namespace RBD.Client.Domain
{
	using System;
	using Castle.ActiveRecord;
	using RBD.Client.Domain.Base;

	/// <summary>
	/// Параллели для сотрудника ППЭ
	/// </summary>
	[ActiveRecord("rbd_StationWorkerParallels", Lazy = true)]
	public class RbdStationWorkerParallels : BaseGuidCreateDate<RbdStationWorkerParallels>
	{
		/// <summary>
		/// A new link takes both timestamps from DateTimeService when it is constructed.
		/// </summary>
		public RbdStationWorkerParallels()
		{
			CreateDate = DateTimeService.Now;
			UpdateDate = DateTimeService.Now;
		}

		[PrimaryKey(PrimaryKeyType.Native, Column = "StationWorkerParallelID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.GuidNGen)]
		public override Guid Id { get; set; }

		/// <summary>
		/// Сотрудник ППЭ
		/// </summary>
		[BelongsTo("StationWorkerID", NotNull = true)]
		public virtual RbdStationWorkers StationWorker { get; set; }

		/// <summary>
		/// Параллель
		/// </summary>
		[BelongsTo("ClassParallelID", NotNull = true)]
		public virtual RbdcClassParallels ClassParallel { get; set; }
	}
}
