/*
 * Builds the drop-down menu of linked cards for a school grid row. The row is resolved to the
 * stored school, then fixed entries for staff, participants, government and area are added,
 * followed by one entry per station tied to the school. Each handler calls an inherited open
 * method.
 */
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
	public class SchoolCardOpenCaller : CardOpenCaller
	{
		/// <summary>
		/// Получить список вызываемых действий.
		/// </summary>
		/// <param name="sender">Объект для которого вызывается метод.</param>
		/// <returns>Список для выпадающего меню.</returns>
		public override Dictionary<string, EventHandler> GetActionList(object sender)
		{
			// The dictionary is reused by every call, so the previous row's entries are dropped
			// first.
			ActionList.Clear();
			SchoolGridClass entity = sender as SchoolGridClass;
			if (entity == null)
				return ActionList;

			// режем схему старую.
			RbdSchools school = RbdSchools.Find(entity.Id);
			// A row with no stored school yields an empty menu, not the placeholder entry.
			if (school == null)
				return ActionList;

			ActionList.Add("Список работников ППЭ - сотрудников ОО",
				(s, e) => OpenWorkerList(school.Id));

		    if (Key.IsValnoren)
                ActionList.Add("Список экспертов - сотрудников ОО",
                    (s, e) => OpenExpertList(school));

            ActionList.Add("Список участников",
                (s, e) => OpenParticipantList(school.Id));

            ActionList.Add("Карточка МСУ",
                 (s, e) => OpenGovernment(school.Government));

            ActionList.Add("Карточка АТЕ",
                 (s, e) => OpenArea(school.Area));
			// ППЭ ОО.
            RbdStations[] stations = RbdStations.FindBySchoolRelation(school.Id);
			// Stations are listed by ascending code; a code of 42 gives the label "ППЭ 0042".
			stations.OrderBy(c => c.StationCode)
				.Do(station =>
					{
						string name = string.Format("ППЭ {0}", station.StationCode.ToString("0000"));
						ActionList.Add(name, (s, e) => OpenStation(station));
					});

			return ActionListNonEmpty;
		}
	}
}
