/*
 * Builds the station rows for the import preview step. Ready-filtered stations are split off into
 * the view's category grids one category at a time, and the remaining stations that are ready to
 * import are grouped by school or by governing body. GetStationsSource is the entry point: it
 * refreshes non-main duplicates in the planning tree, calls GetSeparatedStationsCollection, then
 * picks the grouping by the wizard's sender type. With force set, the split also refreshes the
 * planning tree, and a null result from the split is passed up as null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.DataSource.Helpers;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Client.Services.Import.Common.Entities;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter
{
    public partial class PreviewDataStepPresenter : StepPresenterBase<IPreviewDataStep>
    {
        /// <summary>
        /// Returns the stations left for the main grid after all category splits. It returns null
        /// only when force is set, this is not the first call and no station was excluded or
        /// separated.
        /// </summary>
        private IEnumerable<ImportStationEntity> GetSeparatedStationsCollection(bool force, bool firstcall)
        {
            // This is a List because SeparateCollection takes it by ref and may replace it. The
            // Except in the force branch compares against whatever list remains after all splits.
            var stationsCollecton = DataSourceManager.DataSource.Stations.Where(c => c.IsReadyFiltered).ToList();

            //Установка десктриптора для отображения поля 'Этап'
            //(для станций разработано в диалоге ипорта)
            RefreshStationsTemplate();

            // The id set is threaded through every split: each call receives the set returned by
            // the call before it and returns the one passed to the next.
            var extractedStations = new HashSet<Guid>();
            //новые
            extractedStations = SeparateCollection<ImportStationEntity, StationsDto>(ref stationsCollecton, View.StationNew, c => c.IsNew, c => !c.IsNew,
                                                  DataSourceManager.DataSource.Stations, extractedStations);
            //измененные
            extractedStations = SeparateCollection<ImportStationEntity, StationsDto>(ref stationsCollecton, View.PPEChanged, c => c.IsChanged, c => !c.IsChanged,
                                                  DataSourceManager.DataSource.Stations, extractedStations);
            //выбывающие
            extractedStations = SeparateCollection<ImportStationEntity, StationsDto>(ref stationsCollecton, View.StationObsolete, c => c.IsObsolete, c => !c.IsObsolete,
                                                  DataSourceManager.DataSource.Stations, extractedStations);
            //удаленные
            extractedStations = SeparateCollection<ImportStationEntity, StationsDto>(ref stationsCollecton, View.PPEDeleted, c => c.IsDeleted, c => !c.IsDeleted,
                                                  DataSourceManager.DataSource.Stations, extractedStations);
            //с устаревшим форматом
            extractedStations = SeparateCollection<ImportStationEntity, StationsDto>(ref stationsCollecton, View.StationCryticalFormat, c => c.IsCryticalFormat, c => !c.IsCryticalFormat,
                                                  DataSourceManager.DataSource.Stations, extractedStations);
            // с измененным кодом
            extractedStations = SeparateCollection<ImportStationEntity, StationsDto>(ref stationsCollecton, View.StationCodeChanged, c => c.IsCodeChanged, c => !c.IsCodeChanged,
                                                  DataSourceManager.DataSource.Stations, extractedStations);
            //изменения с удаленными помещениями
            extractedStations = SeparateCollection<ImportStationEntity, StationsDto>(ref stationsCollecton, View.PPEWithDeletedAuditoriums, c => c.PPEWithDeletedAuditoriums,
                                                  c => !c.PPEWithDeletedAuditoriums, DataSourceManager.DataSource.Stations, extractedStations);
            //изменения с измененными помещениями
            extractedStations = SeparateCollection<ImportStationEntity, StationsDto>(ref stationsCollecton, View.PPEWithIncorrectedAuditoriums, c => c.WithIncorrectedAuditoriums,
                                                  c => !c.WithIncorrectedAuditoriums, DataSourceManager.DataSource.Stations, extractedStations);
            //изменения с пустым списком помещений
            extractedStations = SeparateCollection<ImportStationEntity, StationsDto>(ref stationsCollecton, View.PPEWithoutAuditoriums,
                                                   c => c.PPEWithoutAuditoriums, c => !c.PPEWithoutAuditoriums,
                                                   DataSourceManager.DataSource.Stations, extractedStations);
            //Изменение буквы ПЭ при изменении планирования
            extractedStations = SeparateCollection<ImportStationEntity, StationsDto>(ref stationsCollecton, View.PPECryticalPlanningChanges,
                                                   c => c.CryticalPlanningChanges, c => !c.CryticalPlanningChanges,
                                                   DataSourceManager.DataSource.Stations, extractedStations);
            // With force, stations still in the list but excluded are refreshed with false.
            // Ready-filtered stations no longer in the list, those taken into a category grid, are
            // refreshed with true.
            if (force)
            {
                var hasChanges = false;
                //исключенные
                foreach (var station in stationsCollecton.Where(c => c.IsExcluded))
                {
                    hasChanges = true;
                    ObjectsTreeRefreshers.RefreshPlanningTree(station, false);
                }
                //отобранные в группы
                var separated = DataSourceManager.DataSource.Stations.Where(c => c.IsReadyFiltered).Except(stationsCollecton);
                foreach (var station in separated)
                {
                    hasChanges = true;
                    ObjectsTreeRefreshers.RefreshPlanningTree(station, true);
                }
                // hasChanges becomes true if either loop ran at least once. For example, with no
                // excluded stations and nothing separated, a repeat call returns null, while a
                // first call goes on to build the result.
                if (!hasChanges && !firstcall)
                    return null;
            }

            //не выбранные
            var notSelected = DataSourceManager.DataSource.Stations.Where(c => c.ReadyToProcess && c.IsMustBeLoad && !c.IsExcluded || c.ReadyToProcess && c.IsLockedInInterface && !c.IsExcluded);
            // Because && binds tighter than ||, the filter means ReadyToProcess and not
            // IsExcluded, with either IsMustBeLoad or IsLockedInInterface. These stations are
            // taken from the whole source, not just the ready-filtered list, and are added after
            // the force check, so they never affect hasChanges.
            stationsCollecton.AddRange(notSelected);

            // Only ReadyToImport stations are kept, whether they remained after the splits or were
            // appended just above.
            var result = (stationsCollecton.Where(c => c.ReadyToImport)).ToList();
            return result;
        }

        

        /// <summary>
        /// The duplicate refresh runs on every call, before the split and whether or not force is
        /// set. A null from the split is returned unchanged rather than grouped.
        /// </summary>
        private IEnumerable<ImportEntityGridItem> GetStationsSource(bool force, bool firstcall)
        {
            //Объекты, для которых отобраны дубли (кроме 1) задачей на удаление
            var clones = DataSource.Stations.Where(c => c.IsDuplicate && !c.IsMainEntity);
            foreach (var item in clones)
                ObjectsTreeRefreshers.RefreshPlanningTree(item, true);

            var filteredStations = GetSeparatedStationsCollection(force, firstcall);
            if (filteredStations == null) return null;
            // The Ipdm sender groups stations by school; any other sender groups them by governing
            // body.
            return WizardSettings.Sender == ImportSenderType.Ipdm
                       ? StationsGrouppedByOY(filteredStations.ToList())
                       : StationsGrouppedByGovernments(filteredStations.ToList());
        }

        /// <summary>
        /// Calls InsertStation once per school in the source, matching stations whose School equals
        /// that school's DtoId. It may add one more "---" group under Guid.Empty for stations
        /// without a school.
        /// </summary>
        private IEnumerable<ImportEntityGridItem> StationsGrouppedByOY(IEnumerable<ImportStationEntity> filteredStations)
        {
            //отбираем участвующие в импорте организации образования
            var importStationSchools = DataSourceManager.DataSource.Schools.ToList();

            //Если в источнике участвуют более 5000 участников
            //то OY будут отображаться в статусной строке при загрузке
            if (DataSourceManager.DataSource.Participants.Count > 5000)
                MessageManager.SetUpProgress(importStationSchools.Count);
            // The progress set-up above applies only with more than 5000 participants, so 5001
            // triggers it and exactly 5000 does not. This call runs either way.
            View.ProcessEvents();

            var result = new List<ImportEntityGridItem>();

            foreach (var school in importStationSchools)
            {
                // The flag is true only for a school that is new and not ready to import. The
                // school's code and name are passed as the group's strings.
                InsertStation(ref result, filteredStations,
                              school.DtoId,
                              !school.ReadyToImport && school.IsNew, 
                              school.Item.SchoolCode.ToString(),
                              school.Item.SchoolName,
                              c => c.Item.School == school.DtoId);
            }
            //если есть лишнее
            if (DataSourceManager.DataSource.Stations.Count(c => c.ReadyToProcess && !c.Item.School.HasValue) > 0)
                InsertStation(ref result, filteredStations,
                              Guid.Empty,
                              false,
                              "---",
                              "---",
                              c => !c.Item.School.HasValue);

            // The "---" call above runs when any ReadyToProcess station in the whole source lacks
            // a School, not only one in filteredStations. So it may run even when none of those
            // stations passed the filters.
            return result;
        }

        /// <summary>
        /// Works like the school grouping but keyed on Government, and it adds no extra call for
        /// stations without a governing body.
        /// </summary>
        private IEnumerable<ImportEntityGridItem> StationsGrouppedByGovernments(IEnumerable<ImportStationEntity> filteredStations)
        {
            //отбираем участвующие в импорте органы управления образованием
            var importStationGov = DataSourceManager.DataSource.Governments.ToList();

            //Если в источнике участвуют более 5000 участников
            //то органы управления будут отображаться в статусной строке при загрузке
            if (DataSourceManager.DataSource.Participants.Count > 5000)
                MessageManager.SetUpProgress(importStationGov.Count);
            View.ProcessEvents();

            var result = new List<ImportEntityGridItem>();
            foreach (var government in importStationGov)
            {
                // The flag is true only for a governing body that is new and not ready to import.
                // Stations match when their Government equals its DtoId.
                InsertStation(ref result, filteredStations,
                              government.DtoId,
                              !government.ReadyToImport && government.IsNew,
                              government.Item.GovernmentCode.ToString(),
                              government.Item.GovernmentName,
                              c => c.Item.Government == government.DtoId);
            }
            
            // The result holds whatever InsertStation added through its ref parameter, one call
            // per governing body, in the order of the Governments collection.
            return result;
        }
    }
}
