/*
 * Links imported exam records to stored exams. The constructor passes the source's exam list to
 * LinkerFill, and Corrections flags any entity without an exam date. AfterLink writes the linked
 * collection back, and FillExists loads all stored exams as DTOs for insertion into the source.
 */
using RBD.Client.Domain;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;
using System.Collections.Generic;
using System.Linq;
using GenericDto = TORNETOR.Client.Dto.ExamsDto;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    /// <summary>
    /// Привязывает элементы к экзаменам
    /// </summary>
    public class ExamsLinker : LinkerBase<ImportEntity<GenericDto>, GenericDto, int>
    {
        #region Конструктор

        public ExamsLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            LinkerFill(source.Exams);
        }

        #endregion

        // //////////////////////////////////////////////////////////////////////

        #region Инициализация

        protected override void Corrections(ImportEntity<GenericDto> entity)
        {
            // Base corrections run first. The exam date is then checked as mandatory, and the text
            // is the field label given to CheckMandatoryField.
            base.Corrections(entity);

            CheckMandatoryField(ref entity, entity.Item.ExamDate, "Дата экзамена");
        }

        protected override void AfterLink(HashSet<ImportEntity<GenericDto>> items, bool replace)
        {
            // The whole Items collection is written back, not the items argument. The setting
            // decides whether the list goes to this import source or to the data source held by
            // DataSourceManager.
            if (WizardSettings.AllowImportDictionaries)
                Source.Exams = Items.ToList();
            else
                DataSourceManager.DataSource.Exams = Items.ToList();
        }

        #endregion

        // //////////////////////////////////////////////////////////////////////

        #region Заполнение данных из базы

        /// <summary>
        /// Заполняет данные из базы
        /// </summary>
        public override void FillExists()
        {
            HashSet<GenericDto> existDtos = new HashSet<GenericDto>();

            // Collecting into a HashSet drops DTOs that compare equal before they are inserted.
            existDtos.UnionWith(DatExams.FindAll().ToDto());

            InsertExistentsInSource(existDtos, false, false);
        }

        #endregion
    }
}
