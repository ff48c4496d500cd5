/*
 * Link row pairing one station with one class parallel in rbd_StationParallels. Both references
 * are required columns, so each must be set before saving. The lazy mapping loads instances
 * through proxies, which needs the virtual members.
 */
namespace RBD.Client.Domain
{
	using System;
	using Castle.ActiveRecord;
	using RBD.Client.Domain.Base;

	/// <summary>
	/// Параллели для ППЭ
	/// </summary>
	[ActiveRecord("rbd_StationParallels", Lazy = true)]
	public class RbdStationParallels : BaseGuidCreateDate<RbdStationParallels>
	{
		/// <summary>
		/// A new link takes both timestamps from DateTimeService when it is constructed.
		/// </summary>
		public RbdStationParallels()
		{
			CreateDate = DateTimeService.Now;
			UpdateDate = DateTimeService.Now;
		}

		/// <summary>Идентификатор записи</summary>
		[PrimaryKey(PrimaryKeyType.Native, Column = "StationParallelID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.GuidNGen)]
		public override Guid Id { get; set; }

		/// <summary>
		/// ППЭ
		/// </summary>
		[BelongsTo("StationID", NotNull = true)]
		public virtual RbdStations Station { get; set; }

		/// <summary>
		/// Параллель
		/// </summary>
		[BelongsTo("ClassParallelID", NotNull = true)]
		public virtual RbdcClassParallels ClassParallel { get; set; }
	}
}
