/*
 * Propagates school-level states in an import package to every record that references a school by
 * id: experts, school participants, participants, station workers, stations, school addresses and
 * exam-on-school records. PrepareToImport clears links that point to schools that will not be
 * imported. ProcessDeletedBlockedHidden collects three id sets from the schools (deleted but not
 * hidden, new and broken, hidden) and walks each dependent collection in turn. Depending on the
 * set, it clears a nullable school link or marks the record through RefreshActions. When the
 * wizard allows it, ProcessDeletedPermanently runs between the delete pass and the broken and
 * hidden passes. The other type refreshers then run their own passes, and parents of new
 * interface-locked schools are forced into the package last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Common.Enums;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers.Base;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers;

namespace RBD.Client.Services.Import.DataSource.DataSourceRefreshers
{
    /// <summary>
    /// Класс реализует функциональность для обработки данных ОО загружаемого пакета
    /// </summary>
    public class SchoolsRefresher : DataSourceRefresherBase
    {
        /// <summary>
        /// Обработать данные в пакете, помеченные к окончательному удалению
        /// </summary>
        /// <param name="source">Датасорс</param>
        /// <returns></returns>
        public ImportDataSource ProcessDeletedPermanently(ImportDataSource source)
        {
            // The hash set keeps every dependent-record filter below to one lookup per record and
            // collapses duplicate DtoIds. If no school is flagged for permanent deletion, the set
            // stays empty and every loop in this method leaves the package unchanged.
            var permanentlyDeletedIds = new HashSet<Guid>();
            // Найти все школы, помеченные к окончательному удалению, и обработать их
            permanentlyDeletedIds.UnionWith(source.Schools.Where(c => c.IsDeletedPermanently).Select(c => c.DtoId));

            // Найти учителей, содержащих информацию из удаляемых ОО
            var dtoName = typeof(TORNETOR.Client.Dto.SchoolsDto).GetDescription();
            // Experts are not deleted with the school. They are only flagged as changed and given
            // a note, and their School link is kept. The null check comes before the (Guid) cast,
            // so the cast never sees a null.
            foreach (var item in source.Experts.Where(c =>
                !c.IsDeletedPermanently
                && c.Item.School != null
                && permanentlyDeletedIds.Contains((Guid)c.Item.School)))
            {
                // IsChanged makes the record count as modified even though none of its fields
                // change here.
                item.IsChanged = true;
                item.AddInfo("Коррекция устаревших данных! Ссылается на удаляемую школу");
            }

            // Помечаем к окончательному удалению данные в загружаемых объектах, связанных с ОО
            foreach (var item in source.SchoolParticipants.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.School)))
                RefreshActions.MarkPermanentlyDeleted(item, dtoName);

            // Participants are matched by their registration school. Those registered at a
            // permanently deleted school are deleted along with it.
            foreach (var item in source.Participants.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.SchoolRegistration)))
            {
                // DeleteType is set before the mark call, so the participant carries the reason it
                // was deleted.
                item.Item.DeleteType = DeleteType.DeletedBySchoolImport;
                RefreshActions.MarkPermanentlyDeleted(item, dtoName);
            }

            // Station workers get the same treatment as experts: they are annotated but not
            // deleted, and the link is kept.
            foreach (var item in source.StationWorkers.Where(c =>
                !c.IsDeletedPermanently
                && c.Item.School != null
                && permanentlyDeletedIds.Contains((Guid)c.Item.School)))
            {
                item.IsChanged = true;
                item.AddInfo("Коррекция устаревших данных! Ссылается на удаляемую школу");
            }
            // Stations get the same treatment: they are annotated and keep their School link.
            foreach (var item in source.Stations.Where(c =>
                !c.IsDeletedPermanently
                && c.Item.School != null
                && permanentlyDeletedIds.Contains((Guid)c.Item.School)))
            {
                item.IsChanged = true;
                item.AddInfo("Коррекция устаревших данных! Ссылается на удаляемую школу");
            }

            // This pass matches the outgoing school, not the registration school. A participant
            // whose outgoing school is permanently deleted is only annotated here.
            foreach (var item in source.Participants.Where(c =>
                !c.IsDeletedPermanently
                && c.Item.SchoolOutcoming != null
                && permanentlyDeletedIds.Contains((Guid)c.Item.SchoolOutcoming)))
            {
                item.IsChanged = true;
                item.AddInfo("Коррекция устаревших данных! Ссылается на удаляемую школу");
            }
            // обработка адресов школ
            foreach (var item in source.SchoolAddress.Where(c => !c.IsDeletedPermanently).Where(c => permanentlyDeletedIds.Contains(c.Item.School)))
                RefreshActions.MarkPermanentlyDeleted(item, dtoName);

            // Exam-on-school records use a non-nullable School comparison, as do addresses, so no
            // null guard is needed.
            foreach (var item in source.ParticipantsExamsOnSchool.Where(c => !c.IsDeletedPermanently).Where(c => permanentlyDeletedIds.Contains(c.Item.School)))
                RefreshActions.MarkPermanentlyDeleted(item, dtoName);

            // The method returns the same instance it received, after changing it in place.
            // ProcessDeletedBlockedHidden assigns this result back to DataSource.
            return source;
        }

        /// <summary>
        /// Выполнить подготовительные мероприятия расчета и загрузки пакета в базу
        /// </summary>
        public override void PrepareToImport()
        {
            // в пакет должен входить объект школы - лечим
            // список школ, которые не будут обработаны
            var unprocessedIds = new HashSet<Guid>();
            // школы, непрошедшие отбор
            unprocessedIds.UnionWith(DataSource.Schools.Where(c => c.IsDeleted).Select(c => c.DtoId));
            // новые школы, помеченные к пакету в ручную или попавшие по связям
            unprocessedIds.UnionWith(DataSource.Schools.Where(c => c.IsNew && !c.ReadyToImport).Select(c => c.DtoId));

            // Чистим Id у учителей, ссылающихся на несуществующие школы
            foreach (var item in DataSource.Experts.Where(c => c.Item.School != null && unprocessedIds.Contains((Guid)c.Item.School)))
            {
                // School and SchoolDto are cleared together, so the id and the object it refers to
                // cannot disagree. For example, an expert linked to a new school whose
                // ReadyToImport is false ends with School null, IsChanged true and one info note.
                item.IsChanged = true;
                item.Item.School = null;
                item.Item.SchoolDto = null;
                item.AddInfo("Удалена связка с удаленным ОО");
            }

            // Station workers lose links to unprocessed schools in the same way.
            foreach (var item in DataSource.StationWorkers.Where(c => c.Item.School != null && unprocessedIds.Contains((Guid)c.Item.School)))
            {
                item.IsChanged = true;
                item.Item.School = null;
                item.Item.SchoolDto = null;
                item.AddInfo("Удалена связка с удаленным ОО");
            }
            // Stations lose links to unprocessed schools in the same way.
            foreach (var item in DataSource.Stations.Where(c => c.Item.School != null && unprocessedIds.Contains((Guid)c.Item.School)))
            {
                item.IsChanged = true;
                item.Item.School = null;
                item.Item.SchoolDto = null;
                item.AddInfo("Удалена связка с удаленным ОО");
            }
            // Only the outgoing school link of participants is cleared here. SchoolRegistration is
            // not touched by this method.
            foreach (var item in DataSource.Participants.Where(c => c.Item.SchoolOutcoming != null && unprocessedIds.Contains((Guid)c.Item.SchoolOutcoming)))
            {
                item.IsChanged = true;
                item.Item.SchoolOutcoming = null;
                item.Item.SchoolOutcomingDto = null;
                item.AddInfo("Удалена связка с удаленным ОО");
            }
        } // PrepareToImport()

        /// <summary>
        /// Обработать данные в пакете, помеченные на удаление
        /// </summary>
        public override void ProcessDeletedBlockedHidden()
        {
            // deletedIds excludes hidden schools. A school that is both deleted and hidden
            // therefore lands only in hiddenIds and takes the hidden path, not the delete path.
            var deletedIds = new HashSet<Guid>();
            // Filled only from schools that are both new and broken. These ids drive the
            // MarkBroken passes further down.
            var brokenIds = new HashSet<Guid>();
            // Every hidden school goes here, whatever its deleted state.
            var hiddenIds = new HashSet<Guid>();

            // Найти все школы, помеченные на удаление, удалить в связанных объектах
            deletedIds.UnionWith(DataSource.Schools.Where(c => c.IsDeleted && !c.IsHidden).Select(c => c.DtoId));

            // Школы, помеченные к удалению в отборе по связанным данным - ТОЛЬКО НОВЫЕ!
            // Удаления остальных школ не станут производиться из-за отрицательной синхронизации (см. таск 3556)
            brokenIds.UnionWith(DataSource.Schools.Where(c => c.IsNew && c.IsBroken).Select(c => c.DtoId));

            // Найти все школы, помеченные на сокрытие
            hiddenIds.UnionWith(DataSource.Schools.Where(c => c.IsHidden).Select(c => c.DtoId));

            // The school DTO description is passed to each RefreshActions call, presumably to name
            // the parent type in the marks.
            var dtoName = typeof(TORNETOR.Client.Dto.SchoolsDto).GetDescription();

            // Для таких школ надо убрать ссылки от учителей и участников
            foreach (var item in DataSource.Experts.Where(c => !c.IsLocked && !c.IsDeleted && c.Item.School != null && deletedIds.Contains((Guid)c.Item.School)))
            {
                // Locked or already deleted experts are skipped. For the rest, both the id and the
                // DTO link to the deleted school are cleared.
                item.IsChanged = true;
                item.Item.School = null;
                item.Item.SchoolDto = null;
                item.AddInfo("Удалена связка с удаленным ОО");
            }
            // Находим все данные, связанные с ОО, удаляем к следующей матери
            foreach (var item in DataSource.SchoolParticipants.Where(c =>
                        !c.IsDeletedPermanently
                        && !c.IsLocked
                        && !c.IsDeletedBySchool
                        && deletedIds.Contains(c.Item.School)))
                RefreshActions.MarkDeletedByParent(item, dtoName, DeletionType.DeletionBySchool);

            // The !IsDeletedBySchool filter keeps records already marked as deleted by school from
            // being marked again. Locked records are never cascaded.
            foreach (var item in DataSource.Participants.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedBySchool
                && deletedIds.Contains(c.Item.SchoolRegistration)))
            {
                // The participant's delete reason is set before it is marked as deleted by its
                // parent school.
                item.Item.DeleteType = DeleteType.DeletedBySchoolImport;
                RefreshActions.MarkDeletedByParent(item, dtoName, DeletionType.DeletionBySchool);
            }

            // Station workers and stations keep their records but lose the link, as experts do.
            foreach (var item in DataSource.StationWorkers.Where(c =>
                !c.IsLocked && !c.IsDeleted
                && c.Item.School != null
                && deletedIds.Contains((Guid)c.Item.School)))
            {
                item.IsChanged = true;
                item.Item.School = null;
                item.Item.SchoolDto = null;
                item.AddInfo("Удалена связка с удаленным ОО");
            }
            foreach (var item in DataSource.Stations.Where(c =>
                !c.IsLocked && !c.IsDeleted
                && c.Item.School != null
                && deletedIds.Contains((Guid)c.Item.School)))
            {
                item.IsChanged = true;
                item.Item.School = null;
                item.Item.SchoolDto = null;
                item.AddInfo("Удалена связка с удаленным ОО");
            }
            // When a participant's outgoing school is deleted, the participant record is kept and
            // only that link is cleared. Deletion through the registration school is handled
            // separately above.
            foreach (var item in DataSource.Participants.Where(c =>
                !c.IsLocked && !c.IsDeleted
                && c.Item.SchoolOutcoming != null
                && deletedIds.Contains((Guid)c.Item.SchoolOutcoming)))
            {
                item.IsChanged = true;
                item.Item.SchoolOutcoming = null;
                item.Item.SchoolOutcomingDto = null;
                item.AddInfo("Удалена связка с удаленным ОО");
            }
            // Addresses and exam-on-school records belong to the school, so they are marked as
            // deleted by their parent instead of being unlinked.
            foreach (var item in DataSource.SchoolAddress.Where(c =>
                    !c.IsDeletedPermanently
                    && !c.IsLocked
                    && !c.IsDeletedBySchool
                    && deletedIds.Contains(c.Item.School)))
                RefreshActions.MarkDeletedByParent(item, dtoName, DeletionType.DeletionBySchool);

            foreach (var item in DataSource.ParticipantsExamsOnSchool.Where(c =>
                    !c.IsDeletedPermanently
                    && !c.IsLocked
                    && !c.IsDeletedBySchool
                    && deletedIds.Contains(c.Item.School)))
                RefreshActions.MarkDeletedByParent(item, dtoName, DeletionType.DeletionBySchool);

            // This runs after the delete pass and before the broken and hidden passes. Those later
            // filters skip records with IsDeletedPermanently set, so they act on the package as it
            // stands after this step.
            if (WizardSettings.AllowPermanentDeletion)
                DataSource = ProcessDeletedPermanently(DataSource);
            // Отправляем к версии-матери ОО, блокированные получателем
            foreach (var item in DataSource.Experts.Where(c =>
                !c.IsDeletedPermanently
                && !c.IsDeletedByParent
                && !c.IsBroken
                && c.Item.School != null && brokenIds.Contains((Guid)c.Item.School)))
                RefreshActions.MarkBroken(item, dtoName);
            // School participants, addresses and exam-on-school records are not filtered by
            // IsDeletedByParent here. Experts, participants, station workers and stations are, so
            // they are not also marked broken once deleted by a parent.
            foreach (var item in DataSource.SchoolParticipants.Where(c =>
                !c.IsDeletedPermanently
                && !c.IsBroken
                && brokenIds.Contains(c.Item.School)))
                RefreshActions.MarkBroken(item, dtoName);

            // Participants are linked to broken schools through SchoolRegistration only. The
            // outgoing school does not cause a broken mark.
            foreach (var item in DataSource.Participants.Where(c =>
                !c.IsDeletedPermanently
                && !c.IsDeletedByParent
                && !c.IsBroken && brokenIds.Contains(c.Item.SchoolRegistration)))
                RefreshActions.MarkBroken(item, dtoName);

            foreach (var item in DataSource.StationWorkers.Where(c =>
                !c.IsDeletedPermanently
                && !c.IsDeletedByParent
                && !c.IsBroken
                && c.Item.School != null && brokenIds.Contains((Guid)c.Item.School)))
                RefreshActions.MarkBroken(item, dtoName);
            foreach (var item in DataSource.Stations.Where(c =>
                !c.IsDeletedPermanently
                && !c.IsDeletedByParent
                && !c.IsBroken
                && c.Item.School != null && brokenIds.Contains((Guid)c.Item.School)))
                RefreshActions.MarkBroken(item, dtoName);
            foreach (var item in DataSource.SchoolAddress.Where(c =>
                !c.IsDeletedPermanently
                && !c.IsBroken
                && brokenIds.Contains(c.Item.School)))
                RefreshActions.MarkBroken(item, dtoName);

            foreach (var item in DataSource.ParticipantsExamsOnSchool.Where(c =>
                !c.IsDeletedPermanently
                && !c.IsBroken
                && brokenIds.Contains(c.Item.School)))
                RefreshActions.MarkBroken(item, dtoName);

            // Отправляем к версии-матери ОО, сокрытые получателем
            foreach (var item in DataSource.Experts.Where(c =>
                !c.IsDeletedPermanently
                && !c.IsHidden
                && c.Item.School != null
                && hiddenIds.Contains((Guid)c.Item.School)))
                RefreshActions.MarkHidden(item, dtoName);

            // The hidden passes, like the broken ones, do not check IsLocked. Locked records
            // linked to a hidden school are marked too, unlike in the delete pass.
            foreach (var item in DataSource.SchoolParticipants.Where(c =>
                !c.IsDeletedPermanently
                && !c.IsHidden
                && hiddenIds.Contains(c.Item.School)))
                RefreshActions.MarkHidden(item, dtoName);

            foreach (var item in DataSource.Participants.Where(c =>
                !c.IsDeletedPermanently
                && !c.IsHidden
                && hiddenIds.Contains(c.Item.SchoolRegistration)))
                RefreshActions.MarkHidden(item, dtoName);

            foreach (var item in DataSource.StationWorkers.Where(c =>
                !c.IsDeletedPermanently
                && !c.IsHidden
                && c.Item.School != null
                && hiddenIds.Contains((Guid)c.Item.School)))
                RefreshActions.MarkHidden(item, dtoName);
            foreach (var item in DataSource.Stations.Where(c =>
                !c.IsDeletedPermanently
                && !c.IsHidden
                && c.Item.School != null
                && hiddenIds.Contains((Guid)c.Item.School)))
                RefreshActions.MarkHidden(item, dtoName);
            foreach (var item in DataSource.SchoolAddress.Where(c =>
                !c.IsDeletedPermanently
                && !c.IsHidden
                && hiddenIds.Contains(c.Item.School)))
                RefreshActions.MarkHidden(item, dtoName);
            foreach (var item in DataSource.ParticipantsExamsOnSchool.Where(c =>
                !c.IsDeletedPermanently
                && !c.IsHidden
                && hiddenIds.Contains(c.Item.School)))
                RefreshActions.MarkHidden(item, dtoName);

            // After the school-driven marks are in place, each dependent refresher runs its own
            // deleted, broken and hidden pass, so the marks set here can cascade further from
            // those types.
            DataSourceManager.Refreshers.Experts.ProcessDeletedBlockedHidden();
            DataSourceManager.Refreshers.Participants.ProcessDeletedBlockedHidden();
            DataSourceManager.Refreshers.Stations.ProcessDeletedBlockedHidden();
            DataSourceManager.Refreshers.StationWorkers.ProcessDeletedBlockedHidden();
            DataSourceManager.Refreshers.SchoolAddress.ProcessDeletedBlockedHidden();
            DataSourceManager.Refreshers.CurrentRegionAddress.ProcessDeletedBlockedHidden();
            // New schools locked in the interface force their parent records into the package. The
            // predicate limits the change to new records that are not yet flagged IsMustBeLoad.
            foreach (var item in DataSource.Schools.Where(c => c.IsNew && c.IsLockedInInterface))
                item.ProcessParentsForced(ExclusionType.ParentSchoolWasLockedInInterface
                    , "Обязательно к импорту из-за обязательно загружаемой новой школы"
                    , true
                    , c => c.IsNew && !c.IsMustBeLoad
                    , true);
        }
    } // class SchoolsRefresher
}
