/*
 * Works out which participant-exam-on-station rows of an import must be linked, taken from the
 * database as planning, or removed. The constructor loads the source's rows, and the base linker
 * then calls BeforeLink, LinkItem for each entity and AfterLink. FillExists builds three sets:
 * dirty rows the import carries, planning rows read from the database for the relevant exams and
 * governments, and rows whose participant, station, participant exam or station exam is deleted.
 * Fill merges these sets into the source. FillExists then pulls in any missing participants and
 * their exams and links them with their own linkers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain;
using RBD.Client.Extensions;
using RBD.Client.Helpers;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;
using RBD.Resources;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    public class ParticipantsExamsOnStationLinker : LinkerBase<ImportEntity<ParticipantsExamsOnStationDto>, ParticipantsExamsOnStationDto, Guid>
    {
        public ParticipantsExamsOnStationLinker(ImportDataSource source, ImportGroup group, bool fillExists) :
            base(source, group, fillExists)
        {
            LinkerFill(source.ParticipantsExamsOnStation);
        }

       /// <summary>
       /// Only a replacing link sets _pe_dict and _se_dict to null; an additive link (replace
       /// false) keeps whatever they already hold.
       /// </summary>
       protected override void BeforeLink(HashSet<ImportEntity<ParticipantsExamsOnStationDto>> items, bool replace)
        {
            if (replace)
            {
                _pe_dict = null;
                _se_dict = null;
            }
        }


        protected override void LinkItem(ImportEntity<ParticipantsExamsOnStationDto> entity)
        {
            TryToAttachDbItem(ref entity);

            // In the stations-check mode a matched database row is not updated in place. An
            // unchanged match becomes new and a changed one stays not new, and both lose DbItem.
            // For example, IsChanged false gives IsNew true.
            if (WizardSettings.Sender == ImportSenderType.ExamsImportStationsCheck && !entity.IsNew)
            {
                entity.IsNew = !entity.IsChanged;
                entity.DbItem = null;
            }

            // Each binding hooks the parent's ProcessParents onto this item's OnProcessParents
            // event, so processing the item also runs its participant exam and its station exam.
            BindParticipantsExams(entity, entity.Item, (item, pe) => item.OnProcessParents += pe.ProcessParents);
            BindStationExam(entity, entity.Item, (item, se) => item.OnProcessParents += se.ProcessParents);
        }


        protected override void AfterLink(HashSet<ImportEntity<ParticipantsExamsOnStationDto>> items, bool replace)
        {
            // A replacing link writes the linked set back as the source's list, so entities added
            // or dropped during linking are reflected in Source.
            if (replace)
                Source.ParticipantsExamsOnStation = items.ToList();
        }


        /// <summary>
        /// Planning is read only when the sender is not a plain exams import and planning import is
        /// allowed. The deleted-reference pass, Fill and the extra participant extraction run in
        /// every case, with empty sets when planning was skipped.
        /// </summary>
        public override void FillExists()
        {

            var dirty = new HashSet<ParticipantsExamsOnStationDto>();

            var planningItems = new HashSet<ParticipantsExamsOnStationDto>();
                
            if (WizardSettings.Sender != ImportSenderType.ExamsImport && WizardSettings.AllowImportPlanning)
            {
                FillDirtyItems(ref dirty);
                

                // If the exam set is empty, the government loop and FillExistsByItems are skipped,
                // and planningItems stays empty.
                var examsOnDatesIds = GetExamsIds();
                if (examsOnDatesIds.Count > 0)
                {
                    if (WizardSettings.Sender != ImportSenderType.ExamsImportStationsCheck)
                        foreach (var governmentId in ProcessedGovermnentsIds)
                        {
                            // Without the Valnoren key, all records of the government are taken
                            // without any cross-municipal handling.
                            if (!Key.IsValnoren)
                            planningItems.UnionWith(RbdParticipantsExamsOnStation.FindAllByMOYO(governmentId).ToDto()
                                .Where(c => examsOnDatesIds.Contains(c.Exam)));
                            else
                            {
                                IEnumerable<ParticipantsExamsOnStationDto> d, e;

                                // Stations and schools count as belonging to the government if
                                // either the database or the import assigns them to it, so newly
                                // imported ones are included.
                                var myStationsIds = new HashSet<Guid>();
                                myStationsIds.UnionWith(RbdStations.GetAllIdsByGovernment(governmentId));
                                myStationsIds.UnionWith(Source.Stations.Where(c => c.Item.Government == governmentId).Select(c => c.DtoId));
                                
                                var mySchoolsIds = new HashSet<Guid>();
                                mySchoolsIds.UnionWith(RbdSchools.GetAllIdsByGovernment(governmentId));
                                mySchoolsIds.UnionWith(Source.Schools.Where(c => c.Item.Government == governmentId).Select(c => c.DtoId));
                                
                                //поучаствуют
                                d = RbdParticipantsExamsOnStation.FindDtoMyToMy(governmentId).Where(c => examsOnDatesIds.Contains(c.Exam));

                                if (WizardSettings.Sender != ImportSenderType.ExamsImportStationsCheck)
                                {
                                    planningItems.UnionWith(d);
                                }

                                // Database rows from FindDtoNotMyToMy for the planned exams; each
                                // is reduced to its participant-exam key below.
                                e = RbdParticipantsExamsOnStation.FindDtoNotMyToMy(governmentId)
                                                                 .Where(c => examsOnDatesIds.Contains(c.Exam));

                                


                                var crossedParticipantsExams = new HashSet<ParticipantsExamsDto>();
                                crossedParticipantsExams.UnionWith(
                                    e.Select(c => c.DirtyParticipantsExamsDto()));

                                if (e.Any())
                                {
                                    // Source rows that share a participant-exam key with these
                                    // database rows are cross-excluded when that setting is on. A
                                    // source row equal to a database row is added to planning.
                                    // SingleOrDefault throws if two rows in that sequence equal
                                    // the same item.
                                    foreach (var item in
                                        Source.ParticipantsExamsOnStation
                                              .Where(c => crossedParticipantsExams.Contains(c.Item.DirtyParticipantsExamsDto())))
                                    {
                                        if (WizardSettings.IsCrossExclusionsEnabled)
                                            item.MarkCrossExcluded(CrossmunitipalType.WithinGovernment);
                                        
                                        var planned = e.SingleOrDefault(c => c.Equals(item.Item));
                                        if (planned != null)
                                            planningItems.Add(planned);
                                    }
                                }

                                if (WizardSettings.IsCrossExclusionsEnabled)
                                {
                                    // Database rows with no matching source row are turned into
                                    // import entities that point at themselves as their database
                                    // item and are flagged deleted and changed. They are recorded
                                    // in planning and in Items, so the import marks them for
                                    // removal.
                                    foreach (var fio in
                                        e.Where(c => !planningItems.Contains(c)))
                                    {
                                        var dto = fio;
                                        var item = dto.ToImportEntity<ParticipantsExamsOnStationDto, ImportEntity<ParticipantsExamsOnStationDto>>();
                                        
                                        
                                        item.IdInDb = item.DtoId;
                                        item.DbItem = item.Item;
                                        
                                        item.IsDeleted = item.IsChanged = true;

                                        item.MarkCrossExcluded(CrossmunitipalType.WithinGovernment);

                                        planningItems.Add(dto);
                                        
                                        Items.Add(item);
                                    }
                                }

                                
                                //уйдут на чужие
                                var f = RbdParticipantsExamsOnStation.FindDtoMyToNotMy(governmentId)
                                                                 .Where(c => examsOnDatesIds.Contains(c.Exam));

                                // Same pass as above for rows from FindDtoMyToNotMy, with the keys
                                // collected in crossedpe, which the steps below extend.
                                var crossedpe = new HashSet<ParticipantsExamsDto>();
                                crossedpe.UnionWith(f.Select(c => c.DirtyParticipantsExamsDto()));
                                

                                if (f.Any())
                                {
                                    foreach (var item in Source.ParticipantsExamsOnStation.Where(c => crossedpe.Contains(c.Item.DirtyParticipantsExamsDto())))
                                    {
                                        if (WizardSettings.IsCrossExclusionsEnabled)
                                            item.MarkCrossExcluded(CrossmunitipalType.WithinGovernment);
                                        
                                        var planned = f.SingleOrDefault(c => c.Equals(item.Item));
                                        if (planned != null)
                                            planningItems.Add(planned);
                                    }
                                }

                                if (WizardSettings.IsCrossExclusionsEnabled)
                                {
                                    foreach (var mc in f.Where(c => !planningItems.Contains(c)))
                                    {
                                        var dto = mc;
                                        var item = dto.ToImportEntity<ParticipantsExamsOnStationDto, ImportEntity<ParticipantsExamsOnStationDto>>();
                                        
                                        
                                        item.IdInDb = item.DtoId;
                                        item.DbItem = item.Item;
                                        
                                        item.IsDeleted = item.IsChanged = true;

                                        item.MarkCrossExcluded(CrossmunitipalType.WithinGovernment);

                                        planningItems.Add(dto);
                                        
                                        Items.Add(item);
                                    }
                                    
                                    
                                    
                                    // Participants count as this government's when their school
                                    // registration is one of its schools.
                                    var myParticipantsIds = new HashSet<Guid>();
                                    myParticipantsIds.UnionWith(Source.Participants.Where(c=> mySchoolsIds.Contains(c.Item.SchoolRegistration)).Select(c => c.DtoId));

                                    
                                    // Source rows that place such a participant on a station
                                    // outside the government are cross-excluded. Their
                                    // participant-exam keys are added to crossedpe. Rows already
                                    // marked WithinGovernment are skipped.
                                    foreach (var p in Source.ParticipantsExamsOnStation.Where(c => c.CrossmunitipalType != CrossmunitipalType.WithinGovernment && myParticipantsIds.Contains(c.Item.Participant) && !myStationsIds.Contains(c.Item.Station)))
                                    {
                                        crossedpe.Add(p.Item.DirtyParticipantsExamsDto());
                                        p.MarkCrossExcluded(CrossmunitipalType.WithinGovernment);
                                    }
                                    

                                    // Every source row whose participant-exam key is now in
                                    // crossedpe gives a station-exam key. Station exams with those
                                    // keys are cross-excluded too, so the station side follows the
                                    // participant side.
                                    var crossedse = new HashSet<StationsExamsDto>();
                                    crossedse.UnionWith(Source.ParticipantsExamsOnStation.Where(c=> crossedpe.Contains(c.Item.DirtyParticipantsExamsDto())).Select(c => (StationsExamsDto)c.Item.DirtyStationExamDto()));
                                    foreach (var p in Source.StationsExams.Where(c => c.CrossmunitipalType != CrossmunitipalType.WithinGovernment && crossedse.Contains(c.Item)))
                                    {
                                        p.MarkCrossExcluded(CrossmunitipalType.WithinGovernment);
                                    }
                                }
                            }
                            
                        }



                    // This runs for the stations-check sender as well, after the government loop,
                    // which that sender skips.
                    FillExistsByItems(ref planningItems, examsOnDatesIds);
                }
                
            }

            // Deleted references are gathered even when planning was skipped, because Fill
            // subtracts them from the dirty set.
            var deleted = new HashSet<ParticipantsExamsOnStationDto>();
            FillByDeletedReferences(ref deleted, planningItems);

            Fill(dirty, planningItems, deleted);

            // Participants referenced by any linked row but absent from the imported participant
            // exams. For example, rows for A, B and C with exams only for A leave {B, C}, and the
            // message reports 2.
            var adds = new HashSet<Guid>();

            adds.UnionWith(Items.Select(c => c.Item.Participant));

            adds.ExceptWith(Source.ParticipantsExams.Select(c => c.Item.Participant));

            if (!adds.Any()) return;

            MessageManager.SendInfoMessage(
                string.Format(
                    "Дополнительно извлечено {0} участников из БД", adds.Count));
            // Extra participants are loaded only if the database holds participant exams for them.
            // Participants already in the source are removed first, so only missing ones are read.
            var pe = RbdParticipantsExams.FindDtoAllByParticipants(adds);
            
            if (pe.Count > 0)
            {
                MessageManager.SendInfoMessage(
                string.Format(
                    "Дополнительно извлечено {0} экзаменов участников из БД", pe.Count));
                adds.ExceptWith(Source.Participants.Select(c=> c.DtoId));
                var p = RbdParticipants.FindAllByIds(adds);
                foreach (var item in p)
                {
                    var i = item.ToImportEntity<ParticipantsDto, ImportParticipantEntity>();
                    // An entity is added only if Source does not already contain an equal one. The
                    // added entity carries an info note about its origin.
                    if (!Source.Participants.Contains(i))
                    {
                        i.AddInfo("Доп извлечение участников по планированию");
                        Source.Participants.Add(i);
                    }
                }

                foreach (var item in pe)
                {
                    var i = item.ToImportEntity<ParticipantsExamsDto, ImportEntity<ParticipantsExamsDto>>();
                    if (!Source.ParticipantsExams.Contains(i))
                    {
                        i.AddInfo("Доп извлечение экзаменов участников по планированию");
                        Source.ParticipantsExams.Add(i);
                    }
                }
                
                // Only the participants and participant exams fetched here are linked,
                // participants first, both with fillExists false.
                var pl = new ParticipantsLinker(Source, ImportGroup.TransferGroup,false);
                pl.Link(Source.Participants.Where(c => p.Contains(c.Item)).ToList(), false);

                var ltt = new ParticipantsExamsLinker(Source, ImportGroup.Exam, false);
                ltt.Link(Source.ParticipantsExams.Where(c => pe.Contains(c.Item)).ToList(),
                    false);
            }
        }


        /// <summary>
        /// Dirty rows that are also deleted are dropped. The rest are inserted as existing only if
        /// planning also holds them. For example, planning {A, B}, dirty {B, C} and deleted {C}
        /// leave dirty {B} and merge {B}. MergePlanningItemsInSource then receives the whole
        /// planning and deleted sets, plus a flag that is true only if both planning export
        /// settings are on.
        /// </summary>
        private void Fill(HashSet<ParticipantsExamsOnStationDto> dirty, HashSet<ParticipantsExamsOnStationDto> planning, HashSet<ParticipantsExamsOnStationDto> deleted)
        {
            var merge = new HashSet<ParticipantsExamsOnStationDto>();

            dirty.ExceptWith(deleted);

            merge.UnionWith(planning.Where(dirty.Contains));

            InsertExistentsInSource(merge, false);

            MergePlanningItemsInSource(planning, deleted,
                                       Source.Sender.ExportSettings.ExportPlanning &&
                                       Source.Sender.ExportSettings.ExportParticipantsPlanning);
        }

        /// <summary>
        /// The stations-check sender uses the configured planning exams as they are and skips the
        /// expansion below.
        /// </summary>
        private HashSet<int> GetExamsIds()
        {
            if (WizardSettings.Sender == ImportSenderType.ExamsImportStationsCheck)
                return WizardSettings.ImportPlanningExamsIds;
            
            var exams = new HashSet<int>();


            exams.UnionWith(Source.Sender.ExportSettings.ExportedExamsIds);
            // Exclusions are applied before the source items are added, so an excluded exam comes
            // back if a visible, non-forced, unlinked source item uses it. For example, exported
            // {1, 2}, excluded {2} and a source row on exam 2 give {1, 2}.
            exams.ExceptWith(WizardSettings.ExcludedPlanningExamsIds);

            // Auditories are read when places or verbal places are visible or present. Each place
            // list is read only when it is visible or non-empty.
            if (WizardSettings.PepsIsVisible || Source.ParticipantsExamPlacesOnStation.Count > 0 || Source.ParticipantsVerbalExamPlacesOnStation.Count > 0)
                exams.UnionWith(Source.StationExamAuditory.Where(c => c.IsNotBrokenHidden && !c.Forced && !c.Linked).Select(c => c.Item.Exam));

            if (WizardSettings.PepsIsVisible ||
                Source.ParticipantsExamPlacesOnStation.Count > 0)
                exams.UnionWith(Source.ParticipantsExamPlacesOnStation.Where(c => c.IsNotBrokenHidden && !c.Forced && !c.Linked).Select(c => c.Item.Exam));
            
            if (WizardSettings.PepsIsVisible ||
                Source.ParticipantsVerbalExamPlacesOnStation.Count > 0)
                exams.UnionWith(Source.ParticipantsVerbalExamPlacesOnStation.Where(c => c.IsNotBrokenHidden && !c.Forced && !c.Linked).Select(c => ((ParticipantsExamPlacesOnStationDto)c.Item).Exam));
            
            exams.UnionWith(Source.ParticipantsExamsOnStation.Where(c => c.IsNotBrokenHidden && !c.Forced && !c.Linked).Select(c => c.Item.Exam));

            // The collected exam IDs are passed through GetExamsIdsOnAllDatesFromPlanning, and its
            // result is what FillExists filters planning rows by.
            return GetExamsIdsOnAllDatesFromPlanning(exams);
        }


        /// <summary>
        /// Dirty rows come from visible, non-forced, unlinked source items: placements, which are
        /// converted to their participant-exam-on-station form, verbal placements, and the rows
        /// themselves. The set is extended, not cleared.
        /// </summary>
        public void FillDirtyItems(ref HashSet<ParticipantsExamsOnStationDto> dirtyItems)
        {



            if (WizardSettings.PepsIsVisible ||
                Source.ParticipantsExamPlacesOnStation.Count > 0)
                dirtyItems.UnionWith(
                    Source.ParticipantsExamPlacesOnStation.Where(c => c.IsNotBrokenHidden && !c.Forced && !c.Linked).Select(
                        c => c.Item.DirtyParticipantsExamsOnStationDto()));

            if (WizardSettings.PepsIsVisible ||
                Source.ParticipantsVerbalExamPlacesOnStation.Count > 0)
                dirtyItems.UnionWith(
                    Source.ParticipantsVerbalExamPlacesOnStation.Where(c => c.IsNotBrokenHidden && !c.Forced && !c.Linked).Select(
                        c => c.Item.DirtyParticipantsExamsOnStationDto()));
            
            dirtyItems.UnionWith(
                    Source.ParticipantsExamsOnStation.Where(c => c.IsNotBrokenHidden && !c.Forced && !c.Linked).Select(
                        c => c.Item));
        }


        /// <summary>
        /// Participant-exam keys of unlinked source rows not yet covered by planning are used to
        /// read every database row of those participants for the given exams. Filtering is by exam
        /// only, so a participant's rows for other planned exams join planning too.
        /// </summary>
        private void FillExistsByItems(ref HashSet<ParticipantsExamsOnStationDto> planningItems,
            HashSet<int> examsIds)
        {
            var pe = new HashSet<ParticipantsExamsDto>();


            pe.UnionWith(Source.ParticipantsExamsOnStation
                               .Where(c => !c.Linked)
                               .Select(c => c.Item.DirtyParticipantsExamsDto()));



            pe.ExceptWith(planningItems.Select(c => c.DirtyParticipantsExamsDto()));

            planningItems.UnionWith(RbdParticipantsExamsOnStation
                .FindDtoAllByParticipants(pe.Select(c => c.Participant))
                .Where(c => examsIds.Contains(c.Exam)));
        }

        private void FillByDeletedReferences(ref HashSet<ParticipantsExamsOnStationDto> deletedItems, HashSet<ParticipantsExamsOnStationDto> planningItems)
        {
            // Rows of participants or stations the import deletes are marked deleted in full,
            // whatever their exam.
            var participantsIds = Source.Participants.Where(c => c.IsAnyDeleted).Select(c => c.DtoId);
            deletedItems.UnionWith(RbdParticipantsExamsOnStation.FindDtoAllByParticipants(participantsIds));

            var stationsIds  = Source.Stations.Where(c => c.IsAnyDeleted).Select(c => c.DtoId);
            deletedItems.UnionWith(RbdParticipantsExamsOnStation.FindDtoAllByStations(stationsIds));

            // For deleted participant exams, rows are fetched by participant and kept only where
            // the participant-exam key matches, so the participant's other exams stay.
            var peItems = new HashSet<ParticipantsExamsDto>();
            peItems.UnionWith(Source.ParticipantsExams.Where(c => c.IsAnyDeleted).Select(c => c.Item));
            
            if (peItems.Count > 0)
            {
                var ids = peItems.Select(c => c.Participant).Distinct();
                var items = RbdParticipantsExamsOnStation.FindDtoAllByParticipants(ids);
                items = items.Where(c => peItems.Contains(c.DirtyParticipantsExamsDto())).ToList();
                deletedItems.UnionWith(items);
            }

            var seItems = new HashSet<StationsExamsDto>();
            seItems.UnionWith(
                Source.StationsExams.Where(c => c.IsAnyDeleted).Select(c => c.Item));

            // For deleted station exams, rows are matched on station-exam key. Rows that equal a
            // linked source item are not marked deleted.
            if (seItems.Count > 0)
            {
                var items = new HashSet<ParticipantsExamsOnStationDto>();

                items.UnionWith(RbdParticipantsExamsOnStation.FindDtoAllByStations(seItems.Select(c => c.Station))
                    .Where(c => seItems.Contains(c.DirtyStationExamDto())));
                items.ExceptWith(
                    Source.ParticipantsExamsOnStation.Where(c => c.Linked).Select(c => c.Item));

                deletedItems.UnionWith(items);
            }
        }


    }
}
