using System;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.FormCommon;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.MVP.RerocordCreators
{
	/// <summary>
	/// Создание записи карточки: прежде чем создать новую запись, ищет удаленную запись с теми же
	/// данными (дубликат) и предлагает восстановить ее вместо создания новой.
	/// </summary>
	/// <typeparam name="TRecord">Запись (ActiveRecord с признаком удаления)</typeparam>
	/// <typeparam name="TView">Представление карточки, из полей которого ищется дубликат</typeparam>
	public abstract class BaseRecordCreator<TRecord, TView>
		where TRecord : ActiveRecordBase<TRecord>, IDeletableItem, new()
		where TView : class
	{
		/// <summary>
		/// Представление карточки
		/// </summary>
		protected TView View { get; private set; }

		/// <summary>
		/// Удаленные записи с теми же данными, что введены в карточку
		/// </summary>
		protected abstract TRecord[] GetDeletedDublicate();

		/// <summary>
		/// Восстановление записи: снимается признак удаления, запись сохраняется
		/// </summary>
		protected virtual void RecordRestore(TRecord record) {
			record.DeleteType = DeleteType.None;
			record.Save();
		}

		/// <summary>
		/// Ищет удаленный дубликат и, если пользователь согласен, восстанавливает его.
		/// </summary>
		/// <returns>Восстановленная запись или null</returns>
		public TRecord TryToRestoreDuplicate(TView view) {
			View = view;
			var deleted = GetDeletedDublicate();
			if (deleted == null || !deleted.Any()) {
				return null;
			}
			if (!Confirm("Найдена удаленная запись с такими же данными. Восстановить ее вместо создания новой?", "Восстановление записи")) {
				return null;
			}
			var record = deleted.First();
			RecordRestore(record);
			return record;
		}

		/// <summary>
		/// Восстановленный дубликат, если он найден и пользователь согласен, иначе новая запись.
		/// </summary>
		public TRecord Create(TView view) {
			return TryToRestoreDuplicate(view) ?? new TRecord();
		}

		private bool Confirm(string message, string caption) {
			var showMessage = View as IShowMessage;
			if (showMessage != null) {
				return showMessage.ShowConfirmYesNoMessage(message, caption);
			}
			return new RbdMessageService(View as Control).ShowConfirmYesNoMessage(message, caption);
		}
	}
}
