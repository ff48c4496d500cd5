using System.Linq;
using TORNETOR.Client.Dto;
using System.Collections.Generic;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Common.Enums;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Domain.Dictionaries;
using Castle.ActiveRecord;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    /// <summary>
    /// Линкер для сущности StationFormsFieldsHelperDto
    /// </summary>
    public class StationFormsFieldsHelperLinker : LinkerBase<ImportEntity<StationFormsFieldsHelperDto>, StationFormsFieldsHelperDto, int>
    {
        #region Конструкторы

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="source">Источник данных импорта</param>
        /// <param name="group">группа документов импорта</param>
        /// <param name="fillExists">Необходимо ли сразу заполнять существующие</param>
        public StationFormsFieldsHelperLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            // присоединяем коллекции экземпляров StationFormsFieldsHelperDto из источника данных импорта к линкеру
            // для организации совместной работы коллекций через ссылочные типы
            LinkerFill(source.StationFormsFieldsHelper);
        }

        #endregion

        #region Переопределенные методы LinkerBase

        /// <summary>
        /// Заполняем коллекцию существующих записей
        /// </summary>
        public override void FillExists()
        {
            // Every stored station form field record is loaded; the set keeps only distinct DTOs.
            var matrixIds = new HashSet<StationFormsFieldsHelperDto>();
            matrixIds.UnionWith(RbdcStationFormsFieldsHelper.FindAll().ToDto());

            // Stored records go into the import source so incoming items can match against them.
            InsertExistentsInSource(matrixIds);
        }

        /// <summary>
        /// With dictionary import allowed, results stay in this import source; otherwise they
        /// replace the shared data source's list.
        /// </summary>
        protected override void AfterLink(HashSet<ImportEntity<StationFormsFieldsHelperDto>> items, bool replace)
        {
            // если задано добавление нового справочника в импорт
            if (WizardSettings.AllowImportDictionaries)
                Source.StationFormsFieldsHelper = Items.ToList();
            else
                DataSourceManager.DataSource.StationFormsFieldsHelper = Items.ToList();
        }

        /// <summary>
        /// Base corrections run first, then the name check, so that check sees the corrected
        /// entity.
        /// </summary>
        protected override void Corrections(ImportEntity<StationFormsFieldsHelperDto> entity)
        {
            base.Corrections(entity);
            // A station form name is required; the entity is passed by ref so the check can mark
            // it.
            CheckMandatoryField(ref entity, entity.Item.StationFormName, "Наименование");
        }
        #endregion
    }
}
