/*
 * Generic base for import linkers, working on one entity type taken from an import data source.
 * The constructor starts with an empty Items set, and LinkerFill adds the usable entities to it.
 * When lookup is enabled, LinkerFill also gathers deleted, duplicate and stored records. Link then
 * visits each entity not yet linked: it binds it, attaches its stored counterpart, applies
 * corrections and marks it changed when it differs. After that loop, LinkDependensedEntities runs
 * a dedicated linker over the source entities whose ids or DTOs were collected in the id sets.
 * Helper methods find participant-exam-on-station and address records and add them to the source
 * when needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Extensions;
using TORNETOR.Client.Dto.Interfaces;
using NHibernate.Criterion;
using RBD.Client.Domain;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Client.Services.Import.Linkers.Domain;
using RBD.Client.Services.Import.Messaging;
using RBD.Common.Enums;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;

namespace RBD.Client.Services.Import.Linkers.Base
{
    public abstract partial class LinkerBase<TEntity, TEntityDto, TKeyType> : ILinker
        where TEntity : ImportEntity<TEntityDto>, new()
        where TEntityDto : DtoBase
    {
        #region Constants and Fields

        /// <summary>
        /// Stored records matched to incoming DTOs. The dictionary is cleared at the start of each
        /// lookup pass in LinkerFill, so results from an earlier fill do not carry over.
        /// </summary>
        protected Dictionary<TEntityDto, TEntityDto> ExistsItems = new Dictionary<TEntityDto, TEntityDto>();

        // Backing fields of Source, Group and Items, and whether this linker looks up the stored objects (FillExists).
        private ImportDataSource _source;

        private ImportGroup _group;

        private HashSet<TEntity> _items;

        private readonly bool _fillExists;

        /// <summary>
        /// This set and the id and DTO sets that follow are read only by LinkDependensedEntities.
        /// For each non-empty set, it links the matching entities of the same kind from Source.
        /// </summary>
        private HashSet<Guid> _workersIds = new HashSet<Guid>();

        private HashSet<Guid> _governmentsIds = new HashSet<Guid>();

        private HashSet<Guid> _stationsIds = new HashSet<Guid>();

        private HashSet<StationsExamsDto> _stationExams = new HashSet<StationsExamsDto>();

        /// <summary>
        /// Unlike the Guid sets, this set and StationExamAuditory hold whole DTOs. Source entities
        /// are matched against them by their Item, not by their id.
        /// </summary>
        protected HashSet<AuditoriumsDto> Auditoriums = new HashSet<AuditoriumsDto>();

        protected HashSet<StationExamAuditoryDto> StationExamAuditory = new HashSet<StationExamAuditoryDto>();

        private HashSet<Guid> _participantsIds = new HashSet<Guid>();

        private HashSet<ParticipantsExamsDto> _participantExams = new HashSet<ParticipantsExamsDto>();

        private HashSet<Guid> _expertsIds = new HashSet<Guid>();

        private HashSet<Guid> _schoolsIds = new HashSet<Guid>();

        private HashSet<Guid> _auditoriumBunchIds = new HashSet<Guid>();

        private HashSet<Guid> _addressIds = new HashSet<Guid>();
        
        private HashSet<Guid> _currentRegionIds = new HashSet<Guid>();

        #endregion

        #region Properties

        protected ImportDataSource Source
        {
            get => _source;
            private set => _source = value;
        }

        public string Name
        {
            // Built from the description of the DTO type. It is used as the caption in the
            // constructor's system message and in the progress message sent by Link().
            get { return typeof (TEntityDto).GetDescription(); }
        }

        public ImportGroup Group
        {
            get => _group;
            protected set => _group = value;
        }

        public int ItemsCount
        {
            get { return Items.Count; }
        }

        public HashSet<TEntity> Items
        {
            get => _items;
            set => _items = value;
        }

        #endregion

        /// <summary>
        /// The record is looked up by participant id and exam global id only, so stationId matters
        /// only when a new record is created. The result is null when nothing is found. If X1 is
        /// set and X2 is false, the result is the entry already in PeosDictionary. If X2 is true,
        /// the found DTO is first added to peosItems, Source and PeosDictionary, and the new entry
        /// is returned.
        /// </summary>
        public ImportEntity<ParticipantsExamsOnStationDto> TryFindParticipantExamOnStation(ref TEntity entity, ref HashSet<ParticipantsExamsOnStationDto> peosItems, ParticipantsExamsOnStationDto peosItem, Guid participantId, int examId,
            Guid stationId, int regionId, bool isNull)
        {
            var dto =
                GetDtoFromDictionary<ImportEntity<ParticipantsExamsOnStationDto>, ParticipantsExamsOnStationDto, RbdParticipantsExamsOnStation, ParticipantsExamsOnStationDto>(PeosDictionary, peosItem, ref entity, isNull, null,
                    DetachedCriteria.For<RbdParticipantsExamsOnStation>("this")
                        .CreateCriteria("ParticipantExam")
                        .Add(Restrictions.Eq("Participant.Id", participantId))
                        .GetCriteriaByAlias("this")
                        .Add(Restrictions.Eq("Exam.ExamGlobalID", examId)));

            // Only for the RbdNoFilials sender: a missing record is created instead of leaving the
            // entity unresolved. The entity is then no longer marked broken.
            if (dto.X1 == null && WizardSettings.Sender == ImportSenderType.RbdNoFilials)
            {
                entity.IsBroken = false;
                var newpeos = new ParticipantsExamsOnStationDto()
                {
                    DtoID = Guid.NewGuid(),
                    Region = regionId,
                    Participant = participantId,
                    Exam = examId,
                    Station = stationId,
                    CreateDate = DateTime.Now,
                    UpdateDate = DateTime.Now,
                };
                peosItems.Add(newpeos);
                Source.ParticipantsExamsOnStation.Add(newpeos.ToImportEntity());
                var peopleDetailsSource =
                    Source.ParticipantsExamsOnStation.FirstOrDefault(c => c.Item.DtoID == newpeos.DtoID);
                if (peopleDetailsSource != null)
                {
                    // The created record is marked as coming from an automatically made source
                    // file and gets an info note. It is then registered in PeosDictionary so later
                    // calls find it there.
                    dto.X1 = peopleDetailsSource.Item;
                    peopleDetailsSource.ImportSource = new ImportSourceFile(Guid.Empty, "Создано автоматически", SourceType.ExcelFile);
                    peopleDetailsSource.AddInfo("Добавлено автоматически, так как не найдено в БД");
                    PeosDictionary.Add(dto.X1, peopleDetailsSource);
                }
                // X2 is set to false so the lookup below reads the entry just registered instead
                // of adding the record a second time.
                dto.X2 = false;
            }

            var keyValuePair = dto.X1 == null || dto.X2 ? null : PeosDictionary[dto.X1];
            if (dto.X1 != null && dto.X2)
            {
                peosItems.Add(dto.X1);
                Source.ParticipantsExamsOnStation.Add(dto.X1.ToImportEntity());
                keyValuePair = Source.ParticipantsExamsOnStation.FirstOrDefault(c => c.Item.DtoID == dto.X1.DtoID);
                if (keyValuePair != null)
                {
                    keyValuePair.AddInfo("Извлечено по ссылке - " + entity.Name);
                    PeosDictionary.Add(dto.X1, keyValuePair);
                }
            }

            return keyValuePair;
        }

        /// <summary>
        /// This follows the same pattern as TryFindParticipantExamOnStation, but the search runs
        /// over Source.Address. When a new address is added to the source, its id is also put into
        /// the caller's addressIds set, so the caller can track which addresses were pulled in.
        /// </summary>
        public ImportEntity<AddressDto> TryFindAddress(ref TEntity entity, ref HashSet<Guid> addressIds, Guid addressId, bool isNull = false)
        {
            var dto = GetDto<AddressDto, RbdAddress>(Source.Address.Select(c => c.Item), addressId, ref entity, isNull, null, null, null);

            var keyValuePair = dto.X1 == null || dto.X2 ? null : Source.Address.FirstOrDefault(c => c.Item.DtoID == dto.X1.DtoID);
            if (dto.X1 != null && dto.X2)
            {
                addressIds.Add(dto.X1.DtoID);
                Source.Address.Add(dto.X1.ToImportEntity());
                keyValuePair = Source.Address.FirstOrDefault(c => c.Item.DtoID == dto.X1.DtoID);
            }

            return keyValuePair;
        }

        /// <summary>
        /// Widens a set of exam ids to every exam held on the same dates. For example, take exams 5
        /// and 7 held on date D and exam 9 on another date: input {5} gives {5, 7}. Ids not found
        /// in Exams contribute no date, so they drop out.
        /// </summary>
        public HashSet<int> GetExamsIdsOnAllDatesFromPlanning(HashSet<int> examsIds)
        {
            var keyValuePairs = new HashSet<int>();

            var examDates = new HashSet<string>();
            examDates.UnionWith(Exams.Where(c => examsIds.Contains(c.Item.ExamGlobalID)).Select(c => c.Item.ExamDate));

            keyValuePairs.UnionWith(Exams.Where(c => examDates.Contains(c.Item.ExamDate)).Select(c => c.Item.ExamGlobalID));

            return keyValuePairs;
        }

        public virtual HashSet<Guid> ProcessedGovermnentsIds
        {
            get
            {
                var keyValuePairs = new HashSet<Guid>();

                // The two Valnoren branches also depend on the sender type. A Valnoren key with
                // any other sender falls through to the MOYO/school check, and if no branch
                // matches the set stays empty.
                if (Key.IsValnoren && WizardSettings.Sender == ImportSenderType.RbdValnorenFR)
                    keyValuePairs.UnionWith(Source.SendersGovernmentsIds);
                else if (Key.IsValnoren && WizardSettings.Sender == ImportSenderType.Xls)
                    keyValuePairs.UnionWith(Source.Governments.Select(c => c.DtoId));
                else if (Key.IsMoyo || Key.IsSchool)
                    keyValuePairs.Add(Key.MOYOId);

                return keyValuePairs;
            }
        }

        #region Constructors

        /// <summary>
        /// Items is set before anything else, so ItemsCount and LinkerFill can rely on it.
        /// fillExists only decides whether LinkerFill runs the lookup of duplicates, deleted
        /// records and stored items.
        /// </summary>
        protected LinkerBase(ImportDataSource source, ImportGroup group, bool fillExists)
        {
            Items = new HashSet<TEntity>();
            Source = source;
            Group = group;
            _fillExists = fillExists;
            MessageManager.SendSystemMessage(Name);
        }

        #endregion

        #region Methods

        protected void LinkerFill(IEnumerable<TEntity> items)
        {
            // выбираем из общего списка только то, что по ссылкам найдено
            items = items.Where(c => c.Item != null);

            // For Excel sources, entities with any broken link are also dropped, not imported.
            if (WizardSettings.Sender == ImportSenderType.Xls)
            {
                items = items.Where(c => !c.IsAnyBroken);
            }

            // UnionWith adds to the items from earlier calls. The lookup steps below therefore run
            // over everything gathered so far, not only over this batch.
            Items.UnionWith(items);
            if (_fillExists && WizardSettings.Sender != ImportSenderType.Fis)
            {
                ExistsItems.Clear();

                // The order is: permanently deleted records, then duplicates, then stored records.
                // The database lookup is skipped for the Rbd sender, and the whole block is
                // skipped for Fis.
                if (WizardSettings.AllowPermanentDeletion)
                    FillPermanentlyDeleted(Items);

                FillDuplicates(Items);

                if (!(WizardSettings.Sender == ImportSenderType.Rbd))
                {
                    FillExistsItemsFromDb();
                }

            }
        }

        /// <summary>
        /// The loop walks Items. The items argument is only handed to BeforeLink and AfterLink. The
        /// Linked flag makes repeated calls skip entities that were already processed.
        /// </summary>
        public virtual void Link(HashSet<TEntity> items, bool replace)
        {
            BeforeLink(items, replace);
            foreach (var entity in Items)
            {
                if (entity != null && !entity.Linked)
                {
                    BindingItem(entity);
                    LinkItem(entity);
                    // Entities whose source type is Sender skip corrections and change detection.
                    // They are still bound, linked and flagged Linked.
                    if (entity.ImportSource.SourceType != SourceType.Sender)
                    {
                        Corrections(entity);

                        if (entity.DbItem != null)
                        {
                            var senderItem = entity.Item;
                            // The entity is flagged as changed whenever CompareTo reports any
                            // difference between the incoming DTO and the stored one. Only then
                            // does OnChangedItem run.
                            entity.IsChanged = senderItem.CompareTo(entity.DbItem) != 0;

                            if (entity.IsChanged)
                            {
                                OnChangedItem(entity);
                            }
                        }
                    }
                    entity.Linked = true;
                }
            }
            // Dependent entities are linked only after every item of this linker has gone through
            // the loop above, so the id sets are complete by then.
            LinkDependensedEntities();
            AfterLink(items, replace);
        }

        protected virtual void BeforeLink(HashSet<TEntity> items,bool replace)
        {
        }

        protected virtual void OnChangedItem(TEntity changedItem)
        {
            
        }

        /// <summary>
        /// Each dependent linker is created with fillExists set to false, so it runs no lookup for
        /// duplicates or stored items. The linkers run in a fixed order: workers, stations, station
        /// exams, auditoriums, station-exam auditoriums, participants, participant exams, experts,
        /// addresses, current regions.
        /// </summary>
        private void LinkDependensedEntities()
        {
            // исполнители
            if (_workersIds.Count > 0) new StationWorkersLinker(Source, ImportGroup.First, false).Link(Source.StationWorkers.Where(c => _workersIds.Contains(c.DtoId)).ToList(), false);
            // пунты проведения
            if (_stationsIds.Count > 0) new StationsLinker(Source, ImportGroup.First, false).Link(Source.Stations.Where(c => _stationsIds.Contains(c.DtoId)).ToList(), false);
            // пункты проведения экзаменов
            if (_stationExams.Count > 0) new StationsExamsLinker(Source, ImportGroup.Fourth, false).Link(Source.StationsExams.Where(c => _stationExams.Contains(c.Item)).ToList(), false);
            if (Auditoriums.Count > 0) new AuditoriumsLinker(Source, ImportGroup.First, false).Link(Source.Auditoriums.Where(c => Auditoriums.Contains(c.Item)).ToList(), false);
            if (StationExamAuditory.Count > 0) new StationExamAuditoryLinker(Source, ImportGroup.Fourth, false).Link(Source.StationExamAuditory.Where(c => StationExamAuditory.Contains(c.Item)).ToList(), false);
            // участники
            if (_participantsIds.Count > 0) new ParticipantsLinker(Source, ImportGroup.First, false).Link(Source.Participants.Where(c => _participantsIds.Contains(c.DtoId)).ToList(), false);
            // экзамены участников
            if (_participantExams.Count > 0) new ParticipantsExamsLinker(Source, ImportGroup.ThirdSureToo, false).Link(Source.ParticipantsExams.Where(c => _participantExams.Contains(c.Item)).ToList(), false);
            // эксперты
            if (_expertsIds.Count > 0) new ExpertsLinker(Source, ImportGroup.First, false).Link(Source.Experts.Where(c => _expertsIds.Contains(c.DtoId)).ToList(), false);
            // адреса
            if (_addressIds.Count > 0) new AddressLinker(Source, ImportGroup.First, false).Link(Source.Address.Where(c => _addressIds.Contains(c.DtoId)).ToList(), false);

            if (_currentRegionIds.Count > 0) new CurrentRegionLinker(Source, ImportGroup.First, false).Link(Source.CurrentRegions.Where(c => _currentRegionIds.Contains(c.DtoId)).ToList(), false);
        }

        /// <summary>
        /// By default only the stored counterpart is attached. Overrides can add more links, and
        /// should call this base method to keep that behaviour.
        /// </summary>
        protected virtual void LinkItem(TEntity entity)
        {
            TryToAttachDbItem(ref entity);
        }

        /// <summary>
        /// Name correction applies only when the DTO implements IPeopleDto. Other DTOs pass through
        /// unchanged.
        /// </summary>
        protected virtual void Corrections(TEntity entity)
        {
            if (entity.Item is IPeopleDto)
            {
                (entity.Item as IPeopleDto).CorrectionFio();
            }
        }

        protected virtual void AfterLink(HashSet<TEntity> items, bool replace)
        {

        }

        /// <summary>
        /// The list is turned into a HashSet, so duplicate entities in the list collapse into one
        /// before linking.
        /// </summary>
        public virtual void Link(List<TEntity> items, bool replace)
        {
            var hashSet = new HashSet<TEntity>();
            hashSet.UnionWith(items);
            Link(hashSet,replace);
        }

        public virtual void Link()
        {
            // Nothing is reported when there are no items or the group is NoneLink. Linking still
            // runs on Items with replace set to true.
            if (ItemsCount > 0 && Group != ImportGroup.NoneLink)
                MessageManager.SendInfoMessage(string.Format("Обработка - {0} (Кол-во: {1})", Name, ItemsCount));
            Link(Items, true);
        }

        /// <summary>
        /// Hook called from LinkerFill when lookup is enabled. It does nothing unless overridden.
        /// </summary>
        public virtual void FillDuplicates(HashSet<TEntity> items)
        {
            
        }

        /// <summary>
        /// Hook called from LinkerFill before FillDuplicates, only when permanent deletion is
        /// allowed. It does nothing unless overridden.
        /// </summary>
        public virtual void FillPermanentlyDeleted( HashSet<TEntity> items)
        {

        }

        #endregion

    }
}
