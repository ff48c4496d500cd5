/*
 * Links imported records that place a participant at a verbal exam seat on a station to their
 * place, station-exam-auditorium and participant-exam-on-station records, and, for the
 * FileNonSgoes sender, pulls matching existing database rows into the import source. LinkItem
 * fills the `_places` and `_participantExamOnStation` sets through by-reference lookups. AfterLink
 * then runs PlacesLinker and ParticipantsExamsOnStationLinker over just those source entries.
 * FillExists gathers dirty, planning and deleted sets, and Fill reconciles them into the source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    public class ParticipantsVerbalExamPlacesOnStationLinker : LinkerBase<ImportEntity<ParticipantsVerbalExamPlacesOnStationDto>, ParticipantsVerbalExamPlacesOnStationDto, Guid>
    {
        /// <summary>
        /// Handed by reference to TryFindPlace in LinkItem; whatever it holds after linking decides
        /// which source places AfterLink passes to PlacesLinker.
        /// </summary>
        private HashSet<PlacesDto> _places = new HashSet<PlacesDto>();
        /// <summary>
        /// Filled by TryFindParticipantExamOnStation in LinkItem; AfterLink links only the source
        /// participant-exam-on-station entries whose Item is in this set.
        /// </summary>
        private HashSet<ParticipantsExamsOnStationDto> _participantExamOnStation = new HashSet<ParticipantsExamsOnStationDto>();


        public ParticipantsVerbalExamPlacesOnStationLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        { LinkerFill(source.ParticipantsVerbalExamPlacesOnStation); }

        /// <summary>
        /// Without replace, the base-class lookup dictionaries are nulled before items are linked;
        /// with replace they are left as they are.
        /// </summary>
        protected override void BeforeLink(HashSet<ImportEntity<ParticipantsVerbalExamPlacesOnStationDto>> items, bool replace)
        {
            if (!replace)
            {
                _se_dict = null;
                _pl_dict = null;
                _auditoriums_dict = null;
                _sea_dict = null;
                _peos_dict = null;
            }
        }

        /// <summary>
        /// For the FileNonSgoes sender, an entity already marked not new loses its DbItem and
        /// becomes new only if unchanged: IsChanged false gives IsNew true, IsChanged true keeps
        /// IsNew false.
        /// </summary>
        protected override void Corrections(ImportEntity<ParticipantsVerbalExamPlacesOnStationDto> entity)
        {
            if (WizardSettings.Sender == ImportSenderType.FileNonSgoes && !entity.IsNew)
            {
                entity.IsNew = !entity.IsChanged;
                entity.DbItem = null;
            }
        }

        /// <summary>
        /// With replace, the source list becomes exactly the linked set. The dependent linkers run
        /// with fillExists and replace both false.
        /// </summary>
        protected override void AfterLink(HashSet<ImportEntity<ParticipantsVerbalExamPlacesOnStationDto>> items, bool replace)
        {
            if (replace)
                Source.ParticipantsVerbalExamPlacesOnStation = items.ToList();

            if (_participantExamOnStation.Count > 0)
                new ParticipantsExamsOnStationLinker(Source, ImportGroup.ParticipantsExamsOnStation, false).Link(Source.ParticipantsExamsOnStation.Where(c => _participantExamOnStation.Contains(c.Item)).ToList(), false);
            if (_places.Count > 0)
                new PlacesLinker(Source, ImportGroup.Places, false).Link(Source.Places.Where(c => _places.Contains(c.Item)).ToList(), false);
        }

        protected override void LinkItem(ImportEntity<ParticipantsVerbalExamPlacesOnStationDto> entity)
        {
            // The database item is attached first, before any of the related records are resolved.
            TryToAttachDbItem(ref entity);
            
            // The lookup is skipped when a place is already set. Subscribing to OnExclude makes
            // excluding the place also exclude this entity's leafs.
            if (entity.Item.PlaceDto == null)
            {
                var place = TryFindPlace(ref entity, ref _places,
                                         entity.Item.DirtyPlacesDto(),
                                         entity.Item.Station, entity.Item.AuditoriumCode, entity.Item.Row, entity.Item.Col);
                if (place != null)
                {
                    entity.Item.PlaceDto = place.Item;
                    place.Item.OnExclude += entity.ExcludeLeafs;
                }
            }
            BindAuditorium(entity, entity.Item, (item, aud) => { });
            
            // A found auditorium is assigned to every item with the same station, auditorium code
            // and exam. Later entities with that key then see a non-null StationExamAuditoryDto
            // and skip this lookup. Their ProcessParents also triggers the auditorium's.
            if (entity.Item.StationExamAuditoryDto == null)
            {
                var stationId = entity.Item.Station;
                var code = entity.Item.AuditoriumCode;
                var examId = entity.Item.Exam;
                var tpAud = TryFindStationExamAuditory(ref entity, ref StationExamAuditory, entity.Item.GetDirtyStationExamAuditory(),
                                                       stationId, code, examId, true);
                if (tpAud != null)
                {
                    var seas = Items.Where(
                        c => c.Item.Station == stationId && c.Item.AuditoriumCode == code && c.Item.Exam == examId);
                    foreach (var sea in seas)
                    {
                        sea.Item.StationExamAuditoryDto = tpAud.Item;
                        tpAud.Item.OnExclude += sea.ExcludeLeafs;
                        sea.OnProcessParents += tpAud.ProcessParents;
                    }
                }
            }
            BindStationExam(entity, entity.Item, (item, se) => { });
            
            // The final flag passed to the lookup is true only for the FileNonSgoes sender.
            if (entity.Item.ParticipantExamOnStationDto == null)
            {
                var pe_os = TryFindParticipantExamOnStation(ref entity, ref _participantExamOnStation,
                                                            entity.Item.DirtyParticipantsExamsOnStationDto(),
                                                            entity.Item.Participant, entity.Item.Exam, entity.Item.Station, entity.Item.Region,
                                                            WizardSettings.Sender == ImportSenderType.FileNonSgoes);
                if (pe_os != null)
                {
                    entity.Item.ParticipantExamOnStationDto = pe_os.Item;
                    pe_os.Item.OnExclude += entity.ExcludeLeafs;
                    entity.OnProcessParents += pe_os.ProcessParents;
                }
            }
        }

        /// <summary>
        /// For other senders, nothing is filled. Dirty and planning sets are built only when
        /// planning import is allowed, and planning rows are queried only when there are exam ids.
        /// The deleted set is always computed.
        /// </summary>
        public override void FillExists()
        {
            if (WizardSettings.Sender != ImportSenderType.FileNonSgoes) return;

            var dirty = new HashSet<ParticipantsVerbalExamPlacesOnStationDto>();

            var planning = new HashSet<ParticipantsVerbalExamPlacesOnStationDto>();
            if (WizardSettings.AllowImportPlanning)
            {
                FillDirtyItems(ref dirty);
                var examsIds = GetExamsIds();
                if (examsIds.Count > 0)
                {
                    FillExistsByItems(ref planning, examsIds);
                }
            }

            var deleted = new HashSet<ParticipantsVerbalExamPlacesOnStationDto>();
            FillByDeletedReferences(ref deleted, planning);

            Fill(dirty, planning, deleted);
        }

        /// <summary>
        /// Example: dirty {A,B,C}, deleted {B}, planning {A,B,D} leaves dirty {A,C}, so only A is
        /// inserted as existent. The planning merge gets the full planning and deleted sets, and
        /// exports planning only when both export settings are on.
        /// </summary>
        private void Fill(HashSet<ParticipantsVerbalExamPlacesOnStationDto> dirty, HashSet<ParticipantsVerbalExamPlacesOnStationDto> planning, HashSet<ParticipantsVerbalExamPlacesOnStationDto> deleted)
        {
            var toLink = new HashSet<ParticipantsVerbalExamPlacesOnStationDto>();
            dirty.ExceptWith(deleted);
            toLink.UnionWith(planning.Where(dirty.Contains));

            InsertExistentsInSource(toLink, false);
            MergePlanningItemsInSource(planning, deleted, Source.Sender.ExportSettings.ExportPlanning && Source.Sender.ExportSettings.ExportParticipantsPlanning);
        }

        /// <summary>
        /// Participant-exam keys of unlinked source entries are collected, minus keys already
        /// present in planning. The database is then queried by those keys' participants together
        /// with the given exam ids.
        /// </summary>
        private void FillExistsByItems(ref HashSet<ParticipantsVerbalExamPlacesOnStationDto> planningItems, HashSet<int> examsIds)
        {
            var pItems = new HashSet<ParticipantsExamsDto>();
            pItems.UnionWith(Source.ParticipantsVerbalExamPlacesOnStation.Where(c => !c.Linked).Select(c => c.Item.DirtyParticipantsExamsDto()));
            pItems.ExceptWith(planningItems.Select(c => c.DirtyParticipantsExamsDto()));
            planningItems.UnionWith(RbdParticipantsVerbalExamPlacesOnStation.FindDtoAllByParticipantsAndExams(pItems.Select(c => c.Participant), examsIds));
        }

        private HashSet<int> GetExamsIds()
        {
            return WizardSettings.ImportPlanningExamsIds;
        }

        /// <summary>
        /// Dirty items are source entries that are not broken-hidden, not forced and not linked.
        /// </summary>
        public void FillDirtyItems(ref HashSet<ParticipantsVerbalExamPlacesOnStationDto> dirtyItems)
        {
            dirtyItems.UnionWith(Source.ParticipantsVerbalExamPlacesOnStation.Where(c => c.IsNotBrokenHidden && !c.Forced && !c.Linked).Select(c => c.Item));
        }

        /// <summary>
        /// Existing rows are marked deleted when their participant, station, participant-exam or
        /// station-exam is deleted in the source.
        /// </summary>
        private void FillByDeletedReferences(ref HashSet<ParticipantsVerbalExamPlacesOnStationDto> deletedItems, HashSet<ParticipantsVerbalExamPlacesOnStationDto> planningItems)
        {
            var participantsIds = Source.Participants.Where(c => c.IsAnyDeleted).Select(c => c.DtoId);
            deletedItems.UnionWith(RbdParticipantsVerbalExamPlacesOnStation.FindDtoAllByParticipants(participantsIds));

            var stationsIds = Source.Stations.Where(c => c.IsAnyDeleted).Select(c => c.DtoId);
            deletedItems.UnionWith(RbdParticipantsVerbalExamPlacesOnStation.FindDtoAllByStations(stationsIds));

            // A participant-exam pair is not looked up directly, so rows are fetched per
            // participant and then kept only when their participant-exam key is among the deleted
            // ones.
            var peItems = new HashSet<ParticipantsExamsDto>();
            peItems.UnionWith(Source.ParticipantsExams.Where(c => c.IsAnyDeleted).Select(c => c.Item));
            if (peItems.Count > 0)
            {
                participantsIds = peItems.Select(c => c.Participant).Distinct();
                var models = RbdParticipantsVerbalExamPlacesOnStation.FindDtoAllByParticipants(participantsIds);
                models = models.Where(c => peItems.Contains(c.DirtyParticipantsExamsDto())).ToList();
                deletedItems.UnionWith(models);
            }

            // Rows are fetched per station of each deleted station-exam, then kept only when their
            // station-exam key matches one of them.
            var seItems = new HashSet<StationsExamsDto>();
            seItems.UnionWith(Source.StationsExams.Where(c => c.IsAnyDeleted).Select(c => c.Item));
            if (seItems.Count > 0)
            {
                var hs = new HashSet<ParticipantsVerbalExamPlacesOnStationDto>();
                hs.UnionWith(RbdParticipantsVerbalExamPlacesOnStation.FindDtoAllByStations(seItems.Select(c => c.Station))
                            .Where(c => seItems.Contains(c.DirtyStationExamDto())));
                // Only in this branch are rows that are already linked in the source kept out of
                // the deleted set.
                hs.ExceptWith(Source.ParticipantsVerbalExamPlacesOnStation.Where(c => c.Linked).Select(c => c.Item));
                deletedItems.UnionWith(hs);
            }
        }
    }
}
