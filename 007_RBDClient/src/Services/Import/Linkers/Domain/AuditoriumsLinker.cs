/*
 * Links imported auditorium records to their database counterparts and to their stations, and
 * decides which auditoriums from the database must join the import. FillExists first loads
 * database records matching the surrogate keys of the file's unlinked items. It then loads records
 * referenced only by other import sections and adds them to the source. Under the correction and
 * permanent-deletion settings, it marks station auditoriums that are absent from the file for
 * deletion. Corrections assigns ids to new records and, for one sender type, stops seat grids from
 * shrinking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using TORNETOR.Client.Common;
using TORNETOR.Client.Dto;
using RBD.Client.Extensions;
using RBD.Client.Domain.DtoQueries;
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    public class AuditoriumsLinker : LinkerBase<ImportEntity<AuditoriumsDto>, AuditoriumsDto, Guid>
    {
        public AuditoriumsLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            // The linker fills itself from the source's auditorium list as soon as it is
            // constructed.
            LinkerFill(source.Auditoriums);
        }

        protected override void BeforeLink(HashSet<ImportEntity<AuditoriumsDto>> items, bool replace)
        {
            // _stations_dict is cleared only in a non-replace pass; a replace pass keeps its
            // current value.
            if (replace == false)
            {
                _stations_dict = null;
            }
        }

        protected override void LinkItem(ImportEntity<AuditoriumsDto> entity)
        {
            // Any DeleteType other than None in the imported item counts as deleted.
            entity.IsDeleted = entity.Item.DeleteType != DeleteType.None;

            TryToAttachDbItem(ref entity);

            // The flag is true only when a database item is attached and its own DeleteType is not
            // None; with no DbItem, Return falls back to false.
            TryHideDeleted(ref entity, entity.With(c => c.DbItem).Return(c => c.DeleteType != DeleteType.None, false));

            // Each station found for the item gets its ProcessParents subscribed to the item's
            // OnProcessParents event.
            BindStations(entity, entity.Item, (item, station) => item.OnProcessParents += station.ProcessParents);
        }

        protected override void AfterLink(HashSet<ImportEntity<AuditoriumsDto>> items, bool replace)
        {
            // A replace pass writes the linked set back as the source list; otherwise places for
            // the linked auditorium ids are loaded from the database.
            if (replace) Source.Auditoriums = items.ToList();
            else DataSourceHelper.GetPlacesByAuditoriumsFromDb(Source, items.Select(c => c.DtoId));
        }

        public override void FillExists()
        {
            //
            //добавление существующих объектов по первичному ключу
            //
            var ksExistsSur = new HashSet<AuditoriumSurrogateKey>();
            // Only items that are neither Forced nor already Linked are looked up by their primary
            // surrogate key.
            ksExistsSur.UnionWith(Items.Where(c => !c.Forced && !c.Linked).Select(c => c.Item.AuditoriumSurrogateKey));

            ExistsItems.UnionWith(new AuditoriumsDtoQuery().FindAllBySurrogateKeys(ksExistsSur));

            //
            //добавление ВСЕХ объектов по вторичным признакам и объектов, не попавших в файл
            //
            var ksSur = new HashSet<AuditoriumSurrogateKey>();
            ksSur.UnionWith(Source.AuditoriumsSubjects.Select(c => c.Item.AuditoriumSurrogateKey));

            if (WizardSettings.AllowImportPlanning)
            {
                // Keys from the planning sections are added only when AllowImportPlanning is set;
                // worker-on-exam rows may carry no auditorium, so null keys are filtered out.
                ksSur.UnionWith(Source.StationExamAuditory.Select(c => c.Item.AuditoriumSurrogateKey));
                ksSur.UnionWith(Source.StationWorkerOnExam.Where(c => c.Item.AuditoriumSurrogateKey != null).Select(c => c.Item.AuditoriumSurrogateKey));
                ksSur.UnionWith(Source.ParticipantsExamPlacesOnStation.Select(c => c.Item.AuditoriumSurrogateKey));
                ksSur.UnionWith(Source.ParticipantsVerbalExamPlacesOnStation.Select(c => c.Item.AuditoriumSurrogateKey));
            }
            
            //Убираем аудитории, которые уже есть в импорте
            var usedAuditoriumsKeys = Items.Select(c => c.Item.AuditoriumSurrogateKey);
            // Keys already present in the import are removed, so the query fetches only
            // auditoriums that are referenced elsewhere but missing from the file.
            ksSur.ExceptWith(usedAuditoriumsKeys);

            HashSet<AuditoriumsDto> addedItems = new HashSet<AuditoriumsDto>();
            // The database query is skipped when no such keys remain.
            if (ksSur.Count > 0)
            {
                addedItems.UnionWith(new AuditoriumsDtoQuery().FindAllBySurrogateKeys(ksSur));
                InsertExistentsInSource(addedItems, false, true);
            }

            //
            //Коррекция и подсветка на удаление из БД записей по ВСЕМ аудиториям школ из файла / РЦОИ
            //
            if (WizardSettings.AllowAuditoriumsCorrection)
            {
                addedItems.Clear();
                var ids = Source.Stations.Where(c => !c.IsDeleted).Select(c => c.DtoId);
                // This collects every non-deleted database auditorium of the non-deleted stations,
                // minus those whose Dto already appears in Items.
                addedItems.UnionWith(new AuditoriumsDtoQuery().FindAll(ids, FindType.ByStationId).Where(c => !c.IsDeleted));
                addedItems.ExceptWith(Items.Select(c => c.Item));
                InsertExistentsInSource(addedItems, false, false);
                var correctIds = new HashSet<AuditoriumSurrogateKey>();
                correctIds.UnionWith(addedItems.Select(c => c.AuditoriumSurrogateKey));
                foreach (var entity in Items.Where(c => correctIds.Contains(c.Item.AuditoriumSurrogateKey)))
                {
                    entity.IsChanged = true;
                    entity.IsDeleted = true;
                    entity.IsDeletedCorrection = true;
                    entity.Item.DeleteType = DeleteType.RaschPrnConflictsRemove;
                    entity.AddInfo("Аудитория отсутствует в аудиторном фонде импорта и предлагается для удаления из БД РЦОИ");
                    // The Contains check keeps an entity from being added to the source list
                    // twice.
                    if (!Source.Auditoriums.Contains(entity))
                        Source.Auditoriums.Add(entity);
                }
            }

            //
            //Коррекция и подсветка на НАВСЕГДА случаев, когда при вторичной привязке из БД достается запись, не содержащаяся в других областях импорта
            //
            if (WizardSettings.AllowPermanentDeletion)
            {
                addedItems.Clear();
                var ids = Source.Stations.Where(c => c.IsDeletedPermanently).Select(c => c.DtoId);
                // Unlike the correction branch, auditoriums are not filtered by IsDeleted here, so
                // records of permanently deleted stations are taken whatever their state.
                addedItems.UnionWith(new AuditoriumsDtoQuery().FindAll(ids, FindType.ByStationId));
                addedItems.ExceptWith(Items.Select(c => c.Item));
                InsertExistentsInSource(addedItems, false, false);
                var newIds = new HashSet<AuditoriumSurrogateKey>();
                newIds.UnionWith(addedItems.Select(c => c.AuditoriumSurrogateKey));
                foreach (var entity in Items.Where(c => newIds.Contains(c.Item.AuditoriumSurrogateKey)))
                {
                    // These entities are locked in the interface as well as marked for permanent
                    // deletion.
                    entity.IsLockedInInterface = true;
                    entity.IsChanged = true;
                    entity.IsDeleted = true;
                    entity.IsDeletedPermanently = true;
                    entity.Item.DeleteType = DeleteType.RaschPrnConflictsOrigin;
                    entity.AddInfo(string.Format("Коррекция устаревших данных! Извлечена по вторичным признакам."));
                    if (!Source.Auditoriums.Contains(entity))
                        Source.Auditoriums.Add(entity);
                }
            }
        }

        protected override void Corrections(ImportEntity<AuditoriumsDto> entity)
        {
            base.Corrections(entity);

            if (entity.IsNew)
            {
                // A new entity receives a freshly generated Guid as its id.
                entity.DtoId = Guid.NewGuid();
            }

            if (WizardSettings.Sender == ImportSenderType.IsildropFromRC && entity.DbItem != null)
            {
                // For this sender, counts never drop below the database values. For example, an
                // import with 5 rows against 6 in the database is reset to 6, and an info message
                // is added.
                if (entity.Item.RowsCount < entity.DbItem.RowsCount)
                {
                    entity.Item.RowsCount = entity.DbItem.RowsCount;
                    entity.AddInfo("Уменьшение количества рядов заблокировано");
                }
                if (entity.Item.ColsCount < entity.DbItem.ColsCount)
                {
                    entity.Item.ColsCount = entity.DbItem.ColsCount;
                    entity.AddInfo("Уменьшение количества посадочных мест в ряду заблокировано");
                }
            }
        }
    }
}
