/*
 * Link row pairing one auditorium with one class parallel in rbd_AuditoriumParallels. Both
 * references are required columns, so each must be set before saving. The lazy mapping makes
 * NHibernate load instances through proxies, which is why the members are virtual.
 */
namespace RBD.Client.Domain
{
	using System;
	using Castle.ActiveRecord;
	using RBD.Client.Domain.Base;

	/// <summary>
	/// Параллели для аудиторий РБД
	/// </summary>
	[ActiveRecord("rbd_AuditoriumParallels", Lazy = true)]
	public class RbdAuditoriumParallels : BaseGuidCreateDate<RbdAuditoriumParallels>
	{
		/// <summary>
		/// A new link takes both timestamps from DateTimeService when it is constructed.
		/// </summary>
		public RbdAuditoriumParallels()
		{
			CreateDate = DateTimeService.Now;
			UpdateDate = DateTimeService.Now;
		}

		/// <summary>Идентификатор записи</summary>
		[PrimaryKey(PrimaryKeyType.Native, Column = "AuditoriumParallelID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.GuidNGen)]
		public override Guid Id { get; set; }

		/// <summary>
		/// Аудитория
		/// </summary>
		[BelongsTo("AuditoriumID", NotNull = true)]
		public virtual RbdAuditoriums Auditorium { get; set; }

		/// <summary>
		/// Параллель
		/// </summary>
		[BelongsTo("ClassParallelID", NotNull = true)]
		public virtual RbdcClassParallels ClassParallel { get; set; }
	}
}
