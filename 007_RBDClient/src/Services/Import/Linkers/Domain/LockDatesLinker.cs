namespace RBD.Client.Services.Import.Linkers.Domain
{
    using System.Collections.Generic;
    using System.Linq;

    using TORNETOR.Client.Dto;

    using RBD.Client.Domain;
    using RBD.Client.Extensions;
    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.DataSource;
    using RBD.Client.Services.Import.Linkers.Base;
    using RBD.Common.Enums;

    /// <summary>
    /// Класс связывания импортируемых данных с базой данных для таблицы словарей
    /// </summary>
    public class LockDatesLinker : LinkerBase<ImportEntity<LockDatesDto>, LockDatesDto, int>
    {
        /// <summary>
        /// Инициализирует экземпляр класса
        /// </summary>
        /// <param name="source">
        /// Источник импорта
        /// </param>
        /// <param name="group">
        /// Группа импорта
        /// </param>
        /// <param name="fillExists">
        /// Заполнить список существующими записями
        /// </param>
        public LockDatesLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            // Incoming lock dates are loaded during construction, so the source must already hold
            // them when the linker is created.
            this.LinkerFill(source.LockDates);
        }

        /// <summary>
        /// Действие после выполнения связывания
        /// </summary>
        /// <param name="items">
        /// Множество
        /// </param>
        /// <param name="replace">
        /// Признак перезаиси таблицы
        /// </param>
        protected override void AfterLink(HashSet<ImportEntity<LockDatesDto>> items, bool replace)
        {
            // записываем данные в глобальный импорт
            if (WizardSettings.AllowImportDictionaries)
                this.Source.LockDates = this.Items.ToList();
            else
                DataSourceManager.DataSource.LockDates = this.Items.ToList();
        }

        /// <summary>
        /// Заполнить массив существующими записями
        /// </summary>
        public override void FillExists()
        {
            // Get exists dictionaries
            var existsDictioanries = new HashSet<LockDatesDto>();
            // Every stored lock date is loaded with no filter; the table is treated as a
            // dictionary and compared as a whole.
            existsDictioanries.UnionWith(DatLockDates.FindAll().ToDto());

            // Both flags are false here, unlike the other linkers, which pass an export setting.
            this.InsertExistentsInSource(existsDictioanries, false, false);
        }
    }
}
