using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Common.Entity;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Client.Services.Import.Messaging;
using RBD.Common.Enums;
using RBD.Common.Interfaces;
using RBD.Client.Interfaces;
using Castle.ActiveRecord;
using NHibernate.Criterion;

namespace RBD.Client.Services.Import.Linkers.Base
{
    /// <summary>
    /// Базовый класс для загрузки объектов с привязкой к вышестоящим
    /// </summary>
    public abstract partial class LinkerBase<TEntity, TEntityDto, TKeyType> : ILinker
        where TEntity : ImportEntity<TEntityDto>, new()
        where TEntityDto : DtoBase
    {

        /// <summary>
        /// Попытка соединения с соответствующим объектом в справочнике 
        /// </summary>
        /// <param name="source">Коллекция для выборки</param>
        /// <param name="entityId">идентификатор объекта</param>
        /// <param name="entity">Текущая привязываемая сущность из файла загрузки</param>
        /// <param name="isNull">Является ли объект эелемента справочника необязательным</param>
        /// <param name="action">Описание групп (для сообщений об ошибках)</param>
        /// <param name="predicate">Условия для выборки объекта (исключая Code)</param>
        /// <param name="criteria">Условия для выборки бизнес объекта</param>
        public RBD.Client.Common.Entity.Tuple<TDto, bool> GetDto<TDto, TDomain>(IEnumerable<TDto> source, object entityId, ref TEntity entity, bool isNull, string action = null, Func<TDto, bool> predicate = null, params ICriterion[] criteria)
            where TDto : DtoBase
            where TDomain : ActiveRecordBase<TDomain>
        {
            // The lookup and binding are handed to the shared linker manager; this wrapper only
            // supplies the entity's type arguments.
            return LinkerManager.LinkDto<TEntity, TEntityDto, TDto, TDomain>(source, entityId, ref entity, isNull, action, predicate, criteria);
        }

        /// <summary>
        /// Попытка соединения с соответствующим объектом в справочнике 
        /// </summary>
        /// <param name="source">Словарь для выборки</param>
        /// <param name="key">Ключ объекта</param>
        /// <param name="entity">Текущая привязываемая сущность из файла загрузки</param>
        /// <param name="isNull">Является ли объект эелемента справочника необязательным</param>
        /// <param name="domainExpression">Условия для выборки бизнес объекта</param>
        public RBD.Client.Common.Entity.Tuple<TDto, bool> GetDtoFromDictionary<TDtoEntity, TDto, TDomain, TKey>(Dictionary<TKey, TDtoEntity> source, TKey key, ref TEntity entity, bool isNull, ICriterion[] domainExpression, DetachedCriteria dCriteria)
            where TDtoEntity : ImportEntity<TDto>
            where TDto : DtoBase
            where TDomain : ActiveRecordBase<TDomain>
        {
            // dCriteria is passed through to the manager next to domainExpression as an extra
            // query on the domain object.
            return LinkerManager.GetDtoFromDictionary<TEntity, TEntityDto, TDtoEntity, TDto, TDomain, TKey>(source, key, ref entity, isNull, domainExpression, dCriteria);
        }

        /// <summary>
        /// Проверка обязательного поля на пустоту
        /// </summary>
        public void CheckMandatoryField(ref TEntity entity, string text, string fieldName)
        {
            // A broken entity gets no further messages, so only the first empty mandatory field is
            // reported for each entity.
            if (!entity.IsBroken && string.IsNullOrEmpty(text))
            {
                entity.AddInfo(string.Concat("Не заполнено обязательное поле - ", fieldName));
                // Setting IsBroken here also stops later calls for other fields from adding
                // messages.
                entity.IsBroken = true;
            }
        }

        /// <summary>
        /// Удаление новых элементов (удалнных в файле импорта)
        /// которых нет в БД
        /// </summary>
        /// <param name="entity">Сущность для проверки</param>
        /// <param name="isDeletedInDb">Признак удаления объекта в БД</param>
        public bool TryHideDeleted(ref TEntity entity, bool isDeletedInDb)
        {
            // && binds tighter than ||, so an entity is hidden when it is new and deleted in the
            // file, or when it has a database match and is deleted both in the file and in the
            // database.
            if (entity.IsNew && entity.IsDeleted || entity.DbItem != null && entity.IsDeleted && isDeletedInDb)
            {
                // Entities deleted permanently or by correction are never hidden, so that deletion
                // stays visible and is still processed.
                if (entity.IsDeletedPermanently)
                    return false;
                
                if (entity.IsDeletedCorrection)
                    return false;

                if (entity.IsNew)
                    entity.AddWarning("Исключен как новый и удаленный", false);
                else 
                    entity.AddWarning("Исключен как существующий и удаленный", false);

                // The warning is added before hiding so the reason stays attached to the entity
                // once it is no longer shown.
                entity.IsHidden = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Попытка найти и привязать к сущности объект из БД
        /// </summary>
        /// <param name="entity">Привязанная сущность импорта</param>
        public virtual void TryToAttachDbItem(ref TEntity entity)
        {
            // Records from an external sender are always treated as new and are never matched
            // against database rows.
            if (WizardSettings.Sender == ImportSenderType.EXTERNAL)
            {
                entity.IsNew = true;
                return;
            }
            // Planning sources are left as they are; their database items come through the
            // planning merge instead of this lookup.
            if (entity.ImportSource.SourceType != SourceType.Planning)
            {
                // The default is new; it is cleared only when ExistsItems has an entry for this
                // DTO, so the lookup relies on the DTO's equality and hash code.
                entity.IsNew = true;
                TEntityDto mathced;
                var find = ExistsItems.TryGetValue(entity.Item, out mathced);

                if (find)
                {
                    entity.IsNew = false;
                    // The matched value from ExistsItems, not the imported DTO, becomes DbItem.
                    entity.DbItem = mathced;
                }
            }


        }



        /// <summary>
        /// Loads the stored objects that match the imported ones: each linker fills ExistsItems or
        /// inserts the stored objects into the source.
        /// </summary>
        public abstract void FillExists();

        /// <summary>
        /// Заполнение объектов существующих в БД и файле импорта
        /// </summary>
        private void FillExistsItemsFromDb()
        {
            // This wrapper only calls FillExists.
            FillExists();
        }

        /// <summary>
        /// Добавление отсутствующих требуемых объектов из БД, которые присутствуют в существующих объектах планирования.
        /// </summary>
        /// <param name="existents">Существующие объекты в БД для добавления</param>
        public void InsertExistentsInSource(IEnumerable<TEntityDto> existents)
        {
            InsertExistentsInSource(existents, true);
        }

        /// <summary>
        /// Добавление отсутствующих требуемых объектов из БД, которые присутствуют в существующих объектах планирования.
        /// </summary>
        /// <param name="existents">Существующие объекты в БД для добавления</param>
        /// <param name="markNotFoundAsDeleted">Признак отметки всех объектов планирования не найденных в файле импорта как удаленные</param>
        public void InsertExistentsInSource(IEnumerable<TEntityDto> existents, bool markNotFoundAsDeleted)
        {
            InsertExistentsInSource(existents, markNotFoundAsDeleted, false);
        }

        /// <summary>
        /// Добавление отсутствующих требуемых объектов из БД, которые присутствуют в существующих объектах планирования.
        /// </summary>
        /// <param name="existents">Существующие объекты в БД для добавления</param>
        /// <param name="markNotFoundAsDeleted">Признак отметки всех объектов планирования не найденных в файле импорта как удаленные</param>
        public void InsertExistentsInSource(Dictionary<TEntityDto, TEntityDto> existents, bool markNotFoundAsDeleted)
        {
            // Only the dictionary keys are used; its values are ignored.
            InsertExistentsInSource(existents.Keys, markNotFoundAsDeleted, false);
        }


        /// <summary>
        /// Добавление отсутствующих требуемых объектов из БД в копию источника (Items): каждый из них связывание находит
        /// в ExistsItems (и объект файла, который есть в БД, не новый); объект, которого там ещё нет, входит как объект
        /// из БД; помеченный удалённым, если он не найден в файле импорта, и принудительным, если он взят из БД лишь как
        /// дополнение к объектам импорта (такие FillExists больше не ищет в БД).
        /// </summary>
        /// <param name="existents">Существующие объекты в БД для добавления</param>
        /// <param name="markNotFoundAsDeleted">Признак отметки добавляемых объектов, не найденных в файле импорта, как удаленных</param>
        /// <param name="isDbAddon">Признак объектов, добавленных из БД как дополнение к объектам импорта</param>
        public void InsertExistentsInSource(IEnumerable<TEntityDto> existents, bool markNotFoundAsDeleted, bool isDbAddon)
        {
            var present = new HashSet<TEntityDto>(Items.Select(c => c.Item));
            foreach (var dto in existents)
            {
                if (dto == null)
                    continue;
                if (!ExistsItems.ContainsKey(dto))
                    ExistsItems.Add(dto, dto);
                if (!present.Add(dto))
                    continue;

                var entity = markNotFoundAsDeleted
                    ? dto.ToAutoDeletedEntity<TEntityDto, TEntity>()
                    : dto.ToImportEntity<TEntityDto, TEntity>();
                entity.Forced = isDbAddon;
                Items.Add(entity);
            }
        }

        /// <summary>
        /// Объединение объектов файла импорта с существующими объектами планирования  (удаление объекта планирования не найденного в файле)
        /// с разметкой объектов планирования не найденных в файле импорта как "удаленные".
        /// </summary>
        /// <param name="planningItems">Объекты планирования для объединения</param>
        protected void MergePlanningItemsInSource(HashSet<TEntityDto> planningItems, HashSet<TEntityDto> deletedItems)
        {
            MergePlanningItemsInSource(planningItems, deletedItems, true);
        }

        /// <summary>
        /// Объединение объектов файла импорта с существующими объектами планирования  (удаление объекта планирования не найденного в файле)
        /// с разметкой объектов планирования не найденных в файле импорта как "удаленные".
        /// </summary>
        /// <param name="planningItems">Объекты планирования для объединения</param>
        /// <param name="markNotFoundAsDeleted">Признак отметки всех объектов планирования не найденных в файле импорта как удаленные</param>
        protected void MergePlanningItemsInSource(HashSet<TEntityDto> planningItems, HashSet<TEntityDto> deletedItems, bool markNotFoundAsDeleted)
        {
            // The message and the flagging run only when there are deleted items, but the set
            // difference and both inserts below always run, even when both sets are empty.
            if (deletedItems.Count > 0)
            {
                MessageManager.SendInfoMessage(string.Format("Извлечено объектов по удалнным объектам сбора - {0}, Остальных обектов - {1}", deletedItems.Count, planningItems.Count));

                // Every stored item whose DTO is in deletedItems is marked both deleted and
                // changed, so the save step treats it as a removal to persist rather than an
                // untouched row.
                foreach (var source in Items.Where(m => deletedItems.Contains(m.Item)))
                    source.IsDeleted = source.IsChanged = true;
            }

            // deletedItems is removed from planningItems before either insert, so an item present
            // in both sets is inserted only once, as a deleted item, and is never also marked as
            // not found.
            planningItems.ExceptWith(deletedItems);
            // Items not found in the file are marked deleted only when the wizard settings allow
            // planning import and the caller asked for it; otherwise live planning items are added
            // without that marking.
            InsertExistentsInSource(planningItems, WizardSettings.AllowImportPlanning && markNotFoundAsDeleted);
            // Deleted items go through the overload that always marks missing items as deleted,
            // whatever the settings say.
            InsertExistentsInSource(deletedItems);
        }

        /// <summary>
        /// Попытка привязать данные к существующим реквизитам
        /// </summary>
        private void BindingItem(TEntity entity)
        {
            // The checks are independent ifs rather than else-ifs, so a DTO that implements
            // several interfaces is bound for each of them in this order.
            if (entity.Item is RegionDtoBase)
            {
                BindRegion(entity, entity.Item as RegionDtoBase);
            }

            if (entity.Item is IDtoWithDocument)
            {
                BindDocument(entity, entity.Item as IDtoWithDocument);
            }
            if (entity.Item is IDtoWithSubject)
            {
                BindSubject(entity, entity.Item as IDtoWithSubject);
            }
            if (entity.Item is IDtoWithWave)
            {
                BindWave(entity, entity.Item as IDtoWithWave);
            }
            if (entity.Item is IDtoWithExam)
            {
                BindExam(entity, entity.Item as IDtoWithExam);
            }
            if (entity.Item is IDtoWithSchemeVersion)
            {
                BindSchemeVersion(entity, entity.Item as IDtoWithSchemeVersion);
            }
            if (entity.Item is IDtoWithWorkerPosition)
            {
                BindWorkerPositions(entity, entity.Item as IDtoWithWorkerPosition);
            }
            if (entity.Item is IDtoWithAddress)
            {
                var location = entity.Item as IDtoWithAddress;
                BindAddress(entity, location, location.Address);
            }
            // A DTO that implements both address interfaces has its address bound twice.
            if (entity.Item is IDtoWithAddressNullable)
            {
                var location = entity.Item as IDtoWithAddressNullable;
                BindAddress(entity, location, location.Address);
            }
            if (entity.Item is IDtoWithAddressType)
            {
                BindAddressType(entity, (entity.Item as IDtoWithAddressType));
            }
        }

        #region Properties

        /// <summary>
        /// Each access resolves from the container again, so the lifetime of the returned instance
        /// depends on how it is registered there.
        /// </summary>
        protected ILocker Locker
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<ILocker>();
            }
        }

        /// <summary>
        /// These static managers resolve from the wizard container on every access and are shared
        /// by all linker types.
        /// </summary>
        public static WizardDataSourceManager DataSourceManager
        {
            get
            {
                return WizardManagers.GetManager.Resolve<WizardDataSourceManager>();
            }
        }

        public static WizardMessageManager MessageManager
        {
            get
            {
                return WizardManagers.GetManager.Resolve<WizardMessageManager>();
            }
        }

        static WizardLinkerDataManager LinkerManager
        {
            get
            {
                return WizardManagers.GetManager.Resolve<WizardLinkerDataManager>();
            }
        }

        public static WizardSettingsManager WizardSettings
        {
            get
            {
                return WizardManagers.GetManager.Resolve<WizardSettingsManager>();
            }
        }

        public static IKeyCode Key
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }

        protected static IConfigService ConfigService
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IConfigService>();
            }
        }

        #endregion

    }
}
