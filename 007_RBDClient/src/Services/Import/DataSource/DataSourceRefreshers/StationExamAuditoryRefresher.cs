/*
 * Propagates the import state of station exam auditorium assignments to the records that depend on
 * them. PrepareToImport detaches workers from assignments that will not be imported. It also
 * blocks deletions that would run ahead of excluded planning. ProcessDeletedBlockedHidden gathers
 * deleted, broken, hidden and crossmunitipal assignments into sets. It marks the participant
 * places and workers that reference them, then hands over to the worker refresher. Matching is by
 * the Dto held in each HashSet, so it follows the Dto's equality.
 */
#region

using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers.Base;
using RBD.Common.Enums;

#endregion

namespace RBD.Client.Services.Import.DataSource.DataSourceRefreshers
{
	/// <summary>
	/// Обновитель для импорта.
	/// </summary>
	public class StationExamAuditoryRefresher : DataSourceRefresherBase
	{
		public override void PrepareToImport()
		{
			// Assignments whose linked workers must lose the link: deleted ones that are still
			// visible, plus new ones not ready to import.
			var unprocessedIds = new HashSet<StationExamAuditoryDto>();
			unprocessedIds
				.UnionWith(DataSource
					.StationExamAuditory
					.Where(c => c.IsDeleted && !c.IsHidden)
					.Select(c => c.Item));
			unprocessedIds
				.UnionWith(DataSource
					.StationExamAuditory
					.Where(c => c.IsNew && !c.ReadyToImport)
					.Select(c => c.Item));
			// Only workers that currently reference an auditorium are touched. Both the auditorium
			// and the assignment references are cleared, and IsChanged flags the row as modified.
			foreach (var worker in DataSource.StationWorkerOnExam.Where(c => c.Item.AuditoriumSurrogateKey != null && unprocessedIds.Contains(c.Item.StationExamAuditoryDto)))
			{
				worker.IsChanged = true;
				worker.Item.AuditoriumDto = null;
				worker.Item.StationExamAuditoryDto = null;
				worker.AddInfo("Удалена связка с удаленной аудиторией назначенной на экзамен");
			}
			// Station exams that have at least one assignment not ready to import. A deleted,
			// ready station exam in this set is excluded, so its deletion is not imported while
			// part of its planning is held back.
			var excludedSe = new HashSet<StationsExamsDto>();
			excludedSe
				.UnionWith(DataSource
					.StationExamAuditory
					.Where(c => !c.ReadyToImport)
					.Select(c => c.Item.StationExamDto));
			foreach (var se in DataSource.StationsExams.Where(c => c.IsDeleted && c.ReadyToImport && excludedSe.Contains(c.Item)))
				RefreshActions.MarkExcludedFromImport(se, "Заблокировано к удалению из-за исключенного планирования");
			// The same rule one level down: a deleted assignment is excluded when any worker still
			// linked to it is not ready. The user is also warned with the auditorium and exam
			// names.
			var excludedSeAudiences = new HashSet<StationExamAuditoryDto>();
			excludedSeAudiences
				.UnionWith(DataSource
					.StationWorkerOnExam
					.Where(c => !c.ReadyToImport && c.Item.StationExamAuditoryDto != null)
					.Select(c => c.Item.StationExamAuditoryDto));
			foreach (var sea in DataSource.StationExamAuditory.Where(c => c.IsDeleted && c.ReadyToImport && excludedSeAudiences.Contains(c.Item)))
			{
				MessageManager.SendWarningMessage(string.Format("Заблокировано к удалению назначение аудитории {0} на экзамен {1} из-за исключенного назначения работника",
					sea.Item.AuditoriumName, sea.Item.ExamName));
				RefreshActions.MarkExcludedFromImport(sea, "Заблокировано к удалению из-за исключенного планирования");
			}
		}


		public override void ProcessDeletedBlockedHidden()
		{
			// Deletions flagged as IsDeletedCorrection are left out, so they do not cascade to
			// dependents.
			var deletedItems = new HashSet<StationExamAuditoryDto>();
			deletedItems
				.UnionWith(DataSource
					.StationExamAuditory
					.Where(c => c.IsDeleted && !c.IsDeletedCorrection)
					.Select(c => c.Item));
			var brokenItems = new HashSet<StationExamAuditoryDto>();
			brokenItems
				.UnionWith(DataSource
					.StationExamAuditory
					.Where(c => c.IsBroken)
					.Select(c => c.Item));
			var hiddenItems = new HashSet<StationExamAuditoryDto>();
			hiddenItems
				.UnionWith(DataSource
					.StationExamAuditory
					.Where(c => c.IsHidden)
					.Select(c => c.Item));

			// Description of the assignment Dto type, passed as the parent name to every mark
			// below.
			var parentPropertyName = EnumExtensions.GetDescription(typeof(StationExamAuditoryDto));
			var crossedItems = new HashSet<StationExamAuditoryDto>();
			crossedItems
				.UnionWith(DataSource
					.StationExamAuditory
					.Where(c => c.IsCrossmunitipal)
					.Select(c => c.Item));
			// Workers on crossmunitipal assignments become excluded. Permanently deleted workers
			// and those already excluded are skipped.
			foreach (var item in DataSource
				.StationWorkerOnExam
				.Where(c => !c.IsDeletedPermanently && c.CrossmunitipalType != CrossmunitipalType.Excluded &&
							crossedItems.Contains(c.Item.StationExamAuditoryDto)))
				RefreshActions.MarkCrossExcluded(item, CrossmunitipalType.Excluded);

			// Locked places and places already deleted by an assignment are skipped, so repeated
			// runs do not mark them again.
			foreach (var item in DataSource
				.ParticipantsExamPlacesOnStation
				.Where(c => !c.IsLocked && !c.IsDeletedByStationExamAuditory && deletedItems.Contains(c.Item.StationExamAuditoryDto)))
				RefreshActions.MarkDeletedByParent(item, parentPropertyName, DeletionType.DeletionByStationExamAuditory);
			foreach (var item in DataSource
				.ParticipantsVerbalExamPlacesOnStation
				.Where(c => !c.IsLocked && !c.IsDeletedByStationExamAuditory && deletedItems.Contains(c.Item.StationExamAuditoryDto)))
				RefreshActions.MarkDeletedByParent(item, parentPropertyName, DeletionType.DeletionByStationExamAuditory);
			// Workers are not deleted but detached, as in PrepareToImport. Locked or already
			// deleted workers keep their link.
			foreach (var item in DataSource
				.StationWorkerOnExam
				.Where(c => !c.IsLocked && !c.IsDeleted && deletedItems.Contains(c.Item.StationExamAuditoryDto)))
			{
				item.IsChanged = true;
				item.Item.AuditoriumDto = null;
				item.Item.StationExamAuditoryDto = null;
				item.AddInfo("Удалена связка с удаленной аудиторией назначенной на экзамен");
			}

			// Children already deleted by a parent or already broken are skipped.
			foreach (var item in DataSource
				.ParticipantsVerbalExamPlacesOnStation
				.Where(c => !c.IsDeletedByParent && !c.IsBroken && brokenItems.Contains(c.Item.StationExamAuditoryDto)))
				RefreshActions.MarkBroken(item, parentPropertyName);
			foreach (var item in DataSource
				.ParticipantsExamPlacesOnStation
				.Where(c => !c.IsDeletedByParent && !c.IsBroken && brokenItems.Contains(c.Item.StationExamAuditoryDto)))
				RefreshActions.MarkBroken(item, parentPropertyName);
			foreach (var item in DataSource
				.StationWorkerOnExam
				.Where(c => !c.IsDeletedByParent && !c.IsBroken && brokenItems.Contains(c.Item.StationExamAuditoryDto)))
				RefreshActions.MarkBroken(item, parentPropertyName);

			// Only children not yet hidden are marked.
			foreach (var item in DataSource
				.ParticipantsVerbalExamPlacesOnStation
				.Where(c => !c.IsHidden && hiddenItems.Contains(c.Item.StationExamAuditoryDto)))
				RefreshActions.MarkHidden(item, parentPropertyName);
			foreach (var item in DataSource
				.ParticipantsExamPlacesOnStation
				.Where(c => !c.IsHidden && hiddenItems.Contains(c.Item.StationExamAuditoryDto)))
				RefreshActions.MarkHidden(item, parentPropertyName);
			foreach (var item in DataSource
				.StationWorkerOnExam
				.Where(c => !c.IsHidden && hiddenItems.Contains(c.Item.StationExamAuditoryDto)))
				RefreshActions.MarkHidden(item, parentPropertyName);

			// Called last, so the worker refresher sees the marks and detachments made above.
			DataSourceManager.Refreshers.StationWorkerOnExam.ProcessDeletedBlockedHidden();
		}
	}
}
