/*
 * Links imported records of participant exam places on stations to database objects, and for
 * planning-result imports adds matching existing server rows to the source. LinkItem attaches each
 * entity to its DB item and then resolves its parent records in turn: place, auditorium,
 * station-exam-auditorium, station exam and participant-exam-on-station. Parents are joined to
 * children through OnExclude and OnProcessParents subscriptions. Places and participant-exam
 * records picked up during linking are gathered in two sets and linked by their own linkers in
 * AfterLink. FillExists builds dirty, planning and deleted sets and hands them to Fill.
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
    /// <summary>
    /// Важный комментарий: последовательность ключей при компоновк ссылок на объекты в базе очень важна!
    /// Необходимо указать значения ключей в один и тот же последовательности как в конструкторе по умолчанию
    /// Так и при конструировании ключа для связываемого объекта.
    /// </summary>
    public class ParticipantsExamPlacesOnStationLinker : LinkerBase<ImportEntity<ParticipantsExamPlacesOnStationDto>, ParticipantsExamPlacesOnStationDto, Guid>
    {
        /// <summary>
        /// Places returned by TryFindPlace during LinkItem; AfterLink links the source places
        /// contained in this set through PlacesLinker.
        /// </summary>
        private HashSet<PlacesDto> _places = new HashSet<PlacesDto>();
        /// <summary>
        /// Participant-exam-on-station records returned during LinkItem; AfterLink links the
        /// matching source records through ParticipantsExamsOnStationLinker.
        /// </summary>
        private HashSet<ParticipantsExamsOnStationDto> _participantExamOnStation = new HashSet<ParticipantsExamsOnStationDto>();

        #region Конструкторы

        public ParticipantsExamPlacesOnStationLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            LinkerFill(source.ParticipantsExamPlacesOnStation);
        }

        #endregion

        #region Методы привязки карточек к существующим в БД объектам

        protected override void BeforeLink(HashSet<ImportEntity<ParticipantsExamPlacesOnStationDto>> items, bool replace)
        {
            // On a replace run the lookup dictionaries are kept; otherwise all five are set to
            // null before linking.
            if (replace) return;
            _se_dict = null;
            _pl_dict = null;
            _auditoriums_dict = null;
            _sea_dict = null;
            _peos_dict = null;
        }

        /// <summary>
        /// Метод для реализации исправления карточки перед привязкой к БД
        /// </summary>
        /// <param name="entity">Карточка</param>
        protected override void Corrections(ImportEntity<ParticipantsExamPlacesOnStationDto> entity)
        {
            // For planning results, an entity that is not new loses its DB link and is marked new
            // only if it is unchanged, so a changed entity stays not new.
            if (WizardSettings.Sender == ImportSenderType.PlanningResult && !entity.IsNew)
            {
                entity.IsNew = !entity.IsChanged;
                entity.DbItem = null;
            }
        }

        /// <summary>
        /// Метод привязки карточки к БД
        /// </summary>
        /// <param name="entity"></param>
        protected override void LinkItem(ImportEntity<ParticipantsExamPlacesOnStationDto> entity)
        {
            // The entity's own DB item is attached before any parent lookups.
            TryToAttachDbItem(ref entity);

            if (!entity.Item.PlaceDtoPresented)
            {
                // Keys are passed in the same order as the default key (station, auditorium, row,
                // col), as the class note requires.
                ImportEntity<PlacesDto> imp = TryFindPlace(ref entity, ref _places, entity.Item.DirtyPlacesDto(), entity.Item.Station, entity.Item.AuditoriumCode, entity.Item.Row, entity.Item.Col);
                if (imp != null)
                {
                    entity.Item.PlaceDto = imp.Item;
                    // When the place is excluded, this entity's leafs are excluded too.
                    imp.Item.OnExclude += entity.ExcludeLeafs;
                }
            }

            // Resolves the auditorium; the callback does nothing.
            BindAuditorium(entity, entity.Item, (item, aud) => { });

            // Lookup runs only if the DTO is absent and the station, auditorium and exam keys are
            // all present.
            if (!entity.Item.StationExamAuditoryDtoPresented && RbdStationExamAuditory.KeysPresented(entity.Item.Station, entity.Item.AuditoriumCode, entity.Item.Exam))
            {
                Guid ssi = entity.Item.Station;
                string aud = entity.Item.AuditoriumCode;
                int _e = entity.Item.Exam;
                // The dirty DTO is built with a predicate that checks whether the exam's subject
                // code is a voice subject.
                var dairty = entity.Item.GetDirtyStationExamAuditory(exam => DatExams.Find(exam).SubjectCode.IsVoice);
                ImportEntity<StationExamAuditoryDto> sea = TryFindStationExamAuditory(
                    ref entity, ref StationExamAuditory, dairty, ssi, aud, _e);
                if (sea != null)
                {
                    // The found auditorium is assigned to every item with the same station, exam
                    // and auditorium code, not only the current one. Each such item has its leafs
                    // excluded with it and triggers its parents' processing.
                    foreach (var pea in Items.Where(c => c.Item.Station == entity.Item.Station && c.Item.Exam == entity.Item.Exam && c.Item.AuditoriumCode == entity.Item.AuditoriumCode))
                    {
                        pea.Item.StationExamAuditoryDto = sea.Item;
                        sea.Item.OnExclude += pea.ExcludeLeafs;
                        pea.OnProcessParents += sea.ProcessParents;
                    }
                }
            }
            BindStationExam(entity, entity.Item, (item, se) => { });

            if (!entity.Item.ParticipantExamOnStationDtoPresented && RbdParticipantsExamsOnStation.KeysPresented(entity.Item.Participant, entity.Item.Exam))
            {
                // The final flag is true only for planning-result imports.
                var imp = TryFindParticipantExamOnStation(ref entity, ref _participantExamOnStation, entity.Item.DirtyParticipantsExamsOnStationDto(), entity.Item.Participant, entity.Item.Exam, entity.Item.Station, entity.Item.Region, WizardSettings.Sender == ImportSenderType.PlanningResult);
                if (imp != null)
                {
                    entity.Item.ParticipantExamOnStationDto = imp.Item;
                    imp.Item.OnExclude += entity.ExcludeLeafs;
                    entity.OnProcessParents += imp.ProcessParents;
                }
            }
        }

        protected override void AfterLink(HashSet<ImportEntity<ParticipantsExamPlacesOnStationDto>> items, bool replace)
        {
            // A replace run writes the linked items back as the source list.
            if (replace) Source.ParticipantsExamPlacesOnStation = items.ToList();
            // Second pass: only source records whose items were collected above are linked, with
            // replace off.
            if (_participantExamOnStation.Count > 0)
                new ParticipantsExamsOnStationLinker(Source, ImportGroup.Participants, false).Link(Source.ParticipantsExamsOnStation.Where(c => _participantExamOnStation.Contains(c.Item)).ToList(), false);
            if (_places.Count > 0)
                new PlacesLinker(Source, ImportGroup.Solid, false).Link(Source.Places.Where(c => _places.Contains(c.Item)).ToList(), false);
        }
        #endregion

        #region Методы заполнения "материнских" карточек существующими на сервере объектами

        public override void FillExists()
        {
            // Existing-item filling applies only to planning-result imports.
            if (WizardSettings.Sender != ImportSenderType.PlanningResult)
                return;
            HashSet<ParticipantsExamPlacesOnStationDto> dirtyItems = new HashSet<ParticipantsExamPlacesOnStationDto>();
            HashSet<ParticipantsExamPlacesOnStationDto> planningItems = new HashSet<ParticipantsExamPlacesOnStationDto>();
            // Without AllowImportPlanning the dirty and planning sets stay empty, so only rows
            // found through deleted references reach Fill.
            if (WizardSettings.AllowImportPlanning)
            {
                FillDirtyItems(ref dirtyItems);
                HashSet<int> examsIds = GetExamsIds();
                // No exam ids means no server lookup for planning items.
                if (examsIds.Count > 0)
                    FillExistsByItems(ref planningItems, examsIds);
            }
            HashSet<ParticipantsExamPlacesOnStationDto> deletedItems = new HashSet<ParticipantsExamPlacesOnStationDto>();

            FillByDeletedReferences(ref deletedItems, planningItems);

            Fill(dirtyItems, planningItems, deletedItems);
        }

        private void Fill(HashSet<ParticipantsExamPlacesOnStationDto> dirty, HashSet<ParticipantsExamPlacesOnStationDto> planning, HashSet<ParticipantsExamPlacesOnStationDto> deleted)
        {
            HashSet<ParticipantsExamPlacesOnStationDto> insertItems = new HashSet<ParticipantsExamPlacesOnStationDto>();
            // Deleted rows are dropped from dirty before matching, so a deleted row is never
            // inserted as an existing one.
            dirty.ExceptWith(deleted);
            // Insert set is the planning rows also in dirty. Example: dirty {A,B}, deleted {B},
            // planning {A,C}: dirty becomes {A}, insert becomes {A}.
            insertItems.UnionWith(planning.Where(dirty.Contains));

            InsertExistentsInSource(insertItems);

            // Merging is told whether the sender exported both planning and participants planning.
            MergePlanningItemsInSource(planning, deleted, Source.Sender.ExportSettings.ExportPlanning && Source.Sender.ExportSettings.ExportParticipantsPlanning);
        }

        private HashSet<int> GetExamsIds()
        {
            return WizardSettings.ImportPlanningExamsIds;
        }

        public void FillDirtyItems(ref HashSet<ParticipantsExamPlacesOnStationDto> dirtyItems)
        {
            // Dirty items are source items that are not broken-hidden, not forced and not linked.
            dirtyItems.UnionWith(Source.ParticipantsExamPlacesOnStation.Where(c => c.IsNotBrokenHidden && !c.Forced && !c.Linked).Select(c => c.Item));
        }

        private void FillExistsByItems(ref HashSet<ParticipantsExamPlacesOnStationDto> planningItems, HashSet<int> examsIds)
        {
            HashSet<ParticipantsExamsDto> peItems = new HashSet<ParticipantsExamsDto>();
            // Participant-exam keys come from unlinked source items only.
            peItems.UnionWith(Source.ParticipantsExamPlacesOnStation.Where(c => !c.Linked).Select(c => c.Item.DirtyParticipantsExamsDto()));
            // Keys already covered by planning items are removed; from FillExists the set is still
            // empty, so nothing is removed there.
            peItems.ExceptWith(planningItems.Select(c => c.DirtyParticipantsExamsDto()));
            // Server rows are fetched for the remaining participants limited to the chosen exams.
            planningItems.UnionWith(RbdParticipantsExamPlacesOnStation.FindDtoAllByParticipantsAndExams(peItems.Select(c => c.Participant), examsIds));
        }

        private void FillByDeletedReferences(ref HashSet<ParticipantsExamPlacesOnStationDto> deletedItems, HashSet<ParticipantsExamPlacesOnStationDto> planningItems)
        {
            // Every server row of a deleted participant or deleted station is counted as deleted.
            IEnumerable<Guid> pe1 = Source.Participants.Where(c => c.IsAnyDeleted).Select(c => c.DtoId);
            deletedItems.UnionWith(RbdParticipantsExamPlacesOnStation.FindDtoAllByParticipants(pe1));
            IEnumerable<Guid> pe2 = Source.Stations.Where(c => c.IsAnyDeleted).Select(c => c.DtoId);
            deletedItems.UnionWith(RbdParticipantsExamPlacesOnStation.FindDtoAllByStations(pe2));
            HashSet<ParticipantsExamsDto> peItems = new HashSet<ParticipantsExamsDto>();
            peItems.UnionWith(Source.ParticipantsExams.Where(c => c.IsAnyDeleted).Select(c => c.Item));
            if (peItems.Count > 0)
            {
                // Rows are fetched by participant, then narrowed to the exact deleted
                // participant-exam pairs, so that participant's other exams are kept.
                pe1 = peItems.Select(c => c.Participant).Distinct();
                List<ParticipantsExamPlacesOnStationDto> dtoPe = RbdParticipantsExamPlacesOnStation.FindDtoAllByParticipants(pe1);
                dtoPe = dtoPe.Where(c => peItems.Contains(c.DirtyParticipantsExamsDto())).ToList();
                deletedItems.UnionWith(dtoPe);
            }
            HashSet<StationsExamsDto> seItems = new HashSet<StationsExamsDto>();
            seItems.UnionWith(Source.StationsExams.Where(c => c.IsAnyDeleted).Select(c => c.Item));
            if (seItems.Count > 0)
            {
                HashSet<ParticipantsExamPlacesOnStationDto> dtoSe = new HashSet<ParticipantsExamPlacesOnStationDto>();
                // Rows are fetched by station and kept only where their station exam is one of the
                // deleted ones.
                dtoSe.UnionWith(RbdParticipantsExamPlacesOnStation.FindDtoAllByStations(seItems.Select(c => c.Station)).Where(c => seItems.Contains(c.DirtyStationExamDto())));
                // Rows already linked in the source are not treated as deleted.
                dtoSe.ExceptWith(Source.ParticipantsExamPlacesOnStation.Where(c => c.Linked).Select(c => c.Item));
                deletedItems.UnionWith(dtoSe);
            }
        }
        #endregion
    }
}
