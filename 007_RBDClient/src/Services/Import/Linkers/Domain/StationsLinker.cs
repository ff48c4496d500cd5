/*
 * Links imported station records to their database counterparts and to the area, school, PCenter
 * and government records they reference. It also pulls extra stations from the database into the
 * import source when the import depends on them. The constructor fills the linker from the
 * source's stations. Corrections normalizes each entity, and LinkItem attaches the parent records.
 * LinkItem records parent ids in three shared sets, which AfterLink then uses to run subsidiary
 * linkers for those areas, schools and PCenters. FillExists, FillDuplicates and
 * FillPermanentlyDeleted query stored stations and insert them into the source through
 * InsertExistentsInSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Domain.DtoQueries;
using RBD.Client.Extensions;
using RBD.Client.Forms.Dialogs.Addresses.Utils;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Base;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    /// <summary>
    /// Station linker keyed by Guid, pairing ImportStationEntity wrappers with StationsDto items.
    /// </summary>
    public class StationsLinker : LinkerBase<ImportStationEntity, StationsDto, Guid>
    {
        /// <summary>
        /// School ids that LinkItem passes by ref to TryFindSchool; AfterLink runs a SchoolsLinker
        /// over source schools whose DtoId is in this set, and nothing shown clears it.
        /// </summary>
        private HashSet<Guid> _schoolsIds = new HashSet<Guid>();
        /// <summary>
        /// Area ids filled through TryFindArea; a non-empty set makes AfterLink run an AreasLinker
        /// over the matching source areas.
        /// </summary>
        private HashSet<Guid> _areasIds = new HashSet<Guid>();
        /// <summary>
        /// PCenter ids filled through TryFindPCenter; AfterLink links the matching source PCenters
        /// when the set is not empty.
        /// </summary>
        private HashSet<Guid> _pcentersIds = new HashSet<Guid>();
        public StationsLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            // Filling happens during construction, so source.Stations must already be loaded when
            // the linker is created.
            LinkerFill(source.Stations);
        }

        /// <summary>
        /// Adjusts a single entity before linking: formats its address, carries the deleted state,
        /// drops contact strings that fail validation for two sender types, and for FbsSelvotor XML
        /// overwrites most fields with the stored values.
        /// </summary>
        protected override void Corrections(ImportStationEntity entity)
        {
            var address = entity.Item.AddressDto;
            if (address != null)
            {
                // The townships are only materialised if the down-import branch builds a
                // DtoAddressDataProvider from them.
                var townships = Source.Townships.Select(x => x.Item);
                // A down import with a building type resolves the address against the imported
                // townships; every other case uses the domain provider.
                if (WizardSettings.IsDownImport &&
                    address.BuildingTypeDto != null)
                {
                    var provider = new DtoAddressDataProvider(address, townships);
                    entity.Item.StationAddress = address.ToEntity().ToAddressString(provider);
                }
                else
                {
                    entity.Item.StationAddress = address.ToEntity().ToAddressString(new DomainAddressDataProvider());
                }
            }
            // Deletion is sticky: an entity already marked deleted stays deleted, and otherwise it
            // takes the item's own flag.
            if (!entity.IsDeleted) entity.IsDeleted = entity.Item.IsDeleted;
            // The second argument is the stored record's IsDeleted, or false when no database item
            // is attached.
            TryHideDeleted(ref entity, entity.With(c => c.DbItem).Return(c => c.IsDeleted, false));
            //Очищаем некорректные контакты для старого формата
            if (WizardSettings.Sender == ImportSenderType.FbsOava || WizardSettings.Sender == ImportSenderType.FbsSelvotor)
            {
                // Mails is kept only when it is non-empty and passes IsEmailsString; a null or
                // invalid value becomes an empty string.
                entity.Item.Mails = !(!String.IsNullOrEmpty(entity.Item.Mails) && DataValidators.IsEmailsString(entity.Item.Mails))
                    ? String.Empty
                    : entity.Item.Mails;
                // Phones follows the same rule with IsPhonesString.
                entity.Item.Phones = !(!String.IsNullOrEmpty(entity.Item.Phones) && DataValidators.IsPhonesString(entity.Item.Phones))
                    ? String.Empty
                    : entity.Item.Phones;
            }
            if (WizardSettings.Sender == ImportSenderType.FbsOava && Key.IsValnoren)
            {
                entity.Item.ExamForm = ExamForm.NoMatter;
            }
            // For FbsSelvotor XML with a stored record, these fields are replaced by the database
            // values, which also discards the StationAddress computed above.
            if (WizardSettings.Sender == ImportSenderType.FbsSelvotor &&
                entity.ImportSource.SourceType == SourceType.FbsXml && entity.DbItem != null)
            {
                entity.Item.StationAddress = entity.DbItem.StationAddress;
                entity.Item.Address = entity.DbItem.Address;
                entity.Item.TimeZoneId = entity.DbItem.TimeZoneId;
                entity.Item.StationName = entity.DbItem.StationName;
                entity.Item.StationCode = entity.DbItem.StationCode;
                entity.Item.Phones = entity.DbItem.Phones;
                entity.Item.Mails = entity.DbItem.Mails;
                entity.Item.IsTOM = entity.DbItem.IsTOM;
                entity.Item.Area = entity.DbItem.Area;
                entity.Item.School = entity.DbItem.School;
                entity.Item.Government = entity.DbItem.Government;
                entity.Item.PCenter = entity.DbItem.PCenter;
                entity.Item.DeleteType = entity.DbItem.DeleteType;
                entity.Item.StationFlags = entity.DbItem.StationFlags;
                entity.Item.VideoControl = entity.DbItem.VideoControl;
                entity.Item.ExamFormInt = entity.DbItem.ExamFormInt;
            }
        }

        /// <summary>
        /// Attaches the stored record, subscribes the government, and then resolves the area,
        /// school and PCenter for the entity and for every other item that shares the same id.
        /// </summary>
        protected override void LinkItem(ImportStationEntity entity)
        {
            // The database item is attached first so that the parent lookups below see it.
            TryToAttachDbItem(ref entity);
            // The government's ProcessParents handler is attached to the item's OnProcessParents
            // event.
            BindGovernment(entity, entity.Item, (item, government) => item.OnProcessParents += government.ProcessParents);
            // Only an unresolved AreaDto triggers a lookup, and items already filled by an earlier
            // pass skip it.
            if (entity.Item.AreaDto == null)
            {
                var areaId = entity.Item.Area;
                var area = TryFindArea(ref entity, ref _areasIds, areaId, false);
                if (area != null)
                {
                    // One lookup serves every item with the same area id; three stations in one
                    // area need one TryFindArea call, and the other two are filled here.
                    foreach (var db in Items.Where(c => c.Item.Area == areaId))
                    {
                        ImportStationEntity item = db;
                        item.Item.AreaDto = area.Item;
                        // Excluding the area cascades to its stations, and processing a station's
                        // parents also runs the area's ProcessParents.
                        area.Item.OnExclude += item.ExcludeLeafs;
                        item.OnProcessParents += area.ProcessParents;
                    }
                }
            }
            // School is optional, so a station with no School id is skipped here.
            if (entity.Item.SchoolDto == null && entity.Item.School != null)
            {
                var schoolId = entity.Item.School.Value;
                var school = TryFindSchool(ref entity, ref _schoolsIds, schoolId, true);
                if (school != null)
                {
                    foreach (var db in Items.Where(c => c.Item.School == schoolId))
                    {
                        ImportStationEntity item = db;
                        item.Item.SchoolDto = school.Item;
                    }
                }
                else
                {
                    // When the school is not found, the reference is cleared on every item that
                    // shares it, so these items no longer point at a missing school and are not
                    // looked up again.
                    foreach (var db in Items.Where(c => c.Item.School == schoolId))
                    {
                        ImportStationEntity item = db;
                        item.Item.School = null;
                    }
                }
            }
            // PCenter follows the same pattern as School: it is resolved for all items sharing the
            // id, or cleared when it is not found.
            if (entity.Item.PCenterDto == null && entity.Item.PCenter != null)
            {
                var pcenterId = entity.Item.PCenter.Value;
                var pcenter = TryFindPCenter(ref entity, ref _pcentersIds, pcenterId, true);
                if (pcenter != null)
                {
                    foreach (var db in Items.Where(c => c.Item.PCenter == pcenterId))
                    {
                        ImportStationEntity item = db;
                        item.Item.PCenterDto = pcenter.Item;
                    }
                }
                else
                {
                    foreach (var db in Items.Where(c => c.Item.PCenter == pcenterId))
                    {
                        ImportStationEntity item = db;
                        item.Item.PCenter = null;
                    }
                }
            }
        }

        /// <summary>
        /// When replace is set, the source's station list becomes the linked set, and then
        /// subsidiary linkers run in the order PCenters, areas, schools, each restricted to the ids
        /// collected during LinkItem.
        /// </summary>
        protected override void AfterLink(HashSet<ImportStationEntity> items, bool replace)
        {
            if (replace) Source.Stations = items.ToList();
            if (_pcentersIds.Count > 0)
            {
                var linker = new PCentersLinker(Source, ImportGroup.SubsidiaryComponent, false);
                linker.Link(Source.PCenters.Where(c => _pcentersIds.Contains(c.DtoId)).ToList(), false);
            }
            if (_areasIds.Count > 0)
            {
                var linker = new AreasLinker(Source, ImportGroup.SubsidiaryComponent, false);
                linker.Link(Source.Areas.Where(c => _areasIds.Contains(c.DtoId)).ToList(), false);
            }
            if (_schoolsIds.Count > 0)
            {
                var linker = new SchoolsLinker(Source, ImportGroup.SubsidiaryComponent, false);
                linker.Link(Source.Schools.Where(c => _schoolsIds.Contains(c.DtoId)).ToList(), false);
            }
        }

        /// <summary>
        /// Loads the stored stations that match the imported ones, then stations that other
        /// imported tables refer to, and optionally the stations under schools that are permanently
        /// deleted.
        /// </summary>
        public override void FillExists()
        {
            var stationsIds = new HashSet<Guid>(); //Набор ППЭ для выбора под них сущностей
            var governmentsIds = new HashSet<Guid>(); //Набор ОМСУ под которыми могут быть ППЭ
            // Only items that are neither Forced nor Linked still need a database match.
            stationsIds.UnionWith(Items.Where(c => !c.Forced && !c.Linked).Select(c => c.DtoId));
            governmentsIds.UnionWith(Items.Where(c => !c.Forced && !c.Linked).Select(c => c.Item.Government));
            // Above 100 ids, one query by government fetches candidates, which are then filtered
            // by id. Whatever is still missing is fetched by id below; for example, if 140 of 150
            // are found by government, only 10 ids go to the second query.
            if (stationsIds.Count > 100)
            {
                ExistsItems.UnionWith(new StationsDtoQuery().FindAll(governmentsIds, FindType.ByGovernmentId).Where(c => stationsIds.Contains(c.DtoID)));
            }
            var foundIds = new HashSet<Guid>();
            foundIds.UnionWith(ExistsItems.Keys.Select(c => c.DtoID));
            var newIds = stationsIds.Where(c => !foundIds.Contains(c));
            ExistsItems.UnionWith(new StationsDtoQuery().FindAll(newIds));
            //Ищем ППЭ которые есть в ведомостях распределения членов штаба по ППЭ, в ведомостях участников в ППЭ,
            //в ведомостях распределения волонтёров, в ведомостях распределения по ППЭ
            //в ведомостях распределения аудиторий ППЭ, в ведомостях распределения протоколов в ППЭ, 
            //в ведомостях распределения посадочных мест в ППЭ, в свойствах ППЭ
            var stationsFromNotEmpty = new HashSet<Guid>();
            // Member assignments always count, while the other tables are consulted only when
            // import planning is allowed.
            stationsFromNotEmpty.UnionWith(Source.StationWorkerOnStation.Where(c => c.Item.WorkerType == WorkerType.Member).Select(c => c.Item.Station));
            if (LinkerBase<ImportStationEntity, StationsDto, Guid>.WizardSettings.AllowImportPlanning)
            {
                stationsFromNotEmpty.UnionWith(Source.StationWorkerOnStation.Where(c => c.Item.WorkerType == WorkerType.Volunteer).Select(c => c.Item.Station));
                stationsFromNotEmpty.UnionWith(Source.ParticipantsExamsOnStation.Select(c => c.Item.Station));
                stationsFromNotEmpty.UnionWith(Source.StationWorkerOnExam.Select(c => c.Item.Station));
                stationsFromNotEmpty.UnionWith(Source.StationsExams.Select(c => c.Item.Station));
                // Auditory rows with an empty station id are ignored.
                stationsFromNotEmpty.UnionWith(Source.StationExamAuditory.Where(c => c.Item.Station != Guid.Empty).Select(c => c.Item.Station));
                stationsFromNotEmpty.UnionWith(Source.ParticipantsExamPlacesOnStation.Select(c => c.Item.Station));
                stationsFromNotEmpty.UnionWith(Source.ParticipantsVerbalExamPlacesOnStation.Select(c => c.Item.Station));
                stationsFromNotEmpty.UnionWith(Source.StationProperties.Select(c => c.Item.Station));
            }
            var stationsFromItems = new HashSet<Guid>();
            stationsFromItems.UnionWith(Items.Select(c => c.DtoId));
            stationsFromNotEmpty.ExceptWith(stationsFromItems);
            //Вычитаем те, что загружены из экспорта, т.к. они точно пришли от верного отправителя
            var forInsert = new HashSet<StationsDto>();
            if (stationsFromNotEmpty.Count > 0)
            {
                // Stations that are referenced elsewhere but absent from the import are loaded
                // from the database into the source.
                forInsert.UnionWith(new StationsDtoQuery().FindAll(stationsFromNotEmpty));
                InsertExistentsInSource(forInsert, false, true);
            }
            if (WizardSettings.AllowPermanentDeletion)
            {
                //Грузим ППЭ из школ, которые перманетно удалены 
                forInsert.Clear();
                // Deferred query: it is evaluated inside FindAll.
                var schoolsIds = Source.Schools
                                        .Where(c => c.IsDeletedPermanently)
                                        .Select(c => c.DtoId);
                forInsert.UnionWith(new StationsDtoQuery().FindAll(schoolsIds, FindType.BySchoolId));
                // Stations already present as items are removed, compared by StationsDto equality.
                forInsert.ExceptWith(Items.Select(c => c.Item));
                InsertExistentsInSource(forInsert, false, false);
                //И добварляем их в наборы
                var insertedIds = new HashSet<Guid>();
                insertedIds.UnionWith(forInsert.Select(c => c.DtoID));
                // Newly inserted entities are also added to Source.Stations if they are not there
                // yet.
                foreach (var item in Items.Where(c => insertedIds.Contains(c.DtoId)))
                {
                    if (!Source.Stations.Contains(item)) Source.Stations.Add(item);
                }
            }
        }

        /// <summary>
        /// Loads the stored stations whose code matches an active imported station under a
        /// different id, so duplicate codes become visible. For example, if imported A has code 5
        /// and stored B (not imported) also has code 5, then B is inserted.
        /// </summary>
        public override void FillDuplicates(HashSet<ImportStationEntity> items)
        {
            // Deferred: this is re-evaluated on each use below.
            var stations = items.Where(c => c.IsNotBrokenHidden && !c.IsDeleted);
            var importedIds = new HashSet<Guid>();
            importedIds.UnionWith(items.Select(c => c.DtoId));
            var codes = new HashSet<CodeEntity>();
            codes.UnionWith(stations.Select(c => new CodeEntity() { CodeInt = c.Item.StationCode }));
            var intersection = new List<CodeEntity>();
            intersection.AddRange(DataSourceManager.StationsDbCodeEntities.Where(c => codes.Contains(c)));
            // The id check excludes the station's own record, and importedIds excludes records
            // that are already in the import.
            var ids = intersection
                .Where(c => stations.Any(x => c.Id != x.DtoId && c.CodeInt == x.Item.StationCode) && !importedIds.Contains(c.Id))
                .Select(c => c.Id)
                .Distinct()
                .ToArray();
            if (ids.Any())
            {
                var optional = new HashSet<StationsDto>(new StationsDtoQuery().FindAll(ids));
                InsertExistentsInSource(optional, false, false);
            }
        }

        /// <summary>
        /// Marks stations as permanently deleted. This covers non-exportable ids that still exist
        /// in the database, and exportable, not-mine ids that are stored as mine but are missing
        /// from every FbsXml source.
        /// </summary>
        public override void FillPermanentlyDeleted(HashSet<ImportStationEntity> items)
        {
            var importedIds = new HashSet<Guid>();
            importedIds.UnionWith(items.Select(c => c.DtoId));
            var existsInExportIds = new HashSet<Guid>();
            existsInExportIds.UnionWith(items.Where(c => c.ImportSource.SourceType == SourceType.FbsXml).Select(c => c.DtoId));
            var mineInDbIds = new HashSet<Guid>();
            mineInDbIds.UnionWith(RbdStations.GetAllMineIds());
            var allInDbIds = new HashSet<Guid>();
            allInDbIds.UnionWith(RbdStations.GetAllIds());
            var permanentlyDeletedIds = new HashSet<Guid>();
            permanentlyDeletedIds.UnionWith(Source.StationsIds
                .Where(c => !c.IsExportable && allInDbIds.Contains(c.DtoId)).Select(c => c.DtoId));
            permanentlyDeletedIds.UnionWith(Source.StationsIds
                .Where(c => c.IsExportable && !c.IsMine && mineInDbIds.Contains(c.DtoId) && !existsInExportIds.Contains(c.DtoId))
                .Select(c => c.DtoId));
            // Stations that are already imported are not queried again, but they are still marked
            // by the loop below.
            var ids = permanentlyDeletedIds.Except(importedIds);
            var forInsert = new HashSet<StationsDto>();
            forInsert.UnionWith(new StationsDtoQuery().FindAll(ids));
            InsertExistentsInSource(forInsert, false, false);
            // Each item in the set is locked, deleted permanently as obsolete, annotated with a
            // message, and added to the source's stations if it is missing.
            foreach (var item in Items.Where(c => permanentlyDeletedIds.Contains(c.DtoId)))
            {
                item.IsLockedInInterface = true;
                item.IsChanged = true;
                item.IsDeleted = true;
                item.IsDeletedPermanently = true;
                item.Item.DeleteType = DeleteType.DeletedAsObsolete;
                item.AddInfo($"Коррекция устаревших данных! ППЭ более не экспортируется в данный {(Key.IsMoyo ? "МСУ" : "ОО")}.");
                if (!Source.Stations.Contains(item)) Source.Stations.Add(item);
            }
        }
    }
}
