/*
 * Wraps one DTO read during import, from a file or from the database, and keeps the import's
 * verdict on it: exclusion and deletion bit flags, broken, hidden and changed markers, duplicate
 * grouping and a list of switched entities. Most DTO-facing properties forward to Item and fall
 * back to a default when no item is set, so Item should be assigned before DbItem, ImportSource or
 * the id setters. Exclusion travels two ways. It goes down through the DTO's ExcludeLeafs and the
 * DTO's OnExcludeEntity event, which the Item setter wires to ExludeEntity. It goes up through the
 * OnProcessParents event raised by the ProcessParents methods. The read-only flags combine those
 * bits into readiness checks such as ReadyToProcess, ReadyToImport and IsDisabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Exceptions;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services.Import.Common.Entities.ImportEntities
{
    public class ImportEntity<T> : ExceptionHolder, IEquatable<ImportEntity<T>>, IImportEntity
        where T : DtoBase
    {
        #region Equals

        /// <summary>
        /// Two wrappers are equal only when both hold a non-null Item and the items are the same
        /// instance or Item.Equals says so; a wrapper without an Item is unequal even to itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            var entity = obj as ImportEntity<T>;
            if (entity == null || entity.Item == null || Item == null)
                return false;

            if (ReferenceEquals(Item, entity.Item))
                return true;

            return entity.Item.Equals(Item);
        }

        /// <summary>
        /// Same rule as the object overload, used by IEquatable-aware collections; its null checks
        /// must stay in step with Equals(object) and GetHashCode.
        /// </summary>
        public bool Equals(ImportEntity<T> other)
        {
            if (other == null || other.Item == null || Item == null)
                return false;

            if (ReferenceEquals(Item, other.Item))
                return true;

            return other.Item.Equals(Item);
        }

        /// <summary>
        /// Hashes on Item alone to match the equality above; every item-less wrapper hashes to 0.
        /// </summary>
        public override int GetHashCode()
        {
            return Item == null ? 0 : Item.GetHashCode();
        }

        #endregion

        #region Class implementation

        /// <summary>
        /// Starts with empty Duplicates and SwitchedEntities lists and as the main entity; the
        /// backing field is set directly, so the IsMainEntity setter's walk over duplicates does
        /// not run.
        /// </summary>
        public ImportEntity()
        {
            Duplicates = new List<IDuplicated>();
            SwitchedEntities = new List<ImportEntity<T>>();
            _isMainEntity = true;
        }

        /// <summary>
        /// Goes through the Item setter, so the DTO's OnExcludeEntity event is wired to this
        /// wrapper from the start.
        /// </summary>
        public ImportEntity(T item) : this()
        {
            Item = item;
        }

        #endregion

        #region DTO properties

        public string Name { get { return _item != null ? _item.DtoName : string.Empty; } }

        /// <summary>
        /// Getters return Guid.Empty when there is no Item, and setters then drop the value
        /// silently; an id written before Item is assigned is lost.
        /// </summary>
        public Guid DtoId { get { return _item != null ? _item.DtoID : Guid.Empty; } set { if (_item != null) _item.DtoID = value; } }
        public Guid IdInDb { get { return _item != null ? _item.IdInDb : Guid.Empty; } set { if (_item != null) _item.IdInDb = value; } }

        private T _item;
        /// <summary>
        /// Each assignment adds one subscription to the new item's exclusion event; no handler is
        /// taken off the item it replaces.
        /// </summary>
        public T Item
        {
            get { return _item; }
            set
            {
                _item = value;

                // A null item skips the subscription.
                var entity = (DtoBase)_item;
                if (entity != null)
                {
                    entity.OnExcludeEntity += ExludeEntity;
                }
            }
        }

        private T _dbItem;
        public T DbItem
        {
            get { return _dbItem; }
            // Copies the database row's DtoID into IdInDb, which writes through to Item; with no
            // Item yet the id is dropped, and a null DbItem resets it to Guid.Empty.
            set { _dbItem = value; IdInDb = _dbItem == null ? Guid.Empty : _dbItem.DtoID; }
        }

        public IDto IItem
        {
            get { return (IDto) _item; }
            // Accepts only values of type T and ignores any other IDto; it writes the field
            // directly, so unlike Item it does not subscribe to the DTO's exclusion event.
            set { if (value is T) _item = (T) value; }
        }

        private ImportSourceFile _importSource;
        public ImportSourceFile ImportSource
        {
            // Stamps the item's SourceTypeName with the description of the source type, but only
            // if Item is already set, so Item must be assigned first.
            set { _importSource = value; if (_item != null && value != null) _item.SourceTypeName = value.SourceType.GetDescription(); }
            get { return _importSource; }
        }

        /// <summary>
        /// With no item the entity reports the Service group.
        /// </summary>
        public ImportGroup ImportGroup { get { return _item != null ? _item.ImportGroup : ImportGroup.Service; } }

        /// <summary>
        /// The item was brought in from the database by a reference (ToImportEntity), not read from a file.
        /// </summary>
        public bool DtoFromImportEntity { get { return _importSource != null && _importSource.SourceType == SourceType.Db; } }

        public ExclusionType Exclusion { get; set; }

        public DeletionType Deletion { get; set; }

        public CrossmunitipalType CrossmunitipalType { get; set; }

        /// <summary>
        /// New-ness lives on the DTO; with no item it reads false and writes are ignored.
        /// </summary>
        public bool IsNew { get { return _item != null ? _item.IsNew : false; } set { if (_item != null) _item.IsNew = value; } }

        private bool _isDeleted;
        public virtual bool IsDeleted
        {
            get { return _isDeleted; }
            // Unlike IsNew, the flag is kept here as well as pushed to the DTO, so it still reads
            // back when Item is null.
            set { _isDeleted = value; if (_item != null) _item.IsDeleted = value; }
        }

        public virtual bool IsDeletedPermanently { get; set; }

        public virtual bool IsDeletedCorrection { get; set; }

        public bool Forced { get; set; }
        
        public bool Linked { get; set; }

        private bool _isChanged;
        public virtual bool IsChanged
        {
            get { return _isChanged; }
            // Needs a non-null Item, since the setter reads Item.Changes; any assignment,
            // including false, appends Item.GetChanges() as info while the change list is
            // non-empty.
            set { _isChanged = value; if (_item.Changes.Count > 0) AddInfo(Item.GetChanges()); }
        }

        public virtual bool IsHidden { get; set; }

        public bool IsLockedInInterface { get; set; }

        public virtual bool IsCodeNonUnique { get; set; }

        public virtual bool IsCodeChanged { get; set; }

        public virtual bool IsBroken { get; set; }
        
        public virtual bool MarkedToBroken { get; set; }

        public virtual bool IsCryticalFormat { get; set; }

        public virtual bool IsDangerousFormat { get; set; }

        public virtual bool IsObsolete { get; set; }

        public virtual bool IsExportedToPPE { get; set; }

        public virtual bool HasCrytical
        {
            get
            {
                // Example: a broken but hidden record gives false, a deleted visible one gives
                // true; exclusion flags play no part here.
                return !IsHidden && ((IsBroken || IsDeleted) || IsCodeChanged);
            }
        }

        public virtual bool CryticalPlanningChanges { get; set; }

        /// <summary>
        /// True for a record already in the database and untouched by the import: not new, not
        /// changed, and tied to a row through DbItem or a non-empty IdInDb.
        /// </summary>
        public virtual bool DbEqualented { get { return !IsNew && !IsChanged && (DbItem != null || IdInDb != Guid.Empty); } }

        public virtual bool IsCrossmunitipal
        {
            get
            {
                // Either the Basis or the Publication bit is enough; other CrossmunitipalType bits
                // don't count.
                return (CrossmunitipalType & CrossmunitipalType.Basis) == CrossmunitipalType.Basis ||
                       (CrossmunitipalType & CrossmunitipalType.Publication) == CrossmunitipalType.Publication;
            }
        }

        public virtual bool BlockedByDate { get; set; }

        public virtual bool HasHiddenDeletion
        {
            get
            {
                // Reads the same flag as CryticalPlanningChanges.
                return CryticalPlanningChanges;
            }
        }

        #endregion

        #region Logging

        /// <summary>
        /// Marks the entity broken, which removes it from ReadyToProcess and ReadyToExclude, and
        /// logs the parse message with its line and the source file's name, or an empty name when
        /// ImportSource is null.
        /// </summary>
        public void AddCsvError(string message, int line)
        {
            IsBroken = true;
            AddWarning(string.Format("Ошибка формата CSV. Сообщение: {0}, Строка: {1}, Файл: {2}", message, line, ImportSource.Return(x => x.Name, string.Empty)), true);
        }

        public string ErrorsParsed
        {
            get
            {
                // Each error becomes a line starting with "- ", joined by CRLF; errors A and B
                // give "- A\r\n- B", and no errors give an empty string.
                return string.Join("\r\n", Errors.Select(x => "- " + x.Message).ToArray());
            }
        }

        #endregion

        #region Exclusions

        /// <summary>
        /// Passes no filter, so the cascade is limited only by what the DTO's ExcludeLeafs does
        /// itself.
        /// </summary>
        public void ExcludeLeafs(ExclusionType exclusion, string message, bool boobled, bool exclude)
        {
            ExcludeLeafs(exclusion, message, boobled, exclude, null);
        }

        public void ExcludeLeafs(ExclusionType exclusion, string message, bool boobled, bool exclude, Func<IImportEntity, bool> query)
        {
            // The leaf cascade itself runs in DtoBase.ExcludeLeafs; this wrapper changes its own
            // flags only when its DTO raises OnExcludeEntity into ExludeEntity.
            var itemAsDto = (DtoBase) Item;

            if (itemAsDto != null)
                itemAsDto.ExcludeLeafs(exclusion, message, boobled, exclude, query);

            // При включении сущности, необходимо проверить наличие данного типа в родительских связях и 
            // включить родителя при наличии такой связи
            if (!exclude && IsNew)
            {
                // Raises OnProcessParents with the mask ~ExclusionOfParticipants and exclude
                // false, the form ExludeEntity uses to clear only that bit. The query limits it to
                // parents that are ready to exclude, new and still excluded, and this entity's own
                // flags stay as they are.
                ProcessParentsForced(
                    ~ExclusionType.ExclusionOfParticipants,
                    null,
                    false,
                    (c => c.ReadyToExclude && c.IsNew && c.IsExcluded));
            }
        }

        /// <summary>
        /// The grid's form of the cascade: Excluded takes the leaves out of the import (the flag
        /// IsExcluded reads), Unexcluded brings them back; leaves changed by the import follow only
        /// with excludeChanged, and only those that pass where.
        /// </summary>
        public void ExcludeLeafs(ExclusionType exclusion, bool excludeChanged = false, Func<IImportEntity, bool> where = null)
        {
            // Any value other than Unexcluded, not just Excluded, counts as excluding.
            var exclude = exclusion != ExclusionType.Unexcluded;
            // Unchanged leaves always qualify and changed ones only with excludeChanged; both must
            // also pass where when it is given.
            Func<IImportEntity, bool> query = c => (excludeChanged || !c.IsChanged) && (where == null || where(c));
            // On inclusion the complement is passed because the include path ANDs Exclusion with
            // the argument. For example, ExclusionOfParticipants | LockedForExclusion ANDed with
            // ~ExclusionOfParticipants leaves just LockedForExclusion.
            ExcludeLeafs(exclude ? ExclusionType.ExclusionOfParticipants : ~ExclusionType.ExclusionOfParticipants, null, false, exclude, query);
        }

        #region Смена связей

        /// <summary>
        /// Keeps switched entities in step with this one. Including a new entity re-includes its
        /// enabled, excluded switched entities and their leaves; excluding a deleted entity
        /// excludes the enabled, included ones. Any other combination changes nothing.
        /// </summary>
        private void ProcessSwithedItems(bool exclude)
        {
            if (SwitchedEntities.Count > 0)
            {
                if (!exclude && IsNew)
                {
                    IsExcluded = false;

                    // Disabled entities, meaning locked, excluded by parent, must-load or
                    // non-main, are skipped, and the cascade into their leaves only touches
                    // records that are ReadyToExclude.
                    foreach (var entity in SwitchedEntities.Where(c => !c.IsDisabled && c.IsExcluded))
                    {
                        entity.IsExcluded = false;
                        entity.ExcludeLeafs(~ExclusionType.ExclusionOfParticipants, null, false, false, (c => c.ReadyToExclude));
                    }
                }
                else if (exclude && IsDeleted)
                {
                    IsExcluded = true;

                    foreach (var entity in SwitchedEntities.Where(c => !c.IsDisabled && !c.IsExcluded))
                    {
                        entity.IsExcluded = true;
                        entity.ExcludeLeafs(ExclusionType.ExclusionOfParticipants, null, false, true, (c => c.ReadyToExclude));
                    }
                }
            }
        }

        /// <summary>
        /// Handler for the DTO's OnExcludeEntity event. The exclusion argument is a set of bits to
        /// add when excluding, but a mask of bits to keep when including, as the grid's
        /// ExcludeLeafs builds it.
        /// </summary>
        private void ExludeEntity(ExclusionType exclusion, string message, bool exclude, Func<IImportEntity, bool> query)
        {
            if (query != null)
            {
                // The query is tested against this entity alone; if it fails, nothing changes, not
                // even switched entities or info text.
                if (new [] {this}.Count(query) == 0) return;
            }

            // Runs before the flag update, so switched entities follow even when this entity's own
            // bit was already in place.
            ProcessSwithedItems(exclude);

            if (exclude)
                Exclusion |= exclusion;
            else
            {
                // With the mask ~ExclusionOfParticipants only that bit drops; a plain single flag
                // passed here would keep that bit and clear all the others.
                Exclusion &= exclusion;

                // При снятии признака исключения по типу объекта при достижении определенного значения, 
                // необходимо принудительно снять данный признак с родительских связей
                if (IsNew && IsNotBrokenHidden)
                    ProcessParentsForced(exclusion, message, false, query);
            }

            // The text is added as info on exclusion and removed on inclusion, so the same message
            // must be passed both ways for it to go away.
            if (!string.IsNullOrEmpty(message))
            {
                if (exclude)
                    AddInfo(message);
                else
                    RemoveInfo(message);
            }
        }
        #endregion

        #region События

        public delegate void ProcessParentsEventHandler(ExclusionType exclusion, string message, bool exclude, Func<IImportEntity, bool> query, bool lockInInterface);
        /// <summary>
        /// Starts with an empty handler, so raising the event needs no null check when nothing is
        /// subscribed.
        /// </summary>
        public event ProcessParentsEventHandler OnProcessParents = (exclusion, a, b, query, lockInInterface) => { };

        
        /// <summary>
        /// Both ProcessParents overloads run the virtual TryToProcessParent, which updates this
        /// entity before passing the call on; the Forced overloads skip that step.
        /// </summary>
        public void ProcessParents(ExclusionType exclusion, string message, bool exclude, Func<IImportEntity, bool> query)
        {
            TryToProcessParent(exclusion, message, exclude, query, false);
        }


        public void ProcessParents(ExclusionType exclusion, string message, bool exclude, Func<IImportEntity, bool> query, bool lockInInterface)
        {
            TryToProcessParent(exclusion, message, exclude, query, lockInInterface);
        }


        /// <summary>
        /// Raises OnProcessParents straight away: the query is not tested against this entity, and
        /// its flags, lock and info stay untouched.
        /// </summary>
        public void ProcessParentsForced(ExclusionType exclusion, string message, bool exclude, Func<IImportEntity, bool> query)
        {
            OnProcessParents(exclusion, message, exclude, query, false);
        }

        public void ProcessParentsForced(ExclusionType exclusion, string message, bool exclude, Func<IImportEntity, bool> query, bool lockInInterface)
        {
            OnProcessParents(exclusion, message, exclude, query, lockInInterface);
        }

        /// <summary>
        /// The grid's form of the walk up to the parents (Excluded / Unexcluded as in the ExcludeLeafs
        /// of the grid): with reloadEisu the parents are raised whatever this record is, else only
        /// when this record passes whereParents itself.
        /// </summary>
        public void ProcessParentsForced(ExclusionType exclusion, bool reloadEisu = false, Func<IImportEntity, bool> whereParents = null)
        {
            var exclude = exclusion != ExclusionType.Unexcluded;
            // Flags are built as in the grid's ExcludeLeafs: the participant bit to set, or its
            // complement as a keep-mask.
            var flags = exclude ? ExclusionType.ExclusionOfParticipants : ~ExclusionType.ExclusionOfParticipants;
            if (reloadEisu)
                ProcessParentsForced(flags, null, exclude, whereParents);
            else
                ProcessParents(flags, null, exclude, whereParents);
        }

        /// <summary>
        /// Returns false and changes nothing when this entity fails the query. Otherwise it applies
        /// switched entities, the optional interface lock, flags and info text, then raises
        /// OnProcessParents with the same arguments and returns true.
        /// </summary>
        protected virtual bool TryToProcessParent(ExclusionType exclusion, string message, bool exclude, Func<IImportEntity, bool> query, bool lockInInterface)
        {
            if (query != null)
            {
                if (new [] {this}.Count(query) == 0) return false;
            }

            ProcessSwithedItems(exclude);

            // This path only ever sets the lock; once set, ReadyToProcess, ReadyToImport and
            // IsDisabled all read true.
            if (lockInInterface)
                IsLockedInInterface = true;

            if (exclude)
            {
                Exclusion |= exclusion;

                if (!string.IsNullOrEmpty(message))
                    AddInfo(message);
            }
            else
            {
                Exclusion &= exclusion;

                if (!string.IsNullOrEmpty(message))
                    RemoveInfo(message);
            }

            // Raised for every entity that passes the query, whether or not its own flags actually
            // changed.
            OnProcessParents(exclusion, message, exclude, query, lockInInterface);

            return true;
        }

        #endregion

        /// <summary>
        /// Each IsDeletedBy flag tests one DeletionType bit, and several can be set at once.
        /// </summary>
        public bool IsDeletedByRelation { get { return (Deletion & DeletionType.DeletionByRelation) == DeletionType.DeletionByRelation; } }

        public bool IsDeletedByArea { get { return (Deletion & DeletionType.DeletionByArea) == DeletionType.DeletionByArea; } }

        public bool IsDeletedByPCenter { get { return (Deletion & DeletionType.DeletionByPCenter) == DeletionType.DeletionByPCenter; } }

        public bool IsDeletedByStationExam { get { return (Deletion & DeletionType.DeletionByStationExam) == DeletionType.DeletionByStationExam; } }

        public bool IsDeletedByParticipantExam { get { return (Deletion & DeletionType.DeletionByParticipantExam) == DeletionType.DeletionByParticipantExam; } }

        public bool IsDeletedByStationExamAuditory { get { return (Deletion & DeletionType.DeletionByStationExamAuditory) == DeletionType.DeletionByStationExamAuditory; } }

        public bool IsDeletedByStation { get { return (Deletion & DeletionType.DeletionByStation) == DeletionType.DeletionByStation; } }

        public bool IsDeletedByWorker { get { return (Deletion & DeletionType.DeletionByWorker) == DeletionType.DeletionByWorker; } }

        public bool IsDeletedByParticipant { get { return (Deletion & DeletionType.DeletionByParticipant) == DeletionType.DeletionByParticipant; } }

        public bool IsDeletedBySchool { get { return (Deletion & DeletionType.DeletionBySchool) == DeletionType.DeletionBySchool; } }

        public bool IsDeletedByGovernment { get { return (Deletion & DeletionType.DeletionByGovernment) == DeletionType.DeletionByGovernment; } }

        public bool IsDeletedByExpert { get { return (Deletion & DeletionType.DeletionByExpert) == DeletionType.DeletionByExpert; } }

        public bool IsDeletedByWorkerOnStation { get { return (Deletion & DeletionType.DeletionByWorkerOnStation) == DeletionType.DeletionByWorkerOnStation; } }

        public bool IsDeletedByParticipantExamOnStation { get { return (Deletion & DeletionType.DeletionByParticipantExamOnStation) == DeletionType.DeletionByParticipantExamOnStation; } }

        public bool IsDeletedByAuditorium { get { return (Deletion & DeletionType.DeletionByAuditorium) == DeletionType.DeletionByAuditorium; } }
        
        /// <summary>
        /// Eleven reasons count here. IsDeletedByParent adds ParticipantExamOnStation, StationExam,
        /// StationExamAuditory and WorkerOnStation, so any record that is IsDeletedBySbor is also
        /// IsDeletedByParent.
        /// </summary>
        public bool IsDeletedBySbor
        {
            get
            {
                return
                    IsDeletedByArea ||
                    IsDeletedByAuditorium ||
                    IsDeletedByExpert ||
                    IsDeletedByGovernment ||
                    IsDeletedByParticipantExam ||
                    IsDeletedByParticipant ||
                    IsDeletedByPCenter ||
                    IsDeletedByRelation ||
                    IsDeletedBySchool ||
                    IsDeletedByStation ||
                    IsDeletedByWorker;
            }
        }
        public bool IsDeletedByParent
        {
            get
            {
                return
                    IsDeletedByArea ||
                    IsDeletedByAuditorium ||
                    IsDeletedByExpert ||
                    IsDeletedByGovernment ||
                    IsDeletedByParticipant ||
                    IsDeletedByParticipantExam ||
                    IsDeletedByParticipantExamOnStation ||
                    IsDeletedByPCenter ||
                    IsDeletedByRelation ||
                    IsDeletedBySchool ||
                    IsDeletedByStation ||
                    IsDeletedByStationExam ||
                    IsDeletedByStationExamAuditory ||
                    IsDeletedByWorker ||
                    IsDeletedByWorkerOnStation;
            }
        }


        /// <summary>
        /// An interface lock forces true; otherwise a record must be ready to process and not carry
        /// the participant-exclusion bit.
        /// </summary>
        public virtual bool ReadyToImport { get { return IsLockedInInterface || (!IsExcluded && ReadyToProcess); } }

        public virtual bool ReadyToProcess
        {
            get
            {
                // && binds tighter than ||, so IsLockedInInterface alone makes this true, and the
                // other checks matter only without it.
                return
                    IsLockedInInterface ||
                    !IsExcludedByType &&
                    !IsExcludedByParent &&
                    !IsBroken &&
                    !IsHidden &&
                    !IsCrossmunitipal &&
                    !IsExcludedByExams &&
                    !IsLocked;
            }
        }

        public bool IsDisabled
        {
            get
            {
                if (IsLockedInInterface)
                    return true;

                // Besides failing the ReadyToExclude conditions, a record is disabled when
                // excluded by parent, marked must-load or not the main duplicate;
                // ProcessSwithedItems skips disabled records.
                return !ReadyToExclude || IsExcludedByParent || IsMustBeLoad || !IsMainEntity;
            }
        }

        /// <summary>
        /// Like ReadyToProcess without the parent check, but an interface lock makes it false
        /// instead of true; the participant-exclusion bit is not tested, so excluded records stay
        /// ready to be included again.
        /// </summary>
        public virtual bool ReadyToExclude
        {
            get
            {
                return
                    !IsExcludedByType &&
                    !IsBroken &&
                    !IsHidden &&
                    !IsCrossmunitipal &&
                    !IsExcludedByExams &&
                    !IsLocked &&
                    !IsLockedInInterface;
            }
        }

        public bool IsExcluded
        {
            // The setter changes only the participant-exclusion bit and leaves all other Exclusion
            // bits as they are.
            get { return (Exclusion & ExclusionType.ExclusionOfParticipants) == ExclusionType.ExclusionOfParticipants; }
            set { if (value) Exclusion |= ExclusionType.ExclusionOfParticipants; else Exclusion &= ~ExclusionType.ExclusionOfParticipants; }
        }

        public bool IsNotExcluded { get { return !IsExcluded; } }

        /// <summary>For an auditorium: its exam point is deleted in the import.</summary>
        public bool StationIsDeleted
        {
            get
            {
                var station = AuditoriumStation;
                return station != null && station.IsDeleted;
            }
        }

        /// <summary>For an auditorium: its exam point is broken in the import (cannot be loaded as it is).</summary>
        public bool WithIncorrectPpe
        {
            get
            {
                var station = AuditoriumStation;
                return station != null && station.IsAnyBroken;
            }
        }

        /// <summary>The exam point of an auditorium among the wizard's data (null for other records).</summary>
        private ImportStationEntity AuditoriumStation
        {
            get
            {
                // Only auditorium DTOs have a station; other item types and a null item give null.
                var auditorium = _item as AuditoriumsDto;
                if (auditorium == null)
                    return null;
                // Resolves the wizard's data source on every read and scans Stations for the first
                // DtoId equal to the auditorium's Station, so StationIsDeleted and
                // WithIncorrectPpe each repeat the search.
                var dataSource = ImportWizard.Base.WizardManagers.GetManager.Resolve<WizardDataSourceManager>().DataSource;
                return dataSource == null ? null : dataSource.Stations.FirstOrDefault(c => c.DtoId == auditorium.Station);
            }
        }

        public bool IsLocked
        {
            get { return (Exclusion & ExclusionType.LockedForExclusion) == ExclusionType.LockedForExclusion; }
            set { if (value) Exclusion |= ExclusionType.LockedForExclusion; else Exclusion &= ~ExclusionType.LockedForExclusion; }
        }

        public virtual bool IsExcludedByParent
        {
            get
            {
                // Any of seven parent-driven bits counts, but the setter writes only
                // ExclusionOfAccompany; setting false leaves the other six, so the getter may
                // still read true afterwards.
                return
                    (Exclusion & ExclusionType.ExclusionOfAccompany) == ExclusionType.ExclusionOfAccompany ||
                    (Exclusion & ExclusionType.ExclusionFromExpertsReserve) == ExclusionType.ExclusionFromExpertsReserve ||
                    (Exclusion & ExclusionType.ExclusionOfExpert) == ExclusionType.ExclusionOfExpert ||
                    (Exclusion & ExclusionType.ExclusionOfParticipant) == ExclusionType.ExclusionOfParticipant ||
                    (Exclusion & ExclusionType.ExclusionOfStations) == ExclusionType.ExclusionOfStations ||
                    (Exclusion & ExclusionType.ExclusionOfWorker) == ExclusionType.ExclusionOfWorker ||
                    (Exclusion & ExclusionType.ExclusionOfParticipantLocation) == ExclusionType.ExclusionOfParticipantLocation;
            }

            set { if (value) Exclusion |= ExclusionType.ExclusionOfAccompany; else Exclusion &= ~ExclusionType.ExclusionOfAccompany; }
        }

        /// <summary>
        /// MustBeLoaded makes a record disabled, yet ReadyToProcess ignores it.
        /// </summary>
        public bool IsMustBeLoad { get { return (Exclusion & ExclusionType.MustBeLoaded) == ExclusionType.MustBeLoaded; } }

        public virtual bool IsExcludedByType { get { return (Exclusion & ExclusionType.ExclusionOfType) == ExclusionType.ExclusionOfType; } }

        public bool IsExcludedByExams
        {
            get { return (Exclusion & ExclusionType.ExclusionByTypeOfExam) == ExclusionType.ExclusionByTypeOfExam; }
            set { if (value) Exclusion |= ExclusionType.ExclusionByTypeOfExam; else Exclusion &= ~ExclusionType.ExclusionByTypeOfExam; }
        }

        public bool IsReadyForExclusionsByObjectsTypes
        {
            // Also requires the record not to be locked, through IsNotBrokenHidden.
            get { return
                !IsExcludedByExams &&
                IsNotBrokenHidden &&
                !IsCrossmunitipal &&
                IsMainEntity &&
                !IsLockedInInterface;
            }
        }

        #endregion

        #region GIA

        /// <summary>
        /// Exclusion by type or by exams is not part of this check.
        /// </summary>
        public bool IsAnyExcluded { get { return IsHidden || IsAnyBroken || IsExcluded || IsExcludedByParent || IsCrossmunitipal || IsLocked; } }

        /// <summary>
        /// A duplicate that lost main status counts as broken here, although IsBroken stays false.
        /// </summary>
        public bool IsAnyBroken { get { return IsBroken || !IsMainEntity; } }

        /// <summary>
        /// A deletion that actually reaches the database: the record is marked deleted, will be
        /// imported, is not already matched and unchanged, and is not new.
        /// </summary>
        public bool IsAnyDeleted { get { return IsDeleted && ReadyToImport && !DbEqualented && !IsNew; } }

        public int GiaUploadedItemsCount { get; set; }

        /// <summary>
        /// Признак обработанный сущности с учтом признака "Загружается всегда"
        /// </summary>
        public bool IsReadyFiltered { get { return ReadyToProcess && !IsExcluded && !IsMustBeLoad && !IsLockedInInterface; } }

        /// <summary>
        /// Признак обработанный сущности с учтом признака "Загружается всегда" для планирования
        /// </summary>
        public bool IsReadyPlanningFiltered { get { return !IsDisabled && ReadyToProcess && !IsExcluded && !IsLockedInInterface; } }

        /// <summary>
        /// A lock counts too; ExludeEntity checks this before walking up to parents on inclusion.
        /// </summary>
        public bool IsNotBrokenHidden { get { return !IsBroken && !IsHidden && !IsLocked; } }
        #endregion

        #region Duplicates

        public Guid GroupId { get; set; }

        public string GroupTitle { get; set; }

        public bool IsDuplicate { get; set; }

        public List<IDuplicated> Duplicates { get; set; }

        public List<ImportEntity<T>> SwitchedEntities { get; set; }

        private bool _isMainEntity;
        public bool IsMainEntity
        {
            get { return _isMainEntity;  }
            set
            {
                // Making this entity main demotes each of its Duplicates; setting false touches
                // only this entity, so no other duplicate is promoted in its place.
                if (value)
                {
                    foreach (var entity in Duplicates)
                        entity.IsMainEntity = false;
                }
                _isMainEntity = value;
            }
        }

        #endregion    
    }

    #region Expert

    /// <summary>
    /// Expert variant that can itself sit in another entity's Duplicates list; the parameterless
    /// constructor leaves Item null, so DTO-backed properties give their defaults until Item is
    /// set.
    /// </summary>
    public class ImportExpertEntity: ImportEntity<ExpertsDto>, IDuplicated
    {
        public ImportExpertEntity()
        {
        }

        public ImportExpertEntity(ExpertsDto item) : base(item)
        {
        }

        /// <summary>
        /// Two expert-specific markers kept beside the common flags; nothing in this class reads
        /// them.
        /// </summary>
        public bool ExpertWithoutSpec { get; set; }
        public bool ExpertWithChangedPersData { get; set; }
    }

    #endregion
}
