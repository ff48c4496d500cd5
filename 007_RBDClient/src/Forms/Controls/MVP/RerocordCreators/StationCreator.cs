/*
 * Restores a deleted station found by its code, then decides what happens to the auditoriums that
 * were marked restorable when the station was deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.MVP.RerocordCreators
{
	/// <summary>
	/// Класс создания/восстановления записи ППЭ
	/// </summary>
	public class StationCreator : BaseRecordCreator<RbdStations, IPPECard>
	{
		/// <summary>
		/// Действия со списком найденых дубликатов
		/// </summary>
		protected override RbdStations[] GetDeletedDublicate() {
			return RbdStations.FindDeleted(View.StationCode );			
		}

		/// <summary>
		/// Восстановление ППЭ
		/// </summary>
		protected override void RecordRestore(RbdStations station) {
			base.RecordRestore(station);
			RestoreAuditoriums(station);			
		}

		/// <summary>
		/// Обработка и восстановление удаленных аудиторий
		/// </summary>
		/// <param name="station"></param>
		private void RestoreAuditoriums(RbdStations station ) {
			// By default, restorable auditoriums become unrestorable unless the user agrees below.
			DeleteType deleteType = DeleteType.DeleteNoRestore;
			List<RbdAuditoriums> list = RbdAuditoriums.FindAllByProperty("Station", station).Where(x => x.DeleteType == DeleteType.DeleteRestore).ToList();
			// The question is asked only when the card has no auditoriums yet and at least one
			// restorable auditorium exists.
			if ( !View.AuditoriumsList.Any() && list.Any() 
				&& View.ShowConfirmYesNoMessage( String.Format("ППЭ было удалено с {0} ауд. Восстановить данные аудитории?", list.Count), "Восстановление записи") ) {
				deleteType = DeleteType.None;
			}
			foreach ( RbdAuditoriums item in list ) {
				item.DeleteType = deleteType;
				item.SaveAndFlush();
			}			
			// The station is reloaded so that its Auditoriums collection includes the revived rows
			// before the card's list is refilled.
			if (deleteType == DeleteType.None) {
				station.Refresh();
				View.AuditoriumsList = station.Auditoriums.Select(PPECardPresenter.ToEntity).ToList();
				
			}
		}
	}
}
