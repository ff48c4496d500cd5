using RBD.Client.Domain;
using System;
using System.Collections.Generic;

namespace RBD.Client.Services.OpenCard
{
	/// <summary>
	/// Открыватель карточек участника.
	/// </summary>
	public class ParticipantCardOpenCaller : CardOpenCaller
	{
		public ParticipantCardOpenCaller( System.Windows.Forms.Control control )
		{
			// Kept so the duplicates dialog can refresh the participant list it was opened from.
			ParentControl = control;
		}


		/// <summary>
		/// Получить список вызываемых действий.
		/// </summary>
		/// <param name="sender">Объект для которого вызывается метод.</param>
		/// <returns>Список для выпадающего меню.</returns>
		public override Dictionary<string, EventHandler> GetActionList(object sender)
		{
			ActionList.Clear();
			RbdParticipants participant = sender as RbdParticipants;
			if (participant == null)
				return ActionList;

			// базовое действие.
			if(participant.SchoolRegistration != null)
				ActionList.Add("Карточка ОО", (s, e) => OpenSchool(participant.SchoolRegistration));

			// The duplicates item appears only when merging doubles is enabled in the config, and
			// the dialog always opens read-only from here.
			if (ConfigService.IsDoublesMerge)
				ActionList.Add("Дубли участника", (s, e) => OpenParticipantDublicates( participant.Id, true ));
			
			return ActionListNonEmpty;
		}
	}
}
