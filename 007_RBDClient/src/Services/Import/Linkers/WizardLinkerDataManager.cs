/*
 * Resolves references from imported entities to related DTOs during the import wizard. Each lookup
 * first searches the data already read from the import source, then falls back to the database
 * through ActiveRecord queries, and the returned tuple's flag tells which path was used. Missing
 * or unresolved references add errors to the current entity and may mark it broken. Both lookup
 * methods share the same validation, database fallback and error handling, and they differ only in
 * how the in-memory source is searched.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto.Interfaces;
using NHibernate.Criterion;
using RBD.Client.Common.Entity;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Client.Services.Import.Messaging;
using RBD.Common.Enums;
using Castle.ActiveRecord;

namespace RBD.Client.Services.Import.Linkers
{
	/// <summary>
	/// Устанавливает связи между сущностями для мастера импорта
	/// </summary>
	public class WizardLinkerDataManager
	{
		#region Properties

		public static WizardMessageManager MessageManager
		{
			get { return WizardManagers.GetManager.Resolve<WizardMessageManager>(); }
		}

		/// <summary>
		/// Resolved from the wizard's manager container on every access. It is read only to decide
		/// whether a not-found error is recorded for dictionary lookups.
		/// </summary>
		public static WizardSettingsManager WizardSettings
		{
			get { return WizardManagers.GetManager.Resolve<WizardSettingsManager>(); }
		}

		#endregion

        #region Methods

        /// <summary>
        /// Устанавливает ссылку на сущность базового уровня при импорте набиров
        /// </summary>
        /// <param name="source">Связанная сущность</param>
        /// <param name="entityId">ID сущности</param>
        /// <param name="entity">Текущая сущность</param>
        /// <param name="isNull">True - необязательная сущность</param>
        /// <param name="description">Описание</param>
        /// <param name="dtoExpression">Выражение поиска из источника экспорта</param>
        /// <param name="domainExpression">Выражение поиска из БД</param>
        public Tuple<TDto, bool> LinkDto<TEntity, TEntityDto, TDto, TDomain>(IEnumerable<TDto> source, 
            object entityId, ref TEntity entity, bool isNull, string description, 
            System.Func<TDto, bool> dtoExpression, params ICriterion[] domainExpression)
            where TEntity : ImportEntity<TEntityDto>
            where TEntityDto : DtoBase
            where TDto : DtoBase
            where TDomain : ActiveRecordBase<TDomain>
        {
            // An empty params array is turned into null so that the main overload does not treat
            // it as a criterion list. For example, a call with no criteria passes null for both
            // the criteria and dCriteria, so the database step falls back to FindById(entityId).
            return LinkDto<TEntity, TEntityDto, TDto, TDomain>(source, entityId, ref entity, isNull,
                description, dtoExpression, domainExpression != null && domainExpression.Length > 0 ? domainExpression : null, null);
        }

        /// <summary>
        /// Устанавливает ссылку на сущность базового уровня при импорте набиров
        /// </summary>
        /// <param name="source">Связанная сущность</param>
        /// <param name="entityId">ID сущности</param>
        /// <param name="entity">Текущая сущность</param>
        /// <param name="isNull">True - необязательная сущность</param>
        /// <param name="description">Описание</param>
        /// <param name="dtoExpression">Выражение поиска из источника экспорта</param>
        /// <param name="domainExpression">Выражение поиска из БД</param>
        /// <param name="dCriteria">Выражение сложного поиска</param>
        public Tuple<TDto, bool> LinkDto<TEntity, TEntityDto, TDto, TDomain>(IEnumerable<TDto> source, 
            object entityId, ref TEntity entity, bool isNull, string description, 
            System.Func<TDto, bool> dtoExpression, ICriterion[] domainExpression, DetachedCriteria dCriteria)
            where TEntity : ImportEntity<TEntityDto>
            where TEntityDto : DtoBase
            where TDto : DtoBase
            where TDomain : ActiveRecordBase<TDomain>
        {
            // A caller-supplied description overrides the description derived from the linked DTO
            // type. The two type descriptions are always computed for the error text.
            var dsc = description ?? typeof (TDto).GetDescription();
            var entityDsc = typeof(TEntityDto).GetDescription();
            var dtoDsc = typeof(TDto).GetDescription();
            // A required link with no id is an immediate failure: the entity gets an error, is
            // marked broken, and no lookup is attempted.
            if (entityId == null && !isNull)
            {
                entity.AddError(string.Format("Не указана обязательная связка - {0} ({1} -> {2}). Источник: {3}", dsc, entityDsc, dtoDsc, entity.With(x => x.ImportSource).Return(x => x.Name, "")), null);
                entity.IsBroken = true;
                return new Tuple<TDto, bool>(null, false);
            }
            // An optional link with no id returns an empty result silently, with no error and no
            // broken flag.
            if (entityId == null) return new Tuple<TDto, bool>(null, false);

            Tuple<TDto, bool> result = null;
            // When a custom predicate is given, it replaces the id match entirely. Otherwise the
            // source is matched by DtoID.Equals(entityId), so the boxed id must equal DtoID both
            // in value and in type.
            var domain = dtoExpression != null
                    ? source.FirstOrDefault(dtoExpression)
                    : source.FirstOrDefault(c => c.DtoID.Equals(entityId));
            if (domain == null)
            {
                TDomain dict = null;
                // Database lookup priority: a criterion array wins over dCriteria, and the
                // primary-key lookup is used only when neither is given.
                if (domainExpression != null || dCriteria != null)
                {
                    dict = domainExpression != null
                               ? FindByExpression<TDomain>(domainExpression)
                               : FindByCryteria<TDomain>(dCriteria);
                }
                else
                    dict = FindById<TDomain>(entityId);

                if (dict != null)
                {
                    // Item2 = true marks a DTO built from a database record. Item2 = false marks a
                    // DTO taken directly from the import source.
                    result = new Tuple<TDto, bool>(dict.ToDto<TDomain, TDto>(), true);
                }
            }
            else
                result = new Tuple<TDto, bool>(domain, false);

            // An unresolved link always adds an error, but it marks the entity broken only when
            // the link is required. Optional links therefore produce warnings that do not block
            // the entity.
            if (result == null)
            {
                if (!isNull)
                    entity.IsBroken = true;
                entity.AddError(string.Format("Не найдена указанная связка - {0} ({1} -> {2}). Источник: {3}", dsc, entityDsc, dtoDsc, entity.With(x => x.ImportSource).Return(x => x.Name, "")), null);
            }
            // The method never returns null. A failure is represented as (null, false), the same
            // shape as a skipped optional link.
            return result ?? new Tuple<TDto, bool>(null, false);
        }

        /// <summary>
        /// Выбирает сущности из выборки
        /// </summary>
        /// <typeparam name="TBaseEntity">Базовая текущая сущность</typeparam>
        /// <typeparam name="TBaseDto">Базовая Dto текущей сущности</typeparam>
        /// <typeparam name="TDtoEntity">Сущность Dto связи</typeparam>
        /// <typeparam name="TDto">Dto связи</typeparam>
        /// <typeparam name="TKeyType">Тип ключа</typeparam>
        /// <param name="source">Источник данных для поиска</param>
        /// <param name="key">Ключ</param>
        /// <param name="entity">Текущая сущность</param>
        /// <param name="isNull">Флаг необязательности, если false и не нашли - сущность помечается ошибочной</param>
        /// <param name="domainExpression">Выражения поиска из БД</param>
        /// <param name="dCriteria">Сложный запрос</param>
        public Tuple<TDto, bool> GetDtoFromDictionary<TBaseEntity, TBaseDto, TDtoEntity, TDto, TDomain, TKeyType>(
            Dictionary<TKeyType, TDtoEntity> source, TKeyType key, ref TBaseEntity entity, bool isNull, 
            ICriterion[] domainExpression, DetachedCriteria dCriteria)
            where TBaseEntity : ImportEntity<TBaseDto> 
            where TBaseDto : DtoBase
            where TDtoEntity : ImportEntity<TDto>
            where TDto : DtoBase
            where TDomain : ActiveRecordBase<TDomain>
        {
            // For a non-nullable value-type key, key == null is always false, so these null checks
            // only apply to reference or nullable key types.
            if (key == null && !isNull)
            {
                var dsc = typeof(TBaseDto).GetDescription();
                var dsc1 = typeof(TDto).GetDescription();
                entity.AddError(string.Format("Не указана обязательная связка - {0} ({1} -> {2}). Источник: {3}", dsc1, dsc, dsc1, entity.With(x => x.ImportSource).Return(x => x.Name, "")), null);
                entity.IsBroken = true;
                return new Tuple<TDto, bool>(null, false);
            }
            if (key == null) return new Tuple<TDto, bool>(null, false);

            Tuple<TDto, bool> result = null;
            var domain = default(TDto);

            #region Source banding

            // A dictionary entry whose Item is null is treated as not found, and the lookup
            // continues to the database.
            if (source.ContainsKey(key))
            {
                var dtoEntity = source[key];
                domain = dtoEntity.Item;
            }

            #endregion

            if (domain == null)
            {
                TDomain dict;
                // The same database fallback order as LinkDto is used here: criteria first, then
                // dCriteria, then lookup by primary key using the dictionary key.
                if (domainExpression != null || dCriteria != null)
                    dict = domainExpression != null
                               ? FindByExpression<TDomain>(domainExpression)
                               : FindByCryteria<TDomain>(dCriteria);
                else
                    dict = FindById<TDomain>(key);

                if (dict != null)
                {
                    // Item2 = true means the DTO came from the database rather than from the
                    // import dictionary.
                    result = new Tuple<TDto, bool>(dict.ToDto<TDomain, TDto>(), true);
                }
            }
            else
                result = new Tuple<TDto, bool>(domain, false);

            if (result == null)
            {
                // The broken flag depends only on isNull. It is set even when the error message
                // below is suppressed.
                if (!isNull)
                    entity.IsBroken = true;

                var dsc = typeof(TBaseDto).GetDescription();
                var dsc1 = typeof(TDto).GetDescription();

                // For XML imports an unresolved link records no error text, although a required
                // link still marks the entity broken.
                if (WizardSettings.Sender != ImportSenderType.Xml)
                    entity.AddError(string.Format("Не найдена указанная связка - {0} ({1} -> {2}). Источник: {3}",
                                    dsc1, dsc, dsc1, entity.With(x => x.ImportSource).Return(x => x.Name, "")), null);
            }
            return result ?? new Tuple<TDto, bool>(null, false);
        }

        /// <summary>
        /// Возвращает первую найденную сущность или null
        /// </summary>
        /// <param name="domainExpression">Выражение поиска</param>
        private static TDomain FindByExpression<TDomain>(ICriterion[] domainExpression) where TDomain : class 
        {
            // ActiveRecord FindAll loads every record matching the criteria, and only the first
            // one is kept. An empty result yields null.
            return ActiveRecordBase<TDomain>.FindAll(domainExpression).FirstOrDefault();
        }

        /// <summary>
        /// Возвращает первую найденную сущность или null
        /// </summary>
        /// <param name="dCriteria">Выражение поиска</param>
        private static TDomain FindByCryteria<TDomain>(DetachedCriteria dCriteria) where TDomain : class
        {
            // This behaves the same as FindByExpression but takes a prebuilt DetachedCriteria.
            // When several records match, which one comes first depends on the criteria's
            // ordering.
            return ActiveRecordBase<TDomain>.FindAll(dCriteria).FirstOrDefault();
        }

        /// <summary>
        /// Возвращает сущность по ID или null
        /// </summary>
        /// <param name="entityId">ID сущности</param>
        private static TDomain FindById<TDomain>(object entityId) where TDomain : class
        {
            try
            {
                // TryFind returns null when no record has this id. Any exception, such as an id of
                // the wrong type for the mapped key, is swallowed and also yields null, so the
                // caller reports it as a not-found link.
                return ActiveRecordBase<TDomain>.TryFind(entityId);
            }
            catch
            {
                return default(TDomain);
            }
        }

		#endregion
	}
}
