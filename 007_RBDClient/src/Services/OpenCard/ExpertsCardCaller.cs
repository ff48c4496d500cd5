using System;
using System.Collections.Generic;
using RBD.Client.Domain;


namespace RBD.Client.Services.OpenCard
{
	/// <summary>
	/// Общий функционал для открытия карточек по связям
	/// </summary>
	public class ExpertsCardCaller : CardOpenCaller
	{
		/// <summary>
		/// Получить список вызываемых действий.
		/// </summary>
		/// <param name="sender">Объект для которого вызывается метод.</param>
		/// <returns>Список для выпадающего меню.</returns>
		public override Dictionary<string, EventHandler> GetActionList( object sender )
		{
			// Clearing first keeps items from the previous record out of this menu.
			ActionList.Clear();
			RbdExperts expert = sender as RbdExperts;
			// For a sender of another type the cleared list is returned without the placeholder
			// item.
			if ( expert == null )
				return ActionList;

			// контрольная точка для проблем.
			if ( expert.School != null )
				ActionList.Add( "Карточка ОО", ( s, e ) => OpenSchool( expert.School ) );

			// An expert without a school gets only the placeholder item.
			return ActionListNonEmpty;
		}
	}
}
