using System;
using RBD.Common.EventArgs;

namespace RBD.Client.Services.Restore
{
	/// <summary>
	/// Восстановление локальной базы из сохранённой резервной копии: ход и ошибки сообщаются через Message,
	/// итог — через RestoreSuccess или RestoreFailed.
	/// </summary>
	public interface IRestoreDataService
	{
		event EventHandler<CustomEventArgs<string>> Message;

		event EventHandler RestoreSuccess;

		event EventHandler RestoreFailed;

		/// <summary>
		/// Восстановить данные из резервной копии с данным ключом.
		/// </summary>
		void Restore(int item);
	}
}
