/*
 * Carries the exclusion states of participant-exam-on-station planning records over to the records
 * linked to them before import. PrepareToImport stops deletion of station exams and participant
 * exams that a planning record not ready to import still points to. ProcessDeletedBlockedHidden
 * gathers the broken, hidden and IsCrossmunitipal planning items into hash sets and passes those
 * states to regular and verbal exam place records. It then repeats the deletion blocking, blocks
 * new participant exams that clash in format with an excluded one, and finally runs the places
 * refresher.
 */
using System.Linq;

namespace RBD.Client.Services.Import.DataSource.DataSourceRefreshers
{
    public class ParticipantsExamsOnStationRefresher: Base.DataSourceRefresherBase
    {
		public override void PrepareToImport()
		{
			var excludedSe = new System.Collections.Generic.HashSet<TORNETOR.Client.Dto.StationsExamsDto>();
			// Example: if a planning item for station exam S is not ready, S goes into the set,
			// and S is then excluded if it is marked deleted and still ready, so it is not removed
			// while that planning stays excluded.
			excludedSe.UnionWith(from c in DataSource.ParticipantsExamsOnStation where !c.ReadyToImport select c.Item.StationExamDto);
			foreach (var c in DataSource.StationsExams.Where(c => c.IsDeleted && c.ReadyToImport && excludedSe.Contains(c.Item))) RefreshActions.MarkExcludedFromImport(c, "Заблокировано к удалению из-за исключенного планирования");

			var excludedPe = new System.Collections.Generic.HashSet<TORNETOR.Client.Dto.ParticipantsExamsDto>();
			excludedPe.UnionWith(from c in DataSource.ParticipantsExamsOnStation where !c.ReadyToImport select c.Item.ParticipantExamDto);
			foreach (var c in DataSource.ParticipantsExams.Where(c => c.IsDeleted && c.ReadyToImport &&  excludedPe.Contains(c.Item))) RefreshActions.MarkExcludedFromImport(c, "Заблокировано к удалению из-за исключенного планирования");
		}

		public override void ProcessDeletedBlockedHidden()
		{
			// The hash sets give fast membership checks in the loops below, and one item may sit
			// in several sets.
			var brokenItems =new System.Collections.Generic.HashSet<TORNETOR.Client.Dto.ParticipantsExamsOnStationDto>(from c in DataSource.ParticipantsExamsOnStation where c.IsBroken select c.Item);
			var hiddenItems = new System.Collections.Generic.HashSet<TORNETOR.Client.Dto.ParticipantsExamsOnStationDto>(from c in DataSource.ParticipantsExamsOnStation where c.IsHidden select c.Item);
			// The DTO type's description is the reason given for both the broken and the hidden
			// marks.
			var breakeMessage = typeof(TORNETOR.Client.Dto.ParticipantsExamsOnStationDto).GetDescription();
			var crossedItems = new System.Collections.Generic.HashSet<TORNETOR.Client.Dto.ParticipantsExamsOnStationDto>(from c in DataSource.ParticipantsExamsOnStation where c.IsCrossmunitipal select c.Item);

			// Places whose planning item is IsCrossmunitipal get Excluded, while those already
			// Excluded or permanently deleted are skipped, so a repeated run marks nothing twice.
			foreach (var c in DataSource.ParticipantsExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && c.CrossmunitipalType != RBD.Common.Enums.CrossmunitipalType.Excluded && crossedItems.Contains(c.Item.ParticipantExamOnStationDto)))
				RefreshActions.MarkCrossExcluded(c, RBD.Common.Enums.CrossmunitipalType.Excluded);
			foreach (var c in DataSource.ParticipantsVerbalExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && c.CrossmunitipalType != RBD.Common.Enums.CrossmunitipalType.Excluded && crossedItems.Contains(c.Item.ParticipantExamOnStationDto)))
				RefreshActions.MarkCrossExcluded(c, RBD.Common.Enums.CrossmunitipalType.Excluded);

			// Places deleted by their parent or already broken are skipped, so only live, unmarked
			// places take the broken mark.
			foreach (var c in DataSource.ParticipantsExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenItems.Contains(c.Item.ParticipantExamOnStationDto)))
				RefreshActions.MarkBroken(c, breakeMessage);
			foreach (var c in DataSource.ParticipantsVerbalExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenItems.Contains(c.Item.ParticipantExamOnStationDto)))
				RefreshActions.MarkBroken(c, breakeMessage );

			foreach (var c in DataSource.ParticipantsExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenItems.Contains(c.Item.ParticipantExamOnStationDto)))
				RefreshActions.MarkHidden(c, breakeMessage);
			foreach (var c in DataSource.ParticipantsVerbalExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenItems.Contains(c.Item.ParticipantExamOnStationDto)))
				RefreshActions.MarkHidden(c, breakeMessage);
			
			// The sets are rebuilt from the current ReadyToImport flags, so exclusions made
			// earlier in this method are taken into account.
			var excludedPe = new System.Collections.Generic.HashSet<TORNETOR.Client.Dto.ParticipantsExamsDto>(from c in DataSource.ParticipantsExamsOnStation where !c.ReadyToImport select c.Item.ParticipantExamDto);
			foreach (var c in DataSource.ParticipantsExams.Where(c => c.IsDeleted && c.ReadyToImport && excludedPe.Contains(c.Item))) RefreshActions.MarkExcludedFromImport(c, "Заблокировано к удалению из-за исключенного планирования");

			var excludedSe = new System.Collections.Generic.HashSet<TORNETOR.Client.Dto.StationsExamsDto>(from c in DataSource.ParticipantsExamsOnStation where !c.ReadyToImport select c.Item.StationExamDto);
			foreach (var c in DataSource.StationsExams.Where(c => c.IsDeleted && c.ReadyToImport && excludedSe.Contains(c.Item))) RefreshActions.MarkExcludedFromImport(c, "Заблокировано к удалению из-за исключенного планирования");

			// Example: participant P's exam E in format A is excluded, and a new, ready record for
			// E and P in format B gets a warning and is excluded, while a new record in format A
			// would not match.
			excludedPe = new System.Collections.Generic.HashSet<TORNETOR.Client.Dto.ParticipantsExamsDto>(from x in DataSource.ParticipantsExams where !x.ReadyToImport select x.Item);
			foreach (var c in DataSource.ParticipantsExams.Where(c => c.IsNew && c.ReadyToImport).Where(c => excludedPe.Any(x => x.Exam == c.Item.Exam && x.Participant == c.Item.Participant && x.ExamFormatCode != c.Item.ExamFormatCode)))
			{
				MessageManager.SendWarningMessage(string.Format("Заблокирован к добавлению экзамен {0} участника {1} из-за исключенного планирования", c.Item.ExamName, c.Item.ParticipantName));
				RefreshActions.MarkExcludedFromImport(c, "Заблокировано к удалению из-за исключенного планирования");
			}
			
			// This runs last, so the places refresher sees every mark set above.
			DataSourceManager.Refreshers.ParticipantsExamsPlacesOnStation.ProcessDeletedBlockedHidden();
		}
	}
}
