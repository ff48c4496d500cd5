/*
 * Link row pairing one expert with one class parallel in rbd_ExpertParallels. Both references are
 * required columns, so each must be set before saving. The lazy mapping loads instances through
 * proxies, which needs the virtual members.
 */
namespace RBD.Client.Domain
{
	using System;
	using Castle.ActiveRecord;
	using RBD.Client.Domain.Base;

	/// <summary>
	/// Параллели для экспертов РБД
	/// </summary>
	[ActiveRecord("rbd_ExpertParallels", Lazy = true)]
	public class RbdExpertParallels : BaseGuidCreateDate<RbdExpertParallels>
	{
		/// <summary>
		/// A new link takes both timestamps from DateTimeService when it is constructed.
		/// </summary>
		public RbdExpertParallels()
		{
			CreateDate = DateTimeService.Now;
			UpdateDate = DateTimeService.Now;
		}

		/// <summary>Идентификатор записи</summary>
		[PrimaryKey(PrimaryKeyType.Native, Column = "ExpertParallelID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.GuidNGen)]
		public override Guid Id { get; set; }

		/// <summary>
		/// Эксперт
		/// </summary>
		[BelongsTo("ExpertID", NotNull = true)]
		public virtual RbdExperts Expert { get; set; }

		/// <summary>
		/// Параллель
		/// </summary>
		[BelongsTo("ClassParallelID", NotNull = true)]
		public virtual RbdcClassParallels ClassParallel { get; set; }
	}
}
