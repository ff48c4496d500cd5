/*
 * Links imported station-exam records to their database rows and parent stations, and works out
 * which existing station-exam rows must be merged back into the import source. The constructor
 * loads the source list into the base linker. In each link pass, LinkItem attaches the matching
 * database row and subscribes the item to its stations' parent processing, and AfterLink writes
 * the linked set back when replacing. FillExists builds three sets before handing them to Fill:
 * dirty DTOs taken from unlinked source records, planning rows from RbdStationsExams chosen by
 * sender type and exam ids, and rows whose stations are deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    public class StationsExamsLinker : LinkerBase<ImportEntity<StationsExamsDto>, StationsExamsDto, Guid>
    {
        public StationsExamsLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            // Gives the source's station-exam entities to the base linker as soon as the linker is
            // built.
            LinkerFill(source.StationsExams);
        }

        protected override void BeforeLink(HashSet<ImportEntity<StationsExamsDto>> items, bool replace)
        {
            // The _stations_dict field is reset only in a pass that does not replace; a replacing
            // pass keeps it.
            if (!replace)
                _stations_dict = null;
        }

        protected override void LinkItem(ImportEntity<StationsExamsDto> entity)
        {
            // The entity is passed by ref and attached first, so BindStations works with whatever
            // entity TryToAttachDbItem leaves in the variable; the handler then makes the item's
            // OnProcessParents event call each bound station's ProcessParents.
            TryToAttachDbItem(ref entity);
            BindStations(entity, entity.Item, (item, station) => item.OnProcessParents += station.ProcessParents);
        }

        protected override void AfterLink(HashSet<ImportEntity<StationsExamsDto>> items, bool replace)
        {
            // A replacing pass swaps the source's list for the linked set, so entities dropped
            // during linking leave the source.
            if (replace)
                Source.StationsExams = items.ToList();
        }

        public override void FillExists()
        {
            var staionExams = new HashSet<StationsExamsDto>();
            var planingItems = new HashSet<StationsExamsDto>();
            // Planning rows are gathered only when the sender is not SouthReceiver and planning
            // import is allowed; otherwise both sets stay empty and Fill receives only deleted
            // references.
            if (WizardSettings.Sender != ImportSenderType.SouthReceiver && WizardSettings.AllowImportPlanning)
            {
                FillDirtyItems(ref staionExams);
                var examsOnDatesIds = GetExamsIds(ref staionExams);
                if (examsOnDatesIds.Count > 0)
                {
                    if (WizardSettings.Sender == ImportSenderType.NorthReceiver)
                    {
                        var stationsIds = new HashSet<Guid>();
                        // Stations that came from an export are used; if there are none, the
                        // stations named by exported station-exam records stand in.
                        stationsIds.UnionWith(Source.Stations.Where(c => c.ImportSource.SourceType == SourceType.Export).Select(c => c.DtoId));
                        if (stationsIds.Count == 0)
                            stationsIds.UnionWith(Source.StationsExams.Where(c => c.ImportSource.SourceType == SourceType.Export).Select(c => c.Item.Station));

                        planingItems.UnionWith(RbdStationsExams.FindDtoAllByStations(stationsIds).Where(c => examsOnDatesIds.Contains(c.Exam)));
                    }
                    else
                    {
                        // Other senders take rows for the processed governments, kept only when
                        // their exam is among the derived exam ids.
                        planingItems.UnionWith(RbdStationsExams.FindDtoAllByGovernments(ProcessedGovermnentsIds).Where(c => examsOnDatesIds.Contains(c.Exam)));
                        if (Key.IsValnoren && WizardSettings.IsCrossExclusionsEnabled)
                        {
                            foreach (var governmentId in ProcessedGovermnentsIds)
                            {
                                // Each call returns the updated set, and it is reassigned, so each
                                // government adds participant rows and then worker rows.
                                planingItems = FillCrossedItems(planingItems, RbdStationsExams.FindAllCrossedStationExamsForParticipants(governmentId), CrossmunitipalType.Participants);
                                planingItems = FillCrossedItems(planingItems, RbdStationsExams.FindAllCrossedStationExamsForStationWorkers(governmentId), CrossmunitipalType.Workers);
                            }
                        }
                    }
                    // Adds database rows for the stations of unlinked source items, limited to the
                    // same exam ids.
                    FillExistsByItems(ref planingItems, examsOnDatesIds);
                }
            }
            var deleted = new HashSet<StationsExamsDto>();
            // Collects every database station-exam row whose station is marked deleted in the
            // source, whatever planning was done.
            FillByDeletedReferences(ref deleted);
            Fill(staionExams, planingItems, deleted);
        }

        private HashSet<StationsExamsDto> FillCrossedItems(HashSet<StationsExamsDto> planningItems, List<StationsExamsDto> crossedItems, CrossmunitipalType type)
        {
            // Source entities whose DTO equals a crossed row are marked cross-excluded, and the
            // matching crossed DTO joins the planning set.
            foreach (var item in Source.StationsExams.Where(c => crossedItems.Contains(c.Item)))
            {
                RefreshActions.MarkCrossExcluded(item, type);
                var planningItem = crossedItems.SingleOrDefault(c => c.Equals(item.Item));
                if (planningItem != default(StationsExamsDto))
                    planningItems.Add(planningItem);
            }
            // The filter is lazy and checks planningItems while the loop adds to it, so a crossed
            // row listed twice produces only one new entity.
            foreach (var crossedItem in crossedItems.Where(c => !planningItems.Contains(c)))
            {
                // The new entity mirrors a row already in the database (IdInDb and DbItem taken
                // from its own DTO) and is flagged changed and deleted, so it enters Items as an
                // existing row to remove.
                var newItem = crossedItem.ToImportEntity<StationsExamsDto, ImportEntity<StationsExamsDto>>();
                newItem.IdInDb = newItem.DtoId;
                newItem.DbItem = newItem.Item;
                newItem.IsChanged = newItem.IsDeleted = true;
                RefreshActions.MarkCrossExcluded(newItem, type);
                planningItems.Add(crossedItem);
                Items.Add(newItem);
            }
            return planningItems;
        }

        private void Fill(HashSet<StationsExamsDto> dirty, HashSet<StationsExamsDto> planning, HashSet<StationsExamsDto> deleted)
        {
            var test = new HashSet<StationsExamsDto>();
            // Example: dirty {A,B,C}, deleted {B}, planning {A,B,D} leaves dirty {A,C} and test
            // {A}; only rows that are both planned and dirty, and not deleted, are inserted as
            // existing.
            dirty.ExceptWith(deleted);
            test.UnionWith(planning.Where(dirty.Contains));
            InsertExistentsInSource(test, false);

            // The final flag is true only when all four export planning settings of the sender are
            // on.
            MergePlanningItemsInSource(planning, deleted, Source.Sender.ExportSettings.ExportPlanning && Source.Sender.ExportSettings.ExportPpeWorkersPlanning && Source.Sender.ExportSettings.ExportParticipantsPlanning && Source.Sender.ExportSettings.ExportAuditoriumsPlanning);
        }

        private HashSet<int> GetExamsIds(ref HashSet<StationsExamsDto> dirtyItems)
        {
            // NorthReceiver uses the exam ids chosen in the wizard and ignores the dirty items.
            if (WizardSettings.Sender == ImportSenderType.NorthReceiver) return WizardSettings.ImportPlanningExamsIds;

            else
            {
                var dateIds = new HashSet<int>();
                var dirtyIds = new HashSet<int>();

                dateIds.UnionWith(Source.Sender.ExportSettings.ExportedExamsIds);
                dateIds.ExceptWith(WizardSettings.ExcludedPlanningExamsIds);
                // Dirty exams are added after exclusions, so a wizard exclusion never removes an
                // exam that has dirty records.
                dateIds.UnionWith(dirtyItems.Select(c => c.Exam));

                // Exams referenced by any linked, non-forced, not broken-hidden record of these
                // seven kinds are collected for removal.
                dirtyIds.UnionWith(Source.StationsExams.Where(c => c.IsNotBrokenHidden && !c.Forced && c.Linked).Select(c => c.Item.Exam));
                dirtyIds.UnionWith(Source.ParticipantsExamPlacesOnStation.Where(c => c.IsNotBrokenHidden && !c.Forced && c.Linked).Select(c => c.Item.Exam));
                dirtyIds.UnionWith(Source.StationsExamsProperties.Where(c => c.IsNotBrokenHidden && !c.Forced && c.Linked).Select(c => c.Item.Exam));
                dirtyIds.UnionWith(Source.ParticipantsVerbalExamPlacesOnStation.Where(c => c.IsNotBrokenHidden && !c.Forced && c.Linked).Select(c => c.Item.Exam));
                dirtyIds.UnionWith(Source.ParticipantsExamsOnStation.Where(c => c.IsNotBrokenHidden && !c.Forced && c.Linked).Select(c => c.Item.Exam));
                dirtyIds.UnionWith(Source.StationExamAuditory.Where(c => c.IsNotBrokenHidden && !c.Forced && c.Linked).Select(c => c.Item.Exam));
                dirtyIds.UnionWith(Source.StationWorkerOnExam.Where(c => c.IsNotBrokenHidden && !c.Forced && c.Linked).Select(c => c.Item.Exam));

                // Example: exported {1,2,3}, excluded {2}, dirty {4} gives {1,3,4}; if a linked
                // record uses exam 3 the result is {1,4}, which then goes to
                // GetExamsIdsOnAllDatesFromPlanning.
                dateIds.ExceptWith(dirtyIds);
                return GetExamsIdsOnAllDatesFromPlanning(dateIds);
            }
        }

        public void FillDirtyItems(ref HashSet<StationsExamsDto> dirtyItems)
        {
            dirtyItems.UnionWith(Source.StationsExams.Where(c => c.IsNotBrokenHidden && !c.Forced && !c.Linked).Select(c => c.Item));
            // Records of other kinds are turned into station-exam DTOs by DirtyStationExamDto; the
            // HashSet merges DTOs that compare equal.
            dirtyItems.UnionWith(Source.ParticipantsExamPlacesOnStation.Where(c => c.IsNotBrokenHidden && !c.Forced && !c.Linked).Select(c => c.Item.DirtyStationExamDto()));
            dirtyItems.UnionWith(Source.ParticipantsVerbalExamPlacesOnStation.Where(c => c.IsNotBrokenHidden && !c.Forced && !c.Linked).Select(c => c.Item.DirtyStationExamDto()));
            dirtyItems.UnionWith(Source.ParticipantsExamsOnStation.Where(c => c.IsNotBrokenHidden && !c.Forced && !c.Linked).Select(c => c.Item.DirtyStationExamDto()));
            dirtyItems.UnionWith(Source.StationExamAuditory.Where(c => c.IsNotBrokenHidden && !c.Forced && !c.Linked).Select(c => c.Item.DirtyStationExamDto()));
            dirtyItems.UnionWith(Source.StationWorkerOnExam.Where(c => c.IsNotBrokenHidden && !c.Forced && !c.Linked).Select(c => c.Item.DirtyStationExamDto()));
            dirtyItems.UnionWith(Source.StationsExamsProperties.Where(c => c.IsNotBrokenHidden && !c.Forced && !c.Linked).Select(c => c.Item.DirtyStationExamDto()));
        }

        private void FillExistsByItems(ref HashSet<StationsExamsDto> planningItems, HashSet<int> examsIds)
        {
            var notLinked = new HashSet<StationsExamsDto>();
            // Unlike FillDirtyItems, this takes every unlinked source item, with no forced or
            // hidden check, and then removes those already planned.
            notLinked.UnionWith(Source.StationsExams.Where(c => !c.Linked).Select(c => c.Item));
            notLinked.ExceptWith(planningItems);

            var dirtyItemsFromPlanning = RbdStationsExams.FindDtoAllByStations(notLinked.Select(c => c.Station)).Where(c => examsIds.Contains(c.Exam)).ToList();

            if (Key.IsValnoren && WizardSettings.IsCrossExclusionsEnabled)
            {
                // With cross exclusions on, rows are kept only if their station belongs to a
                // processed government according to the source stations.
                var stationIds = Source.Stations.Where(x => ProcessedGovermnentsIds.Contains(x.Item.Government)).Select(x => x.Item.DtoID).ToArray();
                dirtyItemsFromPlanning.RemoveAll(x => !stationIds.Contains(x.Station));
            }

            planningItems.UnionWith(dirtyItemsFromPlanning);
        }

        private void FillByDeletedReferences(ref HashSet<StationsExamsDto> deletedItems)
        {
            // A station counts when IsAnyDeleted is set; its rows are read from the database and
            // converted to DTOs.
            var ids = Source.Stations.Where(c => c.IsAnyDeleted).Select(c => c.DtoId);
            deletedItems.UnionWith(RbdStationsExams.FindAllByStations(ids).ToDto());
        }

        protected override void Corrections(ImportEntity<StationsExamsDto> entity)
        {
            // When the sender is not NorthReceiver, a database lock on the station is copied to
            // the imported item; this only sets the lock and never clears it.
            if (entity.DbItem != null)
                if (WizardSettings.Sender != ImportSenderType.NorthReceiver)
                    if (entity.DbItem.LockOnStation)
                        entity.Item.LockOnStation = true;
        }
    }
}
