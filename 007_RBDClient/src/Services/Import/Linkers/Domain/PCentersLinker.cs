namespace RBD.Client.Services.Import.Linkers.Domain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Common.Entities.ImportEntities;
    using DataSource;
    using TORNETOR.Client.Dto;
    using Base;
    using RBD.Client.Domain;
    using RBD.Client.Extensions;
    using RBD.Common.Enums;

    /// <summary>
    /// Линкер регионального образовательного центра для импорта
    /// </summary>
    public class PCentersLinker : LinkerBase<ImportEntity<PCentersDto>, PCentersDto, Guid>
    {
        #region Constructors and Destructors

        /// <summary>
        /// Инициализирует экземпляр класса <see cref="PCentersLinker"/>.
        /// </summary>
        /// <param name="source">Источник данных</param>
        /// <param name="group">
        /// Набор проверок для сопоставления
        /// </param>
        /// <param name="fillExists">
        /// Заполнять существующие в базе объекты для локального сопоставления 
        /// </param>
        public PCentersLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            LinkerFill(source.PCenters);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Link
        /// </summary>
        /// <param name="entity">Link item</param>
        protected override void LinkItem(ImportEntity<PCentersDto> entity)
        {
            // The incoming deletion flag is copied to the wrapper before matching, so hiding below
            // sees it.
            entity.IsDeleted = entity.Item.IsDeleted;

            TryToAttachDbItem(ref entity);

            // Deletion state of the matched database record is passed on; with no match it counts
            // as not deleted.
            TryHideDeleted(ref entity, entity.With(c => c.DbItem).Return(c => c.IsDeleted, false));
        }

        /// <summary>
        /// Исправления для региональных центров
        /// </summary>
        /// <param name="entity">Link item</param>
        protected override void Corrections(ImportEntity<PCentersDto> entity)
        {
            // Operator precedence: this is (Regions and an VALNOREN key) or any SMEV request.
            if (WizardSettings.Sender == ImportSenderType.Regions && Key.IsValnoren || WizardSettings.Sender == ImportSenderType.SmevRequest)
            {
                // Invalid or empty contact strings become empty rather than null, so downstream
                // code always receives a string.
                entity.Item.Mails = !string.IsNullOrEmpty(entity.Item.Mails) && DataValidators.IsEmailsString(entity.Item.Mails) ? entity.Item.Mails : string.Empty;
                entity.Item.Phones = !string.IsNullOrEmpty(entity.Item.Phones) && DataValidators.IsPhonesString(entity.Item.Phones) ? entity.Item.Phones : string.Empty;
            }
        }

        /// <summary>
        /// После связывания
        /// </summary>
        /// <param name="items">
        /// Коллекция элементов
        /// </param>
        /// <param name="replace">
        /// The replace.
        /// </param>
        protected override void AfterLink(HashSet<ImportEntity<PCentersDto>> items, bool replace)
        {
            if (replace)
            {
                Source.PCenters = items.ToList();
            }
        }

        /// <summary>
        /// Заполнение существующих в базе или других источниках объектов для сопоставления
        /// </summary>
        public override void FillExists()
        {
            // SMEV requests are matched without any database preload.
            if (WizardSettings.Sender == ImportSenderType.SmevRequest)
            {
                return;
            }

            var dtoIds = new HashSet<Guid>();
            // Forced and already-linked centers are excluded because they need no database
            // candidate.
            dtoIds.UnionWith(
                this.Items.Where(c => !c.Forced && !c.Linked)
                    .Select(c => c.DtoId));

            ExistsItems.UnionWith(RbdPCenters.FindAllByIds(dtoIds));

            var stationIds = new HashSet<Guid>();
            stationIds.UnionWith(Source.Stations.Where(c => c.Item.PCenter.HasValue).Select(c => c.Item.PCenter.Value));
            var centersIds = new HashSet<Guid>();
            centersIds.UnionWith(this.Items.Select(c => c.DtoId));
            // Centers referenced by stations but absent from this import are the ones that must be
            // fetched separately.
            stationIds.ExceptWith(centersIds);
            if (stationIds.Count > 0)
            {
                var foundCenters = new HashSet<PCentersDto>();
                foundCenters.UnionWith(RbdPCenters.FindAllByIds(stationIds));

                // Station-referenced centers enter the source as database add-ons, not as manual
                // links.
                this.InsertExistentsInSource(foundCenters, false, true);
            }
        }
        #endregion
    }
}
