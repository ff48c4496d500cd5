using System.Linq;
using TORNETOR.Client.Dto;
using System.Collections.Generic;
using RBD.Common.Enums;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Domain.Base;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Extensions;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    /// <summary>
    /// Линкер для сущности ExamTechnologyDto
    /// </summary>
    public class ExamTechnologiesLinker : LinkerBase<ImportEntity<ExamTechnologyDto>, ExamTechnologyDto, int>
    {
        #region Конструкторы

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="source">Источник данных импорта</param>
        /// <param name="group">группа документов импорта</param>
        /// <param name="fillExists">Необходимо ли сразу заполнять существующие</param>
        public ExamTechnologiesLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            // присоединяем коллекции экземпляров ExamTechnologyDto из источника данных импорта к линкеру
            // для организации совместной работы коллекций через ссылочные типы
            LinkerFill(source.ExamTechnologies);
        }

        #endregion

        #region Переопределенные методы LinkerBase

        /// <summary>
        /// Заполняем коллекцию существующих записей
        /// </summary>
        public override void FillExists()
        {
            // The full exam technology dictionary is loaded from the database; the set keeps only
            // distinct DTOs.
            var practiceFormIds = new HashSet<ExamTechnologyDto>();
            practiceFormIds.UnionWith(RbdcExamTechnologies.FindAll().ToDto());

            // Stored technologies go into the source so incoming items can match against them.
            InsertExistentsInSource(practiceFormIds);
        }

        /// <summary>
        /// Dictionary import allowed: results stay in the import source. Otherwise the shared data
        /// source list is replaced.
        /// </summary>
        protected override void AfterLink(HashSet<ImportEntity<ExamTechnologyDto>> items, bool replace)
        {
            // если задано добавление нового справочника в импорт
            if (WizardSettings.AllowImportDictionaries)
                Source.ExamTechnologies = Items.ToList();
            else
                DataSourceManager.DataSource.ExamTechnologies = Items.ToList();
        }

        /// <summary>
        /// Base corrections first, then the required name check on the corrected entity.
        /// </summary>
        protected override void Corrections(ImportEntity<ExamTechnologyDto> entity)
        {
            base.Corrections(entity);
            // A technology name is required; the entity is passed by ref so the check can mark it.
            CheckMandatoryField(ref entity, entity.Item.TechnologyName, "Наименование");
        }
        #endregion
    }
}
