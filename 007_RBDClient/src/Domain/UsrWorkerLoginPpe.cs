namespace RBD.Client.Domain
{
	using System;
	using Castle.ActiveRecord;
	using RBD.Client.Domain.Base;

	/// <summary>Логины сотрудников ППЭ</summary>
	[ActiveRecord("usr_WorkerLoginPPE", Lazy = true)]
	public class UsrWorkerLoginPpe : BaseGuidKey<UsrWorkerLoginPpe>
	{
		/// <summary>Идентификатор логина сотрудника</summary>
		[PrimaryKey(PrimaryKeyType.GuidNGen, Column = "WorkerLoginPPEID", UnsavedValue = "00000000-0000-0000-0000-000000000000")]
		public override Guid Id { get; set; }

		/// <summary>
		/// Работник ППЭ
		/// </summary>
		[BelongsTo(Column = "StationWorkerID", NotNull = false)]
		public virtual RbdStationWorkers StationWorker { get; set; }

		/// <summary>
		/// Работник РЦОИ
		/// </summary>
		[BelongsTo(Column = "ValnorenWorkerID", NotNull = false)]
		public virtual RbdValnorenWorkers ValnorenWorker { get; set; }

		/// <summary>
		/// Логин
		/// </summary>
		[Property(Column = "Login", NotNull = true)]
		public virtual string Login { get; set; }

		/// <summary>
		/// Пароль сотрудника
		/// </summary>
		[Property(Column = "Pass", NotNull = true)]
		public virtual string Pass { get; set; }

		/// <summary>
		/// Признак активности
		/// </summary>
		[Property(Column = "IsActive", NotNull = true)]
		public virtual bool IsActive { get; set; }
	}
}
