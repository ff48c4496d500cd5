using System.Linq;
using TORNETOR.Client.Dto;
using System.Collections.Generic;
using RBD.Common.Enums;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Extensions;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    /// <summary>
    /// Линкер для сущности ProcessConditionDto
    /// </summary>
    public class ProcessConditionLinker : LinkerBase<ImportEntity<ProcessConditionDto>, ProcessConditionDto, int>
    {
        #region Конструкторы

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="source">Источник данных импорта</param>
        /// <param name="group">группа документов импорта</param>
        /// <param name="fillExists">Необходимо ли сразу заполнять существующие</param>
        public ProcessConditionLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            // присоединяем коллекции экземпляров ProcessConditionDto из источника данных импорта к линкеру
            // для организации совместной работы коллекций через ссылочные типы
            LinkerFill(source.ProcessConditions);
        }

        #endregion

        #region Переопределенные методы LinkerBase

        /// <summary>
        /// Заполняем коллекцию существующих записей
        /// </summary>
        public override void FillExists()
        {
            // The full process condition dictionary is loaded; the set keeps only distinct DTOs.
            var practiceFormIds = new HashSet<ProcessConditionDto>();
            practiceFormIds.UnionWith(RbdcProcessCondition.FindAll().ToDto());

            // Stored conditions go into the source so incoming items can match against them.
            InsertExistentsInSource(practiceFormIds);
        }

        /// <summary>
        /// Dictionary import allowed: results stay in the import source. Otherwise the shared data
        /// source list is replaced.
        /// </summary>
        protected override void AfterLink(HashSet<ImportEntity<ProcessConditionDto>> items, bool replace)
        {
            // если задано добавление нового справочника в импорт
            if (WizardSettings.AllowImportDictionaries)
                Source.ProcessConditions = Items.ToList();
            else
                DataSourceManager.DataSource.ProcessConditions = Items.ToList();
        }

        /// <summary>
        /// Base corrections first, then the required name check on the corrected entity.
        /// </summary>
        protected override void Corrections(ImportEntity<ProcessConditionDto> entity)
        {
            base.Corrections(entity);
            // A process condition name is required; the entity is passed by ref so the check can
            // mark it.
            CheckMandatoryField(ref entity, entity.Item.ProcessConditionName, "Наименование");
        }
        #endregion
    }
}
