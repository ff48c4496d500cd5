using System;
using System.Collections.Generic;

using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;

using Castle.ActiveRecord;
using RBD.Client.Forms;

namespace RBD.Client.Services.OpenCard
{
	/// <summary>
	/// Общий функционал для открытия карточек по связям
	/// </summary>
	public class PPECardOpenCaller : CardOpenCaller
	{
		/// <summary>
		/// Получить список вызываемых действий.
		/// </summary>
		/// <param name="sender">Объект для которого вызывается метод.</param>
		/// <returns>Список для выпадающего меню.</returns>
		public override Dictionary<string, EventHandler> GetActionList(object sender)
		{
			ActionList.Clear();
			StationsEntity entity = sender as StationsEntity;
			if (entity == null)
                return ActionList;

			// режем схему старую.
			RbdStations station = RbdStations.Find(entity.Id);
			if (station == null)
				return ActionList;

            // контрольная точка для проблем.
            if (station.PCenter != null)
                ActionList.Add( "Карточка ППОИ", ( s, e ) => OpenPpoi( station.PCenter.Id ) );

		    // Government and area items are added without null checks, unlike the
		    // processing-centre and school items; the open methods skip a null argument.
		    ActionList.Add( "Карточка МСУ", (s, e) => OpenGovernment(station.Government) );

		    ActionList.Add( "Карточка АТЕ", (s, e) => OpenArea(station.Area) );

            if (station.School != null)
                ActionList.Add( "Карточка ОО", ( s, e ) => OpenSchool( station.School ) );

		    return ActionListNonEmpty;
		}
	}
}
