using System.Linq;
using TORNETOR.Client.Dto;
using System.Collections.Generic;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Common.Enums;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Domain.Base;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    /// <summary>
    /// Линкер для сущности ExpertCategoriesDto
    /// </summary>
    public class ExpertCategoriesLinker : LinkerBase<ImportEntity<ExpertCategoriesDto>, ExpertCategoriesDto, int>
    {
        #region Конструкторы

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="source">Источник данных импорта</param>
        /// <param name="group">группа документов импорта</param>
        /// <param name="fillExists">Необходимо ли сразу заполнять существующие</param>
        public ExpertCategoriesLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            // присоединяем коллекции экземпляров ExpertCategoriesDto из источника данных импорта к линкеру
            // для организации совместной работы коллекций через ссылочные типы
            LinkerFill(source.ExpertCategories);
        }

        #endregion

        #region Переопределенные методы LinkerBase

        /// <summary>
        /// Заполняем коллекцию существующих записей
        /// </summary>
        public override void FillExists()
        {
            // The full expert category dictionary is loaded; the set keeps only distinct DTOs.
            var practiceFormIds = new HashSet<ExpertCategoriesDto>();
            practiceFormIds.UnionWith(RbdcExpertCategories.FindAll().ToDto());

            // Stored categories go into the source so incoming items can match against them.
            InsertExistentsInSource(practiceFormIds);
        }

        /// <summary>
        /// Dictionary import allowed: results stay in the import source. Otherwise the shared data
        /// source list is replaced.
        /// </summary>
        protected override void AfterLink(HashSet<ImportEntity<ExpertCategoriesDto>> items, bool replace)
        {
            // если задано добавление нового справочника в импорт
            if (WizardSettings.AllowImportDictionaries)
                Source.ExpertCategories = Items.ToList();
            else
                DataSourceManager.DataSource.ExpertCategories = Items.ToList();
        }

        /// <summary>
        /// Base corrections first, then the required name check on the corrected entity.
        /// </summary>
        protected override void Corrections(ImportEntity<ExpertCategoriesDto> entity)
        {
            base.Corrections(entity);
            // An expert category name is required; the entity is passed by ref so the check can
            // mark it.
            CheckMandatoryField(ref entity, entity.Item.ExpertCategoryName, "Наименование");
        }
        #endregion
    }
}
