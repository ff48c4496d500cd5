namespace RBD.Client.Services.Import.Linkers.Domain
{
    using System.Linq;
    using System.Collections.Generic;

    using TORNETOR.Client.Dto;
    using RBD.Common.Enums;
    using RBD.Client.Extensions;
    using RBD.Client.Domain;
    using RBD.Client.Services.Import.DataSource;
    using RBD.Client.Services.Import.Linkers.Base;
    using RBD.Client.Services.Import.Common.Entities.ImportEntities;

    /// <summary>
    /// Компоновщик данных для ввода информации о формах проведения
    /// </summary>
    public class TestTypesLinker : LinkerBase<ImportEntity<TestTypeDto>, TestTypeDto, decimal>
    {
        #region Constructor

        /// <summary>
        /// Компоновщик данных для ввода информации о формах проведения
        /// </summary>
        /// <param name="source">источник данных</param>
        /// <param name="group">группа импорта</param>
        /// <param name="fillExists">заполнить данными из бд</param>
        public TestTypesLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            // Dictionary rows are always registered, with no extension check.
            LinkerFill(source.TestTypes);
        }

        #endregion

        #region LinkItem

        /// <summary>
        /// Линковка
        /// </summary>
        /// <param name="entity">элемент</param>
        protected override void LinkItem(ImportEntity<TestTypeDto> entity)
        {
            TryToAttachDbItem(ref entity);
        }

        #endregion

        #region AfterLink

        /// <summary>
        /// После линковки
        /// </summary>
        /// <param name="items">сслинкованные объекты</param>
        /// <param name="replace">надо ли заменить предыдущие</param>
        protected override void AfterLink(HashSet<ImportEntity<TestTypeDto>> items, bool replace)
        {
            // This uses the Items property, not the items argument, and ignores replace; the list
            // goes to the import source only when dictionaries may be imported, otherwise to the
            // shared data source.
            if (WizardSettings.AllowImportDictionaries)
                Source.TestTypes = Items.ToList();
            else
                DataSourceManager.DataSource.TestTypes = Items.ToList();
        }

        #endregion

        #region FillExists

        /// <summary>
        /// Заполнить уже загруженные объекты в бд
        /// </summary>
        public override void FillExists()
        {
            // Every stored test form is loaded with no filter, and the set drops duplicates.
            var items = new HashSet<TestTypeDto>();
            items.UnionWith(DatTestTypes.FindAll().ToDto());

            // Both flags are false here, unlike the other linkers, which pass an export setting.
            InsertExistentsInSource(items, false, false);
        }

        #endregion
    }
}
