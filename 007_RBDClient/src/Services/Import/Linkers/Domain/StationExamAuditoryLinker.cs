/*
 * Links imported station–exam–auditorium records to their auditorium, station and station-exam
 * parents, and before linking loads the matching database records into the import source. The
 * constructor hands the source's record list to LinkerFill. For each item, LinkItem tries to
 * attach a database item and then binds the three parents. AfterLink writes the linked set back
 * when replacing. FillExists gathers unlinked "dirty" records to work out the exams involved, then
 * queries existing and deleted-by-reference records. It inserts those records into the source and
 * merges planning items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.Domain.DtoQueries;
using RBD.Client.Extensions;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    public class StationExamAuditoryLinker : LinkerBase<ImportEntity<StationExamAuditoryDto>, StationExamAuditoryDto, Guid>
    {
        #region Constructors

        public StationExamAuditoryLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            LinkerFill(source.StationExamAuditory);
        }

        #endregion

        #region Methods

        protected override void BeforeLink(HashSet<ImportEntity<StationExamAuditoryDto>> items, bool replace)
        {
            // When not replacing, the station, auditorium and station-exam lookup fields are reset
            // to null before linking.
            if (!replace)
            {
                _stations_dict = null;
                _auditoriums_dict = null;
                _se_dict = null;
            }
        }

        protected override void LinkItem(ImportEntity<StationExamAuditoryDto> entity)
        {
            // The database item is attached first, before the parents are bound. Auditorium and
            // station-exam bindings subscribe the parent's ProcessParents to the item's
            // OnProcessParents event, while station binding adds no handler.
            TryToAttachDbItem(ref entity);
            BindAuditorium(entity, entity.Item, (item, se) => item.OnProcessParents += se.ProcessParents);
            BindStations(entity, entity.Item, (item, station) => { });
            BindStationExam(entity, entity.Item, (item, se) => item.OnProcessParents += se.ProcessParents);
        }

        protected override void AfterLink(HashSet<ImportEntity<StationExamAuditoryDto>> items, bool replace)
        {
            if (replace)
                Source.StationExamAuditory = items.ToList();
        }

        #region FillExists

        public override void FillExists()
        {
            HashSet<StationExamAuditoryDto> dirtyItems = new HashSet<StationExamAuditoryDto>();
            HashSet<StationExamAuditoryDto> dbItems = new HashSet<StationExamAuditoryDto>();

            // Database lookup runs only for non-ContingentCenter senders with planning import
            // allowed. Otherwise dbItems stays empty, but deleted references are still collected
            // and merged below.
            if ((WizardSettings.Sender != ImportSenderType.ContingentCenter) && (WizardSettings.AllowImportPlanning))
            {
                FillDirtyItems(ref dirtyItems);

                // With no exam ids there is nothing to query, so dbItems stays empty.
                var examsIds = GetExamsIds(ref dirtyItems);

                if (examsIds.Count > 0)
                {
                    var stationsIds = new HashSet<Guid>();

                    // Stations come from locally sourced station entries. For a Station sender
                    // with none, they fall back to the stations of local station-exam entries.
                    stationsIds.UnionWith(Source.Stations.Where(c => c.ImportSource.SourceType == SourceType.Local).Select(c => c.DtoId));
                    if (WizardSettings.Sender == ImportSenderType.Station)
                    {
                        if (stationsIds.Count == 0)
                            stationsIds.UnionWith(Source.StationsExams.Where(c => c.ImportSource.SourceType == SourceType.Local).Select(c => c.Item.Station));
                    }

                    dbItems.UnionWith(StationExamAuditoryDtoQuery.FindDtoAllByStationsAndExams(stationsIds, examsIds));

                    FillExistsByItems(ref dbItems, examsIds);
                }
            }

            var deletedItems = new HashSet<StationExamAuditoryDto>();

            FillByDeletedReferences(ref deletedItems, dbItems);
            InsertExistentsInSource(dbItems, true);

            // The merge flag is true only when the sender exported both planning and auditorium
            // planning.
            MergePlanningItemsInSource(dbItems, deletedItems, Source.Sender.ExportSettings.ExportPlanning && Source.Sender.ExportSettings.ExportAuditoriumsPlanning);
        }

        private HashSet<int> GetExamsIds(ref HashSet<StationExamAuditoryDto> dirtyItems)
        {
            // A Station sender takes its exam ids straight from the wizard settings, and dirty
            // items play no part.
            if (WizardSettings.Sender == ImportSenderType.Station)
                return WizardSettings.ImportPlanningExamsIds;

            HashSet<int> examsIds = new HashSet<int>();
            HashSet<int> excludedExamsIds = new HashSet<int>();

            // Example: exported exams {1,2,3} minus excluded planning {3} gives {1,2}. Adding
            // dirty exam 4 gives {1,2,4}. Removing exam 2, which is already held by a linked,
            // non-forced record, gives {1,4}, which is then expanded over all planning dates.
            examsIds.UnionWith(Source.Sender.ExportSettings.ExportedExamsIds);
            examsIds.ExceptWith(WizardSettings.ExcludedPlanningExamsIds);

            examsIds.UnionWith(dirtyItems.Select(c => c.Exam));

            // Exams already covered by visible, linked, non-forced records in any of the four
            // placement sources are dropped, so they are not queried again.
            excludedExamsIds.UnionWith(Source.StationExamAuditory.Where(c => c.IsNotBrokenHidden && !c.Forced && c.Linked).Select(c => c.Item.Exam));
            excludedExamsIds.UnionWith(Source.ParticipantsExamPlacesOnStation.Where(c => c.IsNotBrokenHidden && !c.Forced && c.Linked).Select(c => c.Item.Exam));
            excludedExamsIds.UnionWith(Source.ParticipantsVerbalExamPlacesOnStation.Where(c => c.IsNotBrokenHidden && !c.Forced && c.Linked).Select(c => ((ParticipantsExamPlacesOnStationDto) c.Item).Exam));
            excludedExamsIds.UnionWith(Source.StationWorkerOnExam.Where(c => c.IsNotBrokenHidden && !c.Forced && c.Linked).Select(c => c.Item.Exam));

            examsIds.ExceptWith(excludedExamsIds);
            return GetExamsIdsOnAllDatesFromPlanning(examsIds);
        }

        public void FillDirtyItems(ref HashSet<StationExamAuditoryDto> dirtyItems)
        {
            // Dirty items are visible, non-forced records that have not been linked yet.
            dirtyItems.UnionWith(Source.StationExamAuditory.Where(c => c.IsNotBrokenHidden && !c.Forced && !c.Linked).Select(c => c.Item));
            
            // Participant places and worker records also yield derived station-exam-auditorium
            // records, but only when placements are shown or any such records exist. Workers count
            // only when they carry an auditorium surrogate key.
            if ((WizardSettings.PepsIsVisible) || (Source.ParticipantsExamPlacesOnStation.Count > 0) || (Source.ParticipantsVerbalExamPlacesOnStation.Count > 0) || (Source.StationWorkerOnExam.Count(c => c.Item.AuditoriumSurrogateKey != null) > 0))
            {
                dirtyItems.UnionWith(Source.ParticipantsVerbalExamPlacesOnStation.Where(c => c.IsNotBrokenHidden && !c.Forced && !c.Linked).Select(c => c.Item.GetDirtyStationExamAuditory()));
                // A predicate testing whether the exam's subject is a voice subject is passed to
                // the derivation.
                dirtyItems.UnionWith(Source.ParticipantsExamPlacesOnStation.Where(c => c.IsNotBrokenHidden && !c.Forced && !c.Linked).Select(c => c.Item.GetDirtyStationExamAuditory(exam => DatExams.Find(exam).SubjectCode.IsVoice)));
                dirtyItems.UnionWith(Source.StationWorkerOnExam.Where(c => c.IsNotBrokenHidden && (c.Item.AuditoriumSurrogateKey != null) && !c.Forced && !c.Linked).Select(c => c.Item.GetDirtyStationExamAuditory(exam => DatExams.Find(exam).SubjectCode.IsVoice)));
            }
        }

        private void FillExistsByItems(ref HashSet<StationExamAuditoryDto> planningItems, HashSet<int> examsIds)
        {
            var linkItems = new HashSet<StationExamAuditoryDto>();

            // Unlinked source records that are not already among the database items are looked up
            // by auditorium surrogate key. The results are kept only for the requested exams.
            linkItems.UnionWith(Source.StationExamAuditory.Where(c => !c.Linked).Select(c => c.Item));
            linkItems.ExceptWith(planningItems);
            planningItems.UnionWith(StationExamAuditoryDtoQuery.FindAllBySurrogateKeys(linkItems.Select(c => c.AuditoriumSurrogateKey), examsIds).Where(c => examsIds.Contains(c.Exam)));
        }

        private void FillByDeletedReferences(ref HashSet<StationExamAuditoryDto> deletedItems, HashSet<StationExamAuditoryDto> planningItems)
        {
            // Records are treated as deleted when their station, auditorium or station exam is
            // marked deleted in the source.
            var stationsIds = Source.Stations.Where(c => c.IsAnyDeleted).Select(c => c.DtoId);

            deletedItems.UnionWith(RbdStationExamAuditory.FindAllByStations(stationsIds).ToDto());

            var auditoriumsIds = Source.Auditoriums.Where(c => c.IsAnyDeleted).Select(c => c.DtoId);

            deletedItems.UnionWith(StationExamAuditoryDtoQuery.FindDtoAllByAuditoriums(auditoriumsIds));

            var seItems = new HashSet<StationsExamsDto>();

            seItems.UnionWith(Source.StationsExams.Where(c => c.IsAnyDeleted).Select(c => c.Item));

            if (seItems.Count > 0)
            {
                var auditoriumItems = new HashSet<StationExamAuditoryDto>();

                // The query crosses all station ids with all exam ids. The results are then
                // narrowed to records whose derived station exam is one of the deleted pairs.
                auditoriumItems.UnionWith(StationExamAuditoryDtoQuery.FindDtoAllByStationsAndExams(seItems.Select(c => c.Station), seItems.Select(c => c.Exam).Distinct()).Where(c => seItems.Contains(c.DirtyStationExamDto())));

                // Records already linked in the source are not reported as deleted.
                auditoriumItems.ExceptWith(Source.StationExamAuditory.Where(c => c.Linked).Select(c => c.Item));

                deletedItems.UnionWith(auditoriumItems);
            }
        }
        #endregion
        #endregion
    }
}
