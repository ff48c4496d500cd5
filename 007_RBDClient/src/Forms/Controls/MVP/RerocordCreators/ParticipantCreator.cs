using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.MVP.RerocordCreators
{
	/// <summary>
	/// Класс создания/восстановления записи участника
	/// </summary>
	public class ParticipantCreator : BaseRecordCreator<RbdParticipants, IParticipants>
	{
		/// <summary>
		/// Действия со списком найденых дубликатов
		/// </summary>
		protected override RbdParticipants[] GetDeletedDublicate() {
			// Deleted participants are matched on surname, name, second name and document series
			// and number, so a typo in any of these fields finds no record to restore.
			return RbdParticipants.FindDeleted(View.Surname, View.ParticipantName, View.SecondName, View.DocumentSeries, View.DocumentNumber);			
		}

		/// <summary>
		/// Восстановление участника
		/// </summary>
		protected override void RecordRestore(RbdParticipants record) {
			// A participant with an active lock comes back as Locked, not NotDeleted, so restoring
			// never clears the lock.
			record.DeleteType = RbdLocks.IsActiveLocks(record.Id, RBD.Common.Enums.ObjectTypeCode.Participant) ?  RBD.Common.Enums.DeleteType.Locked : RBD.Common.Enums.DeleteType.None;
			record.Save();
			// Called only after Save, so the restored state is stored first.
			record.DeletePlanning();
		}
	}
}
