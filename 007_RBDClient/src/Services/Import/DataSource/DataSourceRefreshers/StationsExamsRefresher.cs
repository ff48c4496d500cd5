/*
 * Cascades import states from station-exam assignment rows to the rows that depend on them, all
 * held in the shared DataSource. PrepareToImport first gathers the station exams referenced by
 * child rows that are not ready to import. It then stops deletion of any of those station exams,
 * sending a warning for each. ProcessDeletedBlockedHidden builds sets of deleted, broken, hidden
 * and cross-flagged station exams and matches six child collections against them through their
 * StationExamDto link. It marks matching children through RefreshActions, then hands off to the
 * StationWorkerOnExam refresher so that the marks reach that collection's own dependents.
 */
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers.Base;
using TORNETOR.Client.Dto;
using System.Collections.Generic;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.DataSource.DataSourceRefreshers
{
    /// <summary>
    /// Refresher for station-exam assignment rows; it reads DataSource, RefreshActions,
    /// MessageManager and DataSourceManager from its base class.
    /// </summary>
    public class StationsExamsRefresher : DataSourceRefresherBase
    {
        /// <summary> Подготовка к импорту </summary>
        public override void PrepareToImport()
        {
            // A HashSet keeps each station exam once, however many unready children point at it.
            // For example, two unready participant rows and one unready auditory row on station
            // exam A add only A.
            HashSet<StationsExamsDto> excludedSe = new HashSet<StationsExamsDto>();
            // Only three child collections feed this set; places, verbal places, properties and
            // workers are not consulted here.
            excludedSe.UnionWith(DataSource.ParticipantsExamsOnStation.Where(c => !c.ReadyToImport).Select(c => c.Item.StationExamDto));
            excludedSe.UnionWith(DataSource.StationWorkerOnExam.Where(c => !c.ReadyToImport).Select(c => c.Item.StationExamDto));
            excludedSe.UnionWith(DataSource.StationExamAuditory.Where(c => !c.ReadyToImport).Select(c => c.Item.StationExamDto));

            // Only rows that are both deleted and still ready to import are considered, and only
            // if an unready child references them. Already excluded or non-deleted assignments are
            // left alone.
            foreach (var se in DataSource.StationsExams.Where(c => c.IsDeleted && c.ReadyToImport && excludedSe.Contains(c.Item)))
            {
                // The warning names the station and the exam, so the user can see which assignment
                // kept its deletion blocked.
                MessageManager.SendWarningMessage(string.Format("Заблокировано к удалению назначение ППЭ {0} на экзамен {1} из-за исключенного планирования", se.Item.StationName, se.Item.ExamName));
                // Marking the row excluded keeps the deletion out of the import, so the parent
                // survives while its excluded children still refer to it.
                RefreshActions.MarkExcludedFromImport(se, "Заблокировано к удалению из-за исключенного планирования");
            }

            HashSet<PlacesDto> newplaces = new HashSet<PlacesDto>();
            HashSet<System.Guid> placesIds = new HashSet<System.Guid>();

            newplaces.UnionWith(DataSource.Places.Where(c => !c.ReadyToImport && c.IsNew).Select(c => c.Item));
            placesIds.UnionWith(DataSource.Places.Where(c => !c.IsAnyExcluded && !c.IsAnyDeleted).Select(c => c.DtoId));

            var partPlaces = DataSource.ParticipantsExamPlacesOnStation.Where(c => newplaces.Contains(c.Item.PlaceDto)).ToList();
            var partPlacesXXX = DataSource.ParticipantsExamPlacesOnStation.Where(c => !placesIds.Contains(c.Item.PlaceId)).ToList();
        }

        /// <summary> Помечает запись на удаление, как корректно удаленной, ее вложенности, как заблокированные / скрытые </summary>
        public override void ProcessDeletedBlockedHidden()
        {

            HashSet<StationsExamsDto> deletedItems = new HashSet<StationsExamsDto>();
            HashSet<StationsExamsDto> brokenItems = new HashSet<StationsExamsDto>();
            HashSet<StationsExamsDto> hiddenItems = new HashSet<StationsExamsDto>();
            // Hidden rows are left out of the deletion set, so a row that is both deleted and
            // hidden spreads only the hidden mark, not deletion.
            deletedItems.UnionWith(DataSource.StationsExams.Where(c => c.IsDeleted && !c.IsHidden).Select(c => c.Item));
            // A row can be both broken and hidden, and then it lands in both sets and spreads both
            // marks.
            brokenItems.UnionWith(DataSource.StationsExams.Where(c => c.IsBroken).Select(c => c.Item));
            hiddenItems.UnionWith(DataSource.StationsExams.Where(c => c.IsHidden).Select(c => c.Item));

            // The description of the station-exam DTO type is computed once and passed to every
            // mark call below as the parent type name.
            string typeName = typeof(StationsExamsDto).GetDescription();

            HashSet<StationsExamsDto> crossedPe = new HashSet<StationsExamsDto>();
            // The PeToPe set drives the three participant collections below, and the WeToPe set
            // drives the auditory, worker and properties collections.
            crossedPe.UnionWith(DataSource.StationsExams.Where(c => c.CrossmunitipalType == CrossmunitipalType.PeToPe).Select(c => c.Item));
            HashSet<StationsExamsDto> crossedWe = new HashSet<StationsExamsDto>();
            crossedWe.UnionWith(DataSource.StationsExams.Where(c => c.CrossmunitipalType == CrossmunitipalType.WeToPe).Select(c => c.Item));

            //Пометка на исключение несвязанных планирований ППЭ
            foreach (var participantsExamPlacesOnStation in DataSource.ParticipantsExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && c.CrossmunitipalType != CrossmunitipalType.PeToPe && crossedPe.Contains(c.Item.StationExamDto)))
                RefreshActions.MarkCrossExcluded(participantsExamPlacesOnStation, CrossmunitipalType.PeToPe);
            // The filter skips rows already carrying the same cross type, so repeated runs do not
            // mark them again. It also skips permanently deleted rows.
            foreach (var participantsVerbalExamPlacesOnStation in DataSource.ParticipantsVerbalExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && c.CrossmunitipalType != CrossmunitipalType.PeToPe && crossedPe.Contains(c.Item.StationExamDto)))
                RefreshActions.MarkCrossExcluded(participantsVerbalExamPlacesOnStation, CrossmunitipalType.PeToPe);
            foreach (var participantsExamsOnStation in DataSource.ParticipantsExamsOnStation.Where(c => !c.IsDeletedPermanently && c.CrossmunitipalType != CrossmunitipalType.PeToPe && crossedPe.Contains(c.Item.StationExamDto)))
                RefreshActions.MarkCrossExcluded(participantsExamsOnStation, CrossmunitipalType.PeToPe);
            // Auditory, worker and properties rows are checked against the WeToPe set instead of
            // the PeToPe set.
            foreach (var stationExamAuditory in DataSource.StationExamAuditory.Where(c => !c.IsDeletedPermanently && c.CrossmunitipalType != CrossmunitipalType.WeToPe && crossedWe.Contains(c.Item.StationExamDto)))
                RefreshActions.MarkCrossExcluded(stationExamAuditory, CrossmunitipalType.WeToPe);
            foreach (var stationWorkerOnExam in DataSource.StationWorkerOnExam.Where(c => !c.IsDeletedPermanently && c.CrossmunitipalType != CrossmunitipalType.WeToPe && crossedWe.Contains(c.Item.StationExamDto)))
                RefreshActions.MarkCrossExcluded(stationWorkerOnExam, CrossmunitipalType.WeToPe);
            foreach (var stationsExamsProperties in DataSource.StationsExamsProperties.Where(c => !c.IsDeletedPermanently && c.CrossmunitipalType != CrossmunitipalType.WeToPe && crossedWe.Contains(c.Item.StationExamDto)))
                RefreshActions.MarkCrossExcluded(stationsExamsProperties, CrossmunitipalType.WeToPe);

            //Пометка на удаление зависящих от строк, помеченных на удаление
            foreach (var participantsExamPlacesOnStation in DataSource.ParticipantsExamPlacesOnStation.Where(c => !c.IsLocked && !c.IsDeletedByStationExam && deletedItems.Contains(c.Item.StationExamDto)))
                RefreshActions.MarkDeletedByParent(participantsExamPlacesOnStation, typeName, DeletionType.DeletionByStationExam);
            // Deletion spreads only to unlocked children not yet deleted by a station exam.
            // Because of the IsDeletedByStationExam check, a second pass adds no duplicate
            // deletion marks.
            foreach (var participantsVerbalExamPlacesOnStation in DataSource.ParticipantsVerbalExamPlacesOnStation.Where(c => !c.IsLocked && !c.IsDeletedByStationExam && deletedItems.Contains(c.Item.StationExamDto)))
                RefreshActions.MarkDeletedByParent(participantsVerbalExamPlacesOnStation, typeName, DeletionType.DeletionByStationExam);
            foreach (var participantsExamsOnStation in DataSource.ParticipantsExamsOnStation.Where(c => !c.IsLocked && !c.IsDeletedByStationExam && deletedItems.Contains(c.Item.StationExamDto)))
                RefreshActions.MarkDeletedByParent(participantsExamsOnStation, typeName, DeletionType.DeletionByStationExam);
            // Every child collection is matched by the same StationExamDto reference, so all of
            // them need that link set for the cascade to reach them.
            foreach (var stationExamAuditory in DataSource.StationExamAuditory.Where(c => !c.IsLocked && !c.IsDeletedByStationExam && deletedItems.Contains(c.Item.StationExamDto)))
                RefreshActions.MarkDeletedByParent(stationExamAuditory, typeName, DeletionType.DeletionByStationExam);
            foreach (var stationWorkerOnExam in DataSource.StationWorkerOnExam.Where(c => !c.IsLocked && !c.IsDeletedByStationExam && deletedItems.Contains(c.Item.StationExamDto)))
                RefreshActions.MarkDeletedByParent(stationWorkerOnExam, typeName, DeletionType.DeletionByStationExam);
            foreach (var stationsExamsProperties in DataSource.StationsExamsProperties.Where(c => !c.IsLocked && !c.IsDeletedByStationExam && deletedItems.Contains(c.Item.StationExamDto)))
                RefreshActions.MarkDeletedByParent(stationsExamsProperties, typeName, DeletionType.DeletionByStationExam);

            //Пометка на блокировку зависящих от строк, помеченных как заблокированные
            foreach (var participantsExamPlacesOnStation in DataSource.ParticipantsExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenItems.Contains(c.Item.StationExamDto)))
                RefreshActions.MarkBroken(participantsExamPlacesOnStation, typeName);
            // The broken pass skips children already flagged deleted by a parent or permanently
            // deleted. A child removed through deletion is therefore not also reported as broken.
            foreach (var participantsVerbalExamPlacesOnStation in DataSource.ParticipantsVerbalExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenItems.Contains(c.Item.StationExamDto)))
                RefreshActions.MarkBroken(participantsVerbalExamPlacesOnStation, typeName);
            foreach (var participantsExamsOnStation in DataSource.ParticipantsExamsOnStation.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenItems.Contains(c.Item.StationExamDto)))
                RefreshActions.MarkBroken(participantsExamsOnStation, typeName);
            // A child that is already broken is skipped, so its existing broken mark stays as it
            // is.
            foreach (var stationExamAuditory in DataSource.StationExamAuditory.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenItems.Contains(c.Item.StationExamDto)))
                RefreshActions.MarkBroken(stationExamAuditory, typeName);
            foreach (var stationWorkerOnExam in DataSource.StationWorkerOnExam.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenItems.Contains(c.Item.StationExamDto)))
                RefreshActions.MarkBroken(stationWorkerOnExam, typeName);
            foreach (var stationsExamsProperties in DataSource.StationsExamsProperties.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenItems.Contains(c.Item.StationExamDto)))
                RefreshActions.MarkBroken(stationsExamsProperties, typeName);

            //Пометка на скрытие зависящих от строк, помеченных на скрытие
            foreach (var participantsExamPlacesOnStation in DataSource.ParticipantsExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenItems.Contains(c.Item.StationExamDto)))
                RefreshActions.MarkHidden(participantsExamPlacesOnStation, typeName);
            // The hidden pass ignores deletion and broken state apart from permanent deletion. A
            // child can therefore be both deleted by its parent and hidden.
            foreach (var participantsVerbalExamPlacesOnStation in DataSource.ParticipantsVerbalExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenItems.Contains(c.Item.StationExamDto)))
                RefreshActions.MarkHidden(participantsVerbalExamPlacesOnStation, typeName);
            foreach (var participantsExamsOnStation in DataSource.ParticipantsExamsOnStation.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenItems.Contains(c.Item.StationExamDto)))
                RefreshActions.MarkHidden(participantsExamsOnStation, typeName);
            // Auditory rows take the hidden mark here with the same parent type name as the other
            // collections.
            foreach (var stationExamAuditory in DataSource.StationExamAuditory.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenItems.Contains(c.Item.StationExamDto)))
                RefreshActions.MarkHidden(stationExamAuditory, typeName);
            foreach (var stationWorkerOnExam in DataSource.StationWorkerOnExam.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenItems.Contains(c.Item.StationExamDto)))
                RefreshActions.MarkHidden(stationWorkerOnExam, typeName);
            // After this last collection, the worker refresher's own ProcessDeletedBlockedHidden
            // runs. It can then spread the worker marks set above to that collection's dependents,
            // so it must come after the worker loops.
            foreach (var stationsExamsProperties in DataSource.StationsExamsProperties.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenItems.Contains(c.Item.StationExamDto)))
                RefreshActions.MarkHidden(stationsExamsProperties, typeName);

            //процедура для распространения блокировки на вложенность
            DataSourceManager.Refreshers.StationWorkerOnExam.ProcessDeletedBlockedHidden();
        }
    }
}
