/*
 * Cascades participant-level states (deleted, permanently deleted, detached as broken, hidden)
 * onto every import collection whose rows point to a participant id, and adjusts participant rows
 * before import. ProcessDeletedBlockedHidden builds id sets from DataSource.Participants and then
 * walks each dependent collection, marking matching rows through RefreshActions. It calls
 * ProcessDeletedPermanently only when WizardSettings.AllowPermanentDeletion is set, then runs
 * ExcludeParticipantDoubles, and finally forces must-be-loaded handling for new participants
 * locked in the interface. PrepareToImport separately clears double links to new participants that
 * are not ready and excludes their school links. All methods mutate the inherited DataSource, or
 * the passed source, in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.DataSource.DataSourceRefreshers
{
    /// <summary>
    /// Provides processing of RBD import data source participants.
    /// </summary>
    public class ParticipantsRefresher : DataSourceRefresherBase
    {
        /// <summary>
        /// Provides processing of dependent entities of permanently deleted participants.
        /// </summary>
        /// <param name="source">Import data source.</param>
        /// <returns>
        /// Processed by parent deletion data source.
        /// </returns>
        public ImportDataSource ProcessDeletedPermanently(ImportDataSource source)
        {
            // The ids go into a HashSet so that each row in the dependent scans below is matched
            // by a constant-time lookup instead of a search through Participants.
            var permanentlyDeletedIds =
                new HashSet<Guid>(
                    source.Participants.Where(c => c.IsDeletedPermanently).Select(c => c.DtoId));

            // The reason is the description of the ParticipantsDto type from
            // EnumExtensions.GetDescription, computed once and passed with every mark below so all
            // cascaded rows name the same parent.
            var deletionReason = EnumExtensions.GetDescription(typeof(ParticipantsDto));
            // Rows already marked IsDeletedPermanently are skipped, so repeated calls leave them
            // untouched; for example, a property row whose Participant is permanently deleted
            // participant A is marked on the first call and filtered out on the next.
            foreach (var item in source.ParticipantProperties.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.Participant)))
                RefreshActions.MarkPermanentlyDeleted(item, deletionReason);
            // Each following loop applies the same filter and mark to another collection keyed by
            // Participant, so a new dependent collection needs its own loop here to be cascaded.
            foreach (var item in source.ParticipantsExamsHistory.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.Participant)))
                RefreshActions.MarkPermanentlyDeleted(item, deletionReason);
            foreach (var item in source.ParticipantsProfilingSubjects.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.Participant)))
                RefreshActions.MarkPermanentlyDeleted(item, deletionReason);
            foreach (var item in source.ParticipantsSubjects.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.Participant)))
                RefreshActions.MarkPermanentlyDeleted(item, deletionReason);
            foreach (var item in source.ParticipantsExams.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.Participant)))
                RefreshActions.MarkPermanentlyDeleted(item, deletionReason);
            foreach (var item in source.ExamPassports.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.Participant)))
                RefreshActions.MarkPermanentlyDeleted(item, deletionReason);
            foreach (var item in source.ParticipantsExamsOnStation.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.Participant)))
                RefreshActions.MarkPermanentlyDeleted(item, deletionReason);
            foreach (var item in source.ParticipantsExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.Participant)))
                RefreshActions.MarkPermanentlyDeleted(item, deletionReason);
            // Items of this collection are read through a cast to
            // ParticipantsExamPlacesOnStationDto to reach Participant; an item of another type
            // would make the cast throw InvalidCastException.
            foreach (var item in source.ParticipantsVerbalExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(((ParticipantsExamPlacesOnStationDto)c.Item).Participant)))
                RefreshActions.MarkPermanentlyDeleted(item, deletionReason);
            foreach (var item in source.ParticipantsExamsOnSchool.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.Participant)))
                RefreshActions.MarkPermanentlyDeleted(item, deletionReason);
            foreach (var item in source.SchoolParticipants.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.Participant)))
                RefreshActions.MarkPermanentlyDeleted(item, deletionReason);
            foreach (var item in source.ParticipantDocuments.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.Participant)))
                RefreshActions.MarkPermanentlyDeleted(item, deletionReason);

            // The same instance that came in is returned after in-place marking;
            // ProcessDeletedBlockedHidden assigns it back to DataSource.
            return source;
        }

        /// <summary>
        /// Provides preliminary processing actions before import.
        /// </summary>
        public override void PrepareToImport()
        {
            // Сбрасываем привязки на неактивных участников
            var unprocessedIds = new HashSet<Guid>(DataSource.Participants.Where(c => c.IsNew && !c.ReadyToImport)
                .Select(c => c.DtoId));

            // unprocessedIds holds only participants that are both new and not ready to import, so
            // links to existing participants that are not ready are kept. Example: new participant
            // B has ReadyToImport false and A.ParticipantDouble equals B's id, so A loses the link
            // and gets an info message.
            foreach (var item in DataSource.Participants.Where(c => c.Item.ParticipantDouble.HasValue && unprocessedIds.Contains(c.Item.ParticipantDouble.Value)))
            {
                // The row is flagged as changed because its double link is altered here, not by
                // the incoming data.
                item.IsChanged = true;
                // The id and the Dto reference are cleared together so that neither still points
                // at the dropped participant.
                item.Item.ParticipantDouble = null;
                item.Item.ParticipantDoubleDto = null;
                item.AddInfo("Удалена связка с удаленным участником");
            }

            // Исключаем связки без привязки к участникам
            foreach (var item in DataSource.SchoolParticipants.Where(c => c.ReadyToImport && unprocessedIds.Contains(c.Item.Participant)))
            {
                // Only school links that would otherwise import are touched; their participant is
                // new and not ready, so the link is excluded rather than imported without it.
                item.IsExcluded = true;
            }
        }

        /// <summary>
        /// Provides data source refreshing, processing deleted, blocked and hidden.
        /// </summary>
        public override void ProcessDeletedBlockedHidden()
        {
            // Идентификаторы участников, которые удалены.
            var deletedIds =
                new HashSet<Guid>(
                    DataSource.Participants.Where(c => c.IsDeleted && !c.IsHidden).Select(c => c.DtoId));
            // Идентификаторы новых открепленных участников.
            var brokenIds =
                new HashSet<Guid>(
                    DataSource.Participants.Where(c => c.IsNew && c.IsBroken).Select(c => c.DtoId));
            // Идентификаторы скрытых участников.
            var hiddenIds =
                new HashSet<Guid>(
                    DataSource.Participants.Where(c => c.IsHidden).Select(c => c.DtoId));

            // deletedIds leaves out hidden participants, so a participant that is both deleted and
            // hidden cascades through the hiding pass rather than the deletion pass; brokenIds
            // covers only new participants.
            var deletionReason = EnumExtensions.GetDescription(typeof(ParticipantsDto));
            // Помечаем действия на удаление и скрытие.
            foreach (var item in DataSource.ParticipantProperties.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByParticipant && deletedIds.Contains(c.Item.Participant)))
                RefreshActions.MarkDeletedByParent(item, deletionReason, DeletionType.DeletionByParticipant); // Удалено
            // Every deletion loop skips rows that are permanently deleted, locked, or already
            // deleted by participant, so locked rows keep their state and repeated runs do not
            // mark a row twice.
            foreach (var item in DataSource.ParticipantsExamsHistory.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByParticipant && deletedIds.Contains(c.Item.Participant)))
                RefreshActions.MarkDeletedByParent(item, deletionReason, DeletionType.DeletionByParticipant); // Удалено
            foreach (var item in DataSource.ParticipantsProfilingSubjects.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByParticipant && deletedIds.Contains(c.Item.Participant)))
                RefreshActions.MarkDeletedByParent(item, deletionReason, DeletionType.DeletionByParticipant); // Удалено
            foreach (var item in DataSource.ParticipantsSubjects.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByParticipant && deletedIds.Contains(c.Item.Participant)))
                RefreshActions.MarkDeletedByParent(item, deletionReason, DeletionType.DeletionByParticipant); // Удалено
            foreach (var item in DataSource.ParticipantsExams.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByParticipant && deletedIds.Contains(c.Item.Participant)))
                RefreshActions.MarkDeletedByParent(item, deletionReason, DeletionType.DeletionByParticipant); // Удалено
            foreach (var item in DataSource.ExamPassports.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByParticipant && deletedIds.Contains(c.Item.Participant)))
                RefreshActions.MarkDeletedByParent(item, deletionReason, DeletionType.DeletionByParticipant); // Удалено
            foreach (var item in DataSource.ParticipantsExamsOnStation.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByParticipant && deletedIds.Contains(c.Item.Participant)))
                RefreshActions.MarkDeletedByParent(item, deletionReason, DeletionType.DeletionByParticipant); // Удалено
            foreach (var item in DataSource.ParticipantsExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByParticipant && deletedIds.Contains(c.Item.Participant)))
                RefreshActions.MarkDeletedByParent(item, deletionReason, DeletionType.DeletionByParticipant); // Удалено
            // The same cast as in ProcessDeletedPermanently is needed here to read Participant
            // from this collection's items.
            foreach (var item in DataSource.ParticipantsVerbalExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByParticipant && deletedIds.Contains(((ParticipantsExamPlacesOnStationDto)c.Item).Participant)))
                RefreshActions.MarkDeletedByParent(item, deletionReason, DeletionType.DeletionByParticipant); // Удалено
            foreach (var item in DataSource.ParticipantsExamsOnSchool.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByParticipant && deletedIds.Contains(c.Item.Participant)))
                RefreshActions.MarkDeletedByParent(item, deletionReason, DeletionType.DeletionByParticipant); // Удалено
            foreach (var item in DataSource.SchoolParticipants.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByParticipant && deletedIds.Contains(c.Item.Participant)))
                RefreshActions.MarkDeletedByParent(item, deletionReason, DeletionType.DeletionByParticipant); // Удалено
            foreach (var item in DataSource.ParticipantDocuments.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByParticipant && deletedIds.Contains(c.Item.Participant)))
                RefreshActions.MarkDeletedByParent(item, deletionReason, DeletionType.DeletionByParticipant); // Удалено

            // Permanent deletion runs after the soft-deletion pass and before the broken and
            // hidden passes, which skip IsDeletedPermanently rows; with the setting off, no
            // permanent-deletion cascade happens here.
            if (WizardSettings.AllowPermanentDeletion)
                DataSource = ProcessDeletedPermanently(DataSource);

            // The broken pass skips rows already permanently deleted, deleted by parent, or
            // broken. Example: new participant C is IsBroken, and its exam row is none of these,
            // so MarkBroken is applied to it.
            foreach (var item in DataSource.SchoolParticipants.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.Participant)))
                RefreshActions.MarkBroken(item, deletionReason); // Открепить
            foreach (var item in DataSource.ParticipantProperties.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.Participant)))
                RefreshActions.MarkBroken(item, deletionReason); // Открепить
            foreach (var item in DataSource.ParticipantsExamsHistory.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.Participant)))
                RefreshActions.MarkBroken(item, deletionReason); // Открепить
            foreach (var item in DataSource.ParticipantsExams.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.Participant)))
                RefreshActions.MarkBroken(item, deletionReason); // Открепить
            foreach (var item in DataSource.ExamPassports.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.Participant)))
                RefreshActions.MarkBroken(item, deletionReason); // Открепить
            foreach (var item in DataSource.ParticipantsSubjects.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.Participant)))
                RefreshActions.MarkBroken(item, deletionReason); // Открепить
            foreach (var item in DataSource.ParticipantsProfilingSubjects.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.Participant)))
                RefreshActions.MarkBroken(item, deletionReason); // Открепить
            foreach (var item in DataSource.ParticipantsExamsOnStation.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.Participant)))
                RefreshActions.MarkBroken(item, deletionReason); // Открепить
            foreach (var item in DataSource.ParticipantsExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.Participant)))
                RefreshActions.MarkBroken(item, deletionReason); // Открепить
            // Verbal exam places again need the cast to reach Participant.
            foreach (var item in DataSource.ParticipantsVerbalExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(((ParticipantsExamPlacesOnStationDto)c.Item).Participant)))
                RefreshActions.MarkBroken(item, deletionReason); // Открепить
            foreach (var item in DataSource.ParticipantsExamsOnSchool.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.Participant)))
                RefreshActions.MarkBroken(item, deletionReason); // Открепить
            foreach (var item in DataSource.SchoolParticipants.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.Participant)))
                RefreshActions.MarkBroken(item, deletionReason); // Открепить
            foreach (var item in DataSource.ParticipantDocuments.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.Participant)))
                RefreshActions.MarkBroken(item, deletionReason); // Открепить

            // Unlike the deletion and broken passes, the hiding pass does not check IsLocked or
            // IsDeletedByParent, so locked rows and rows deleted by parent are still hidden when
            // their participant is hidden.
            foreach (var item in DataSource.SchoolParticipants.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.Participant)))
                RefreshActions.MarkHidden(item, deletionReason); // Скрыть
            foreach (var item in DataSource.ParticipantProperties.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.Participant)))
                RefreshActions.MarkHidden(item, deletionReason); // Скрыть
            foreach (var item in DataSource.ParticipantsExamsHistory.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.Participant)))
                RefreshActions.MarkHidden(item, deletionReason); // Скрыть
            foreach (var item in DataSource.ParticipantsExams.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.Participant)))
                RefreshActions.MarkHidden(item, deletionReason); // Скрыть
            foreach (var item in DataSource.ExamPassports.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.Participant)))
                RefreshActions.MarkHidden(item, deletionReason); // Скрыть
            foreach (var item in DataSource.ParticipantsSubjects.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.Participant)))
                RefreshActions.MarkHidden(item, deletionReason); // Скрыть
            foreach (var item in DataSource.ParticipantsProfilingSubjects.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.Participant)))
                RefreshActions.MarkHidden(item, deletionReason); // Скрыть
            foreach (var item in DataSource.ParticipantsExamsOnStation.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.Participant)))
                RefreshActions.MarkHidden(item, deletionReason); // Скрыть
            foreach (var item in DataSource.ParticipantsExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.Participant)))
                RefreshActions.MarkHidden(item, deletionReason); // Скрыть
            foreach (var item in DataSource.ParticipantsVerbalExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(((ParticipantsExamPlacesOnStationDto)c.Item).Participant)))
                RefreshActions.MarkHidden(item, deletionReason); // Скрыть
            foreach (var item in DataSource.ParticipantsExamsOnSchool.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.Participant)))
                RefreshActions.MarkHidden(item, deletionReason); // Скрыть
            foreach (var item in DataSource.SchoolParticipants.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.Participant)))
                RefreshActions.MarkHidden(item, deletionReason); // Скрыть
            foreach (var item in DataSource.ParticipantDocuments.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.Participant)))
                RefreshActions.MarkHidden(item, deletionReason); // Скрыть
            // Double exclusion runs after all cascades and works only on the Participants
            // collection, using each participant's ReadyToImport state at this point.
            ExcludeParticipantDoubles();

            // For each new participant locked in the interface, ProcessParentsForced is called
            // with ExclusionType.MustBeLoaded and a predicate that selects only rows that are new
            // and not yet IsMustBeLoad.
            foreach (var item in DataSource.Participants.Where(c => c.IsNew && c.IsLockedInInterface))
            {
                // Обрабатываем зависимые
                item.ProcessParentsForced(ExclusionType.MustBeLoaded, "Обязательно к импорту из-за обязательно загружаемого нового участника", true, c => c.IsNew && !c.IsMustBeLoad, true);
            }
        }

        /// <summary>
        /// Provides participants doubles connection exclusion.
        /// </summary>
        public void ExcludeParticipantDoubles()
        {
            // Исключение связок если двойник не готов к импорту.
            var duplicates =
                new HashSet<Guid>(
                    DataSource.Participants.Where(c => c.Item.ParticipantDouble.HasValue).Select(c => c.Item.ParticipantDouble.Value));
            // nonReadyToImport holds ids that some participant names as its double and that are
            // themselves not ready. Example: A.ParticipantDouble is B and B.ReadyToImport is
            // false, so B lands here; if B is absent from Participants, its id never appears here
            // and A is kept.
            var nonReadyToImport =
                new HashSet<Guid>(
                    DataSource.Participants.Where(c => !c.ReadyToImport && duplicates.Contains(c.DtoId)).Select(c => c.DtoId));

            // Only participants that are ready to import, have a double, and are not permanently
            // deleted are checked; others keep their current exclusion state.
            foreach (var participant in DataSource.Participants.Where(c => !c.IsDeletedPermanently && c.Item.ParticipantDouble.HasValue && c.ReadyToImport))
            {
                // Если двойник не импортируется, то исключается и участник.
                if (nonReadyToImport.Contains(participant.Item.ParticipantDouble.Value))
                {
                    // The participant is excluded while its double link is left as it is, unlike
                    // PrepareToImport, which clears the link.
                    participant.IsExcluded = true;
                }
            }
        }
    }
}
