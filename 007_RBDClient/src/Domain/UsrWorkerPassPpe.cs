namespace RBD.Client.Domain
{
	using System;
	using Castle.ActiveRecord;
	using RBD.Client.Domain.Base;

	/// <summary>Паспорта сотрудников ППЭ</summary>
	[ActiveRecord("usr_WorkerPassPPE", Lazy = true)]
	public class UsrWorkerPassPpe : BaseGuidKey<UsrWorkerPassPpe>
	{
		/// <summary>Идентификатор сотрудника</summary>
		[PrimaryKey(PrimaryKeyType.GuidNGen, Column = "WorkerPassPPEID", UnsavedValue = "00000000-0000-0000-0000-000000000000")]
		public override Guid Id { get; set; }

		/// <summary>
		/// Сотрудник ППЭ
		/// </summary>
		[BelongsTo(Column = "WorkerLoginPPEID", NotNull = true)]
		public virtual UsrWorkerLoginPpe WorkerLoginPpe { get; set; }

		/// <summary>
		/// Пароль сотрудника
		/// </summary>
		[Property(Column = "Pass", NotNull = true)]
		public virtual string Pass { get; set; }
	}
}
