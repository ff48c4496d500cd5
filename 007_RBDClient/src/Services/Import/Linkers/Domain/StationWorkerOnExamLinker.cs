/*
 * Links imported station-worker-on-exam assignments to their related objects and gathers the
 * existing database assignments that the import has to account for. The constructor loads the
 * source's StationWorkerOnExam list. LinkItem then resolves each entity's auditorium, station exam
 * auditory, worker-on-station binding, organization role and worker role, and copies each result
 * onto every item sharing the same key. FillExists builds a planning set of database assignments
 * for the chosen exams, branching on the sender type and on Key.IsValnoren, and marks
 * cross-municipal items. It also collects assignments tied to deleted references, then merges both
 * sets into the source. AfterLink passes the worker-on-station objects gathered during linking to
 * a StationWorkerOnStationLinker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    public class StationWorkerOnExamLinker : LinkerBase<ImportEntity<StationWorkerOnExamDto>, StationWorkerOnExamDto, Guid>
    {
        /// <summary>
        /// Passed by ref to TryFindStationWorkerOnStation in LinkItem. AfterLink links only the
        /// source worker-on-station entries whose Item is in this set, and skips that step while
        /// the set is empty.
        /// </summary>
        private HashSet<StationWorkerOnStationDto> _stationWorkerOnStations = new HashSet<StationWorkerOnStationDto>();

        public StationWorkerOnExamLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            // This runs during construction, so every linker built here starts from the source's
            // current StationWorkerOnExam list.
            LinkerFill(source.StationWorkerOnExam);
        }

        protected override void BeforeLink(HashSet<ImportEntity<StationWorkerOnExamDto>> items, bool replace)
        {
            // When replace is false, the cached lookup fields are set to null so nothing cached
            // from an earlier pass is reused. When replace is true they are kept as they are.
            if (!replace)
            {
                _se_dict = null;
                _stations_dict = null;
                _sea_dict = null;
                _auditoriums_dict = null;
                _workers_dict = null;
                _swos_dict = null;
            }
        }

        protected override void Corrections(ImportEntity<StationWorkerOnExamDto> entity)
        {
            // The base corrections run first. The auditorium adjustment below only applies when
            // the entity has a database counterpart.
            base.Corrections(entity);

            if (entity.DbItem != null)
            {
                // Only one of these two lines acts for a given sender. For Valnoren the database
                // copy loses its auditorium code; for any other sender the incoming item takes the
                // database auditorium code.
                if (WizardSettings.Sender == ImportSenderType.Valnoren) entity.DbItem.AuditoriumCode = null;

                if (WizardSettings.Sender != ImportSenderType.Valnoren) entity.Item.AuditoriumCode = entity.DbItem.AuditoriumCode;
            }
        }

        protected override void LinkItem(ImportEntity<StationWorkerOnExamDto> entity)
        {
            // This runs before every lookup, with the entity passed by ref, so the steps below
            // work on whatever entity this call leaves in place.
            TryToAttachDbItem(ref entity);

            // The search runs only for an item that has a surrogate key but no resolved
            // auditorium. Once found, every item in Items with an equal key gets the same
            // auditorium object, so later entities with that key skip this block.
            if (entity.Item.AuditoriumDto == null && entity.Item.AuditoriumSurrogateKey != null)
            {
                var auditoriumKey = entity.Item.AuditoriumSurrogateKey;

                // Поиск аудитории
                var auditory = TryFindAuditory(ref entity, ref Auditoriums, entity.Item.DirtyAuditoriumsDto(), auditoriumKey.Station, auditoriumKey.AuditoriumCode, false);

                if (auditory != null)
                {
                    foreach (var a in Items.Where(c => c.Item.AuditoriumSurrogateKey != null && c.Item.AuditoriumSurrogateKey.Equals(auditoriumKey)))
                    {
                        a.Item.AuditoriumDto = auditory.Item;
                    }
                }
                else
                {
                    // No auditorium was found, so the code is cleared on every item carrying this
                    // key. Those items then fail the AuditoriumDto check that guards the station
                    // exam auditory lookup below.
                    foreach (var a in Items.Where(c => c.Item.AuditoriumSurrogateKey != null && c.Item.AuditoriumSurrogateKey.Equals(auditoriumKey)))
                    {
                        a.Item.AuditoriumCode = null;
                    }
                }
            }

            // Each item's OnProcessParents is wired to the station exam's ProcessParents. The
            // worker and station binds pass empty callbacks, so they attach no handlers here.
            BindStationExam(entity, entity.Item, (item, se) => { item.OnProcessParents += se.ProcessParents; });
            BindStationWorkers(entity, entity.Item, (item, worker) => { });
            BindStations(entity, entity.Item, (item, station) => { });

            // This lookup needs a resolved auditorium and uses station, auditorium code and exam.
            // The delegate reports, through DatExams.Find, whether an exam's subject code IsVoice.
            if (entity.Item.StationExamAuditoryDto == null && entity.Item.AuditoriumDto != null)
            {
                var stationId = entity.Item.Station;
                var auditoriumCode = entity.Item.AuditoriumCode;
                var examId = entity.Item.Exam;

                var sea = TryFindStationExamAuditory(ref entity, ref StationExamAuditory, entity.Item.GetDirtyStationExamAuditory(exam => DatExams.Find(exam).SubjectCode.IsVoice), stationId, auditoriumCode, examId, true);

                if (sea != null)
                {
                    // Every item with the same station, exam and auditorium code shares the found
                    // object, so the search happens once per such combination.
                    foreach (var a in Items.Where(c => c.Item.Station == stationId && c.Item.Exam == examId && c.Item.Station == stationId && c.Item.AuditoriumCode == auditoriumCode))
                    {
                        a.Item.StationExamAuditoryDto = sea.Item;
                    }
                }
            }

            // The worker-on-station binding is looked up by station and worker only, so a single
            // object serves all of that worker's exams at that station.
            if (entity.Item.StationWorkerOnStationDto == null)
            {
                var stationId = entity.Item.Station;
                var workerId = entity.Item.StationWorker;

                // Поиск назначенных задач
                var swos = TryFindStationWorkerOnStation(ref entity, ref _stationWorkerOnStations, entity.Item.DirtyStationWorkerOnStation(), stationId, workerId, false);

                if (swos != null)
                {
                    foreach (var a in Items.Where(c => c.Item.Station == stationId && c.Item.StationWorker == workerId))
                    {
                        // For each matching item, excluding the worker-on-station object triggers
                        // that item's ExcludeLeafs, and the item's own OnProcessParents calls the
                        // object's ProcessParents. For example, three assignments of one worker at
                        // one station on different exams all subscribe, so one exclusion reaches
                        // all three.
                        a.Item.StationWorkerOnStationDto = swos.Item;

                        ((DtoBase)swos.Item).OnExclude += a.ExcludeLeafs;
                        a.OnProcessParents += swos.ProcessParents;
                    }
                }
            }

            // The lookup runs only when a role code is set but not yet resolved. If it fails, the
            // code is cleared on every item that has it, so no item keeps an unresolved
            // organization role code.
            if (entity.Item.OrganizationRoleDto == null && entity.Item.OrganizationRoleCode != null)
            {
                var organizationRoleCode = entity.Item.OrganizationRoleCode.Value;

                var org = TryFindOrganizationRole(ref entity, organizationRoleCode, true);

                if (org != null)
                {
                    foreach (var c in Items.Where(c => c.Item.OrganizationRoleCode == organizationRoleCode))
                    {
                        c.Item.OrganizationRoleDto = org;
                    }
                }
                else
                {
                    foreach (var c in Items.Where(c => c.Item.OrganizationRoleCode == organizationRoleCode))
                    {
                        c.Item.OrganizationRoleCode = null;
                    }
                }
            }


            // Same pattern as the organization role: one lookup per code, shared on success, and
            // the code is cleared on all matching items on failure.
            if (entity.Item.SWorkerRoleDto == null && entity.Item.SWorkerRoleCode != null)
            {
                var sworkerRoleCode = entity.Item.SWorkerRoleCode.Value;

                var swor = TryFindSWorkerRole(ref entity, sworkerRoleCode, true);

                if (swor != null)
                {
                    foreach (var c in Items.Where(c => c.Item.SWorkerRoleCode == sworkerRoleCode))
                    {
                        c.Item.SWorkerRoleDto = swor;
                    }
                }
                else
                {
                    foreach (var c in Items.Where(c => c.Item.SWorkerRoleCode == sworkerRoleCode))
                    {
                        c.Item.SWorkerRoleCode = null;
                    }
                }
            }

            BindStationExam(entity, entity.Item, (item, se) => { item.OnProcessParents += se.ProcessParents; });
        }

        protected override void AfterLink(HashSet<ImportEntity<StationWorkerOnExamDto>> items, bool replace)
        {
            // With replace set, the source list is swapped for the linked set, so entities added
            // during linking become part of the source.
            if (replace) Source.StationWorkerOnExam = items.ToList();
            // Линкуем новые элементы
            if (_stationWorkerOnStations.Count > 0) new StationWorkerOnStationLinker(Source, ImportGroup.StationsWorkStructure, false).Link(Source.StationWorkerOnStation.Where(c => _stationWorkerOnStations.Contains(c.Item)).ToList(), false);
            if (_stationWorkerOnStations.Count > 0) new StationWorkerOnStationLinker(Source, ImportGroup.StationsWorkStructure, false).Link(Source.StationWorkerOnStation.Where(c => _stationWorkerOnStations.Contains(c.Item)).ToList(), false);
        }

        public override void FillExists()
        {
            // Both sets start empty. If planning import is skipped or finds no exams, the
            // reference collection below still runs, with an empty planning set and no exam ids.
            var examsOnDatesIds = new HashSet<int>();
            var planningItems = new HashSet<StationWorkerOnExamDto>();
            
            #region Собираем расписания импорта/патч

            // Planning is gathered only when the sender is not MonCenter and AllowImportPlanning
            // is on.
            if (WizardSettings.Sender != ImportSenderType.MonCenter && WizardSettings.AllowImportPlanning)
            {
                examsOnDatesIds = GetExamsIds();

                // With no exam ids the whole planning step is skipped, including
                // FillExistsByItems.
                if (examsOnDatesIds.Count > 0)
                {
                    if (WizardSettings.Sender == ImportSenderType.Valnoren)
                    {
                        // These are the database stations of the import. If there are none, the
                        // stations of database station-exam records are used instead.
                        var stationDbids = new HashSet<Guid>();
                        stationDbids.UnionWith(Source.Stations.Where(c => c.ImportSource.SourceType == SourceType.Db).Select(c => c.DtoId));
                        if (stationDbids.Count == 0) stationDbids.UnionWith(Source.StationsExams.Where(c => c.ImportSource.SourceType == SourceType.Db).Select(c => c.Item.Station));
                        planningItems.UnionWith(RbdStationWorkerOnExam.FindDtoAllByStationsAndExams(stationDbids, examsOnDatesIds));
                    }
                    else
                    {
                        // For each processed government, planning items are collected. When
                        // Key.IsValnoren is false, this means every FindAllByMOYO result whose
                        // exam is in the selected set.
                        foreach (var governmentId in ProcessedGovermnentsIds)
                        {
                            if (!Key.IsValnoren)
                            {
                                planningItems.UnionWith(RbdStationWorkerOnExam.FindAllByMOYO(governmentId).ToDto().Where(c => examsOnDatesIds.Contains(c.Exam)));
                            }
                            else
                            {

                                // "My" stations are the government's database stations plus the
                                // source stations that carry this government. The set is used
                                // later to find my workers placed on other stations.
                                var myStationsIds = new HashSet<Guid>();
                                myStationsIds.UnionWith(RbdStations.GetAllIdsByGovernment(governmentId));
                                myStationsIds.UnionWith(Source.Stations.Where(c => c.Item.Government == governmentId).Select(c => c.DtoId));

                                // Собираем все мои задачи
                                var myToMyPlanningItems = RbdStationWorkerOnExam.FindDtoMyToMy(governmentId).Where(c => examsOnDatesIds.Contains(c.Exam));
                                // Assignments on my stations with my workers go straight into
                                // planning.
                                planningItems.UnionWith(myToMyPlanningItems);

                                // Собираем и обрабатываем задачи на чужом ППЭ с моим сотрудником
                                var notMyToMy = new HashSet<StationWorkerOnExamDto>();
                                // Assignments of my workers on another's station. Source entries
                                // that match are marked NotOwn when cross exclusions are on, and
                                // their database copy, found by Equals, joins planning.
                                notMyToMy.UnionWith(RbdStationWorkerOnExam.FindDtoNotMyToMy(governmentId).Where(c => examsOnDatesIds.Contains(c.Exam)));
                                
                                if (notMyToMy.Count > 0)
                                {
                                    foreach (var item in Source.StationWorkerOnExam.Where(c => notMyToMy.Contains(c.Item)))
                                    {
                                        if (WizardSettings.IsCrossExclusionsEnabled) RefreshActions.MarkCrossExcluded(item, CrossmunitipalType.NotOwn);
                                        // The candidate came from a source entry already known to
                                        // be in notMyToMy, so this lookup finds its database twin.
                                        // A HashSet holds at most one equal element, so
                                        // SingleOrDefault meets at most one match.
                                        var existentItem = notMyToMy.SingleOrDefault(c => c.Equals(item.Item));
                                        if (existentItem != null) planningItems.Add(existentItem);
                                    }
                                }

                                // Помечаем к удалению задачи на чужом ППЭ, не вошедшие в расписание
                                if (WizardSettings.IsCrossExclusionsEnabled)
                                {
                                    // Any remaining notMyToMy items not in planning are wrapped as
                                    // changed and deleted entities. Each one gets DbItem equal to
                                    // Item and IdInDb equal to DtoId, is marked NotOwn, and is
                                    // added both to planningItems and to Items.
                                    foreach (var item in notMyToMy.Where(c => !planningItems.Contains(c)))
                                    {
                                        var dbItem = item.ToImportEntity<StationWorkerOnExamDto, ImportEntity<StationWorkerOnExamDto>>();
                                        dbItem.IdInDb = dbItem.DtoId;
                                        dbItem.DbItem = dbItem.Item;
                                        dbItem.IsChanged = dbItem.IsDeleted = true;

                                        RefreshActions.MarkCrossExcluded(dbItem, CrossmunitipalType.NotOwn);
                                        planningItems.Add(item);
                                        Items.Add(dbItem);
                                    }
                                }

                                // Собираем и обрабатываем задачи на моём ППЭ с наёмным сотрудником
                                var myToNotMy = new HashSet<StationWorkerOnExamDto>();
                                // This mirrors the block above for hired workers on my stations:
                                // matching source entries are marked NotOwn when cross exclusions
                                // are on, and their database copies join planning.
                                myToNotMy.UnionWith(RbdStationWorkerOnExam.FindDtoMyToNotMy(governmentId).Where(c => examsOnDatesIds.Contains(c.Exam)));
                                if (myToNotMy.Count > 0)
                                {
                                    foreach (var item in Source.StationWorkerOnExam.Where(c => myToNotMy.Contains(c.Item)))
                                    {
                                        if (WizardSettings.IsCrossExclusionsEnabled) RefreshActions.MarkCrossExcluded(item, CrossmunitipalType.NotOwn);
                                        var existentItem = myToNotMy.SingleOrDefault(c => c.Equals(item.Item));
                                        if (existentItem != null) planningItems.Add(existentItem);
                                    }
                                }

                                if (WizardSettings.IsCrossExclusionsEnabled)
                                {
                                    // Помечаем к удалению задачи на моём ППЭ, не вошедшие в расписание
                                    foreach (var item in myToNotMy.Where(c => !planningItems.Contains(c)))
                                    {
                                        // Unscheduled myToNotMy items get the same deleted, NotOwn
                                        // wrapping as in the notMyToMy case.
                                        var dbItem = item.ToImportEntity<StationWorkerOnExamDto, ImportEntity<StationWorkerOnExamDto>>();
                                        dbItem.IdInDb = dbItem.DtoId;
                                        dbItem.DbItem = dbItem.Item;
                                        dbItem.IsChanged = dbItem.IsDeleted = true;

                                        RefreshActions.MarkCrossExcluded(dbItem, CrossmunitipalType.NotOwn);
                                        planningItems.Add(item);
                                        Items.Add(dbItem);
                                    }

                                    // "My" workers are the source workers whose Government has a
                                    // value equal to this government id.
                                    var myWorkersIds = new HashSet<Guid>();
                                    myWorkersIds.UnionWith(Source.StationWorkers.Where(c => c.Item.Government.HasValue && c.Item.Government.Value == governmentId).Select(c => c.DtoId));

                                    // Помечаем задачи моих сотрудников на чужих ППЭ
                                    foreach (var item in Source.StationWorkerOnExam.Where(c => c.CrossmunitipalType != CrossmunitipalType.NotOwn && myWorkersIds.Contains(c.Item.StationWorker) && !myStationsIds.Contains(c.Item.Station)))
                                    {
                                        // A source assignment that is not yet NotOwn, has one of
                                        // my workers, and sits on a station outside myStationsIds
                                        // is added to myToNotMy and marked NotOwn.
                                        myToNotMy.Add(item.Item);
                                        RefreshActions.MarkCrossExcluded(item, CrossmunitipalType.NotOwn);
                                    }

                                    // Помечаем экзамены на пунктах, связанные с отобранными задачами
                                    var crossedse = new HashSet<StationsExamsDto>();
                                    // The station exams referenced by everything in myToNotMy are
                                    // collected. The matching source StationsExams that are not
                                    // already NotOwn are then marked NotOwn as well.
                                    crossedse.UnionWith(Source.StationWorkerOnExam.Where(c => myToNotMy.Contains(c.Item)).Select(c => c.Item.DirtyStationExamDto()));
                                    foreach (var se in Source.StationsExams.Where(c => c.CrossmunitipalType != CrossmunitipalType.NotOwn && crossedse.Contains(c.Item))) RefreshActions.MarkCrossExcluded(se, CrossmunitipalType.NotOwn);
                                }
                            }
                        }
                    }

                    // Runs after every sender branch, adding database assignments of workers who
                    // appear in the source but not yet in planning.
                    FillExistsByItems(ref planningItems, examsOnDatesIds);
                }
            }
            #endregion

            #region Собираем ссылочные зависимости
            {
                var deletedItems = new HashSet<StationWorkerOnExamDto>();
                // Filled before DeleteSeated and Fill, and read only by Fill.
                FillByDeletedReferences(ref deletedItems, planningItems);

                if (WizardSettings.Sender == ImportSenderType.Valnoren)
                {
                    // Only for the Valnoren sender, and only after reference collection, so the
                    // seated items are added to Items before the merge.
                    DeleteSeated(planningItems, examsOnDatesIds);
                }

                // Planning and deleted sets are merged in a single call, after all marking above
                // is done.
                Fill(planningItems, deletedItems);

            }
            #endregion
        }

        /// <summary>
        /// Заблокировать удаление задач, участвующих в рассадке в другом ППЭ
        /// </summary>
        private void DeleteSeated(HashSet<StationWorkerOnExamDto> planning, HashSet<int> examsOnDatesIds)
        {
            // This builds the same station set as in FillExists: database stations, or the
            // stations of database station-exam records when there are none.
            var stationDbids = new HashSet<Guid>();
            stationDbids.UnionWith(Source.Stations.Where(c => c.ImportSource.SourceType == SourceType.Db).Select(c => c.DtoId));
            if (stationDbids.Count == 0) stationDbids.UnionWith(Source.StationsExams.Where(c => c.ImportSource.SourceType == SourceType.Db).Select(c => c.Item.Station));

            foreach (var stationId in stationDbids)
            {
                // For each station, the database query returns assignments used in seating at
                // another station. Planning items found in that result are each wrapped as a
                // separate entity.
                var usedAtOtherStation = RbdStationWorkerOnExam.FindUsedInSeatingInNotMyStation(stationId, examsOnDatesIds);
                var items = planning.Where(usedAtOtherStation.Contains).ToList();

                foreach (var item in items)
                {
                    var itemEntity = item.ToImportEntity<StationWorkerOnExamDto, ImportEntity<StationWorkerOnExamDto>>();
                    // The entity is excluded with this message before its flags are set. It ends
                    // up changed and deleted with its database twin attached, and IsBroken is
                    // reset to false after the marking.
                    RefreshActions.MarkExcludedFromImport(itemEntity, "Заблокировано к удалению из-за участия в рассадке в другом ППЭ");
                    itemEntity.IsChanged = itemEntity.IsDeleted = true;
                    itemEntity.IdInDb = itemEntity.DtoId;
                    itemEntity.DbItem = itemEntity.Item;
                    itemEntity.IsBroken = false;
                    Items.Add(itemEntity);
                }
            }
        }

        private void Fill(HashSet<StationWorkerOnExamDto> planning, HashSet<StationWorkerOnExamDto> deleted)
        {
            // The last argument is true only when both ExportPlanning and ExportPpeWorkersPlanning
            // are on in the sender's export settings.
            MergePlanningItemsInSource(planning, deleted, Source.Sender.ExportSettings.ExportPlanning && Source.Sender.ExportSettings.ExportPpeWorkersPlanning);
        }

        /// <summary>
        /// Собрать список экзаменов расписания
        /// </summary>
        private HashSet<int> GetExamsIds()
        {
            // For Valnoren the wizard's own exam set is returned as the same instance, with no
            // filtering or date expansion.
            if (WizardSettings.Sender == ImportSenderType.Valnoren) return WizardSettings.ImportPlanningExamsIds;

            var examsUnionIds = new HashSet<int>();
            var examsExceptIds = new HashSet<int>();

            // This starts from the exported exams minus the excluded ones. Exams of unlinked,
            // non-forced entries are added, then every exam of linked ones is removed. Example:
            // exported {1,2}, excluded {2}, an unlinked auditory on exam 3, and a linked
            // assignment on exam 1 gives {1,3} minus {1}, which is {3}.
            examsUnionIds.UnionWith(Source.Sender.ExportSettings.ExportedExamsIds);
            examsUnionIds.ExceptWith(WizardSettings.ExcludedPlanningExamsIds);

            // Добавляем подходящие к импорту
            examsUnionIds.UnionWith(Source.StationExamAuditory.Where(c => c.IsNotBrokenHidden && !c.Forced && !c.Linked).Select(c => c.Item.Exam));
            examsUnionIds.UnionWith(Source.StationWorkerOnExam.Where(c => c.IsNotBrokenHidden && !c.Forced && !c.Linked).Select(c => c.Item.Exam));

            // Собираем привязанные, которые не загрузятся при импорте
            examsExceptIds.UnionWith(Source.StationExamAuditory.Where(c => c.IsNotBrokenHidden && !c.Forced && c.Linked).Select(c => c.Item.Exam));
            examsExceptIds.UnionWith(Source.StationWorkerOnExam.Where(c => c.IsNotBrokenHidden && !c.Forced && c.Linked).Select(c => c.Item.Exam));

            // Удаляем их из списка
            examsUnionIds.ExceptWith(examsExceptIds);

            // The remaining ids are passed to GetExamsIdsOnAllDatesFromPlanning, and its result is
            // what callers receive.
            var planningExamsIds = GetExamsIdsOnAllDatesFromPlanning(examsUnionIds);

            return planningExamsIds;
        }

        /// <summary>
        /// Дозаполнить собранное расписание
        /// </summary>
        private void FillExistsByItems(ref HashSet<StationWorkerOnExamDto> planningItems, HashSet<int> examsIds)
        {
            // Missing workers are taken from unlinked source assignments that planning does not
            // already hold. The set is changed in place.
            var missingStationWorkers = new HashSet<StationWorkerOnExamDto>();
            missingStationWorkers.UnionWith(Source.StationWorkerOnExam.Where(c => !c.Linked).Select(c => c.Item));
            missingStationWorkers.ExceptWith(planningItems);

            // All database assignments of those workers are fetched, and only those on planning
            // exams are kept. Example: a worker whose source assignment is on exam 7 contributes
            // their database assignments on exams 7 and 9 when both are in examsIds.
            var stationsWorkersFilter = RbdStationWorkerOnExam.FindDtoAllByWorkers(missingStationWorkers.Select(c => c.StationWorker));
            planningItems.UnionWith(stationsWorkersFilter.Where(c => examsIds.Contains(c.Exam)));
        }

        private void FillByDeletedReferences(ref HashSet<StationWorkerOnExamDto> deletedItems, HashSet<StationWorkerOnExamDto> planningItems)
        {
            // Собираем назначения на удалённые пункты
            {
                // Any database assignment at a source station with IsAnyDeleted is added to the
                // deleted set.
                var stationsIds = Source.Stations.Where(c => c.IsAnyDeleted).Select(c => c.DtoId);
                deletedItems.UnionWith(RbdStationWorkerOnExam.FindDtoAllByStations(stationsIds));
            }

            // Собираем назначения удалённых сотрудников пунктов
            {
                // The same applies to assignments of deleted station workers.
                var workersIds = Source.StationWorkers.Where(c => c.IsAnyDeleted).Select(c => c.DtoId);
                deletedItems.UnionWith(RbdStationWorkerOnExam.FindDtoAllByWorkers(workersIds));
            }

            // Собираем назначения удалённых аудиторий
            {
                // The same applies to assignments in deleted auditoriums.
                var auditoriumIds = Source.Auditoriums.Where(c => c.IsAnyDeleted).Select(c => c.DtoId);
                deletedItems.UnionWith(RbdStationWorkerOnExam.FindDtoAllByAuditoriums(auditoriumIds));
            }

            // Собираем назначения по удалённым привязкам сотрудников к пунктам
            {
                var swosItems = new HashSet<StationWorkerOnStationDto>();
                swosItems.UnionWith(Source.StationWorkerOnStation.Where(c => c.IsAnyDeleted).Select(c => c.Item));

                if (swosItems.Any())
                {
                    var subset = new HashSet<StationWorkerOnExamDto>();
                    // Assignments are fetched by worker, and only those whose worker-on-station
                    // object is among the deleted bindings are kept.
                    subset.UnionWith(RbdStationWorkerOnExam.FindDtoAllByWorkers(swosItems.Select(c => c.StationWorker)).Where(c => swosItems.Contains(c.DirtyStationWorkerOnStation())));

                    // Не удаляем привязанные к импорту объекты 
                    subset.ExceptWith(Source.StationWorkerOnExam.Where(c => c.Linked).Select(c => c.Item));

                    deletedItems.UnionWith(subset);
                }
            }

            // Собираем назначения удалённых экзаменов на пунктах
            {
                var seItems = new HashSet<StationsExamsDto>();
                seItems.UnionWith(Source.StationsExams.Where(c => c.IsAnyDeleted).Select(c => c.Item));

                if (seItems.Count > 0)
                {
                    var subset = new HashSet<StationWorkerOnExamDto>();
                    // Assignments are fetched by station and kept only when their station exam is
                    // among the deleted station exams. Linked source entries are then removed in
                    // the same way as above.
                    subset.UnionWith(RbdStationWorkerOnExam.FindDtoAllByStations(seItems.Select(c => c.Station)).Where(c => seItems.Contains(c.DirtyStationExamDto())));

                    // Не удаляем привязанные к импорту объекты 
                    subset.ExceptWith(Source.StationWorkerOnExam.Where(c => c.Linked).Select(c => c.Item));

                    deletedItems.UnionWith(subset);
                }
            }

            // Собираем назначения сотрудников пунктов на экзамены по вновь добавленным им предметам
            {
                var swosItems = new HashSet<StationWorkersSubjectsDto>();
                swosItems.UnionWith(Source.StationWorkersSubjects.Where(c => c.IsNew).Select(c => c.Item));

                if (swosItems.Any())
                {
                    // These are the database assignments of workers who have new subjects, limited
                    // to WorkerPositionCode 2.
                    var swoss = RbdStationWorkerOnExam.FindDtoAllByWorkers(swosItems.Select(c => c.StationWorker)).Where(c => c.WorkerPositionCode == 2);

                    foreach (var sws in swosItems)
                    {
                        var examsIds = new HashSet<int>();
                        // For each new subject, every exam with that subject code is found, and
                        // the worker's filtered assignments on those exams go to deletedItems.
                        // Example: worker W gains subject 5, and exams 10 and 11 have subject 5,
                        // so W's code-2 assignment on exam 10 is removed.
                        examsIds.UnionWith(Exams.Where(c => c.Item.SubjectCode == sws.SubjectCode).Select(c => c.Item.ExamGlobalID));

                        foreach (var swos in swoss.Where(c => examsIds.Contains(c.Exam) && c.StationWorker == sws.StationWorker)) deletedItems.Add(swos);
                    }
                }
            }

            // Добавляем в источник назначения с удалёнными орг. ролями
            {
                // Assignments holding deleted organization role codes are inserted into the source
                // through InsertExistentsInSource, rather than being added to deletedItems.
                var organizationRoleCodes = Source.OrganizationRoles.Where(c => c.IsAnyDeleted).Select(c => c.Item.OrgRoleCode);
                var organizationRoleDips = new HashSet<StationWorkerOnExamDto>();
                organizationRoleDips.UnionWith(RbdStationWorkerOnExam.FindDtoAllByOrgRolesCodes(organizationRoleCodes));

                InsertExistentsInSource(organizationRoleDips, false);
            }
        }
    }
}
