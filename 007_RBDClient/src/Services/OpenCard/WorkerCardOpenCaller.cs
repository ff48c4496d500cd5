using System;
using System.Collections.Generic;

using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;

using Castle.ActiveRecord;

namespace RBD.Client.Services.OpenCard
{
	/// <summary>
	/// Общий функционал для открытия карточек по связям
	/// </summary>
	public class WorkerCardOpenCaller : CardOpenCaller
	{
		/// <summary>
		/// Получить список вызываемых действий.
		/// </summary>
		/// <param name="sender">Объект для которого вызывается метод.</param>
		/// <returns>Список для выпадающего меню.</returns>
		public override Dictionary<string, EventHandler> GetActionList(object sender)
		{
			ActionList.Clear();
			PPEWorkerCardEntity entity = sender as PPEWorkerCardEntity;
			if (entity == null)
				return ActionList;

			// базовое действие.
			if (entity.SchoolID != null)
				ActionList.Add("Карточка ОО - место работы",
					(s, e) => OpenSchool(entity.SchoolID.Value));

			// базовое действие.
			if (entity.GovernmentId != null)
				ActionList.Add("Карточка МСУ",
					(s, e) => OpenGovernment(entity.GovernmentId.Value));

			// станции.
			if (entity.WorkerOnStation == null)
			{
				// Station ids are loaded once and stored on the entity, so later menus for it
				// reuse them without a query.
				entity.WorkerOnStation =
					RbdStationWorkerOnStation.FindByWorker(entity.Id)
					.Select(x => x.Station.Id).ToArray();
			}

			// Заполняем список станций.
			if (entity.WorkerOnStation != null)
			{
				var guids = entity.WorkerOnStation;

				Array.ForEach(guids,
					id =>
					{
						var station = RbdStations.Find(id);
						// Unlike the school menu, the code is not padded here, e.g. code 12 gives
						// "ППЭ 12".
						string name = string.Format("ППЭ {0}", station.StationCode);
						ActionList.Add(name, (s, e) => OpenStation(station));
					});
			}

			return ActionListNonEmpty;
		}
	}
}
