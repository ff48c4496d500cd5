using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using TORNETOR.Client.Dto;
using RBD.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    /// <summary>
    /// Класс линковщика местных органов управления образованием
    /// </summary>
    public class GovernmentsLinker : Base.LinkerBase<ImportEntity<GovernmentsDto>, GovernmentsDto, Guid>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="source">Тип источника</param>
        /// <param name="group">Группа разделов данных</param>
        public GovernmentsLinker(ImportDataSource source, ImportGroup group, Boolean fillExists)
            : base(source, group, fillExists)
        {
            LinkerFill(source.Governments);
        }

        /// <summary>
        /// Выполнение дополнительных действий над записью перед связываем с базой
        /// </summary>
        /// <param name="entity">Контейнер</param>
        protected override void Corrections(ImportEntity<GovernmentsDto> entity)
        {
            // Only Oko imports keyed as Valnoren or Moyo, and every DalneFen import, get their contact
            // fields cleaned; other senders keep them as imported.
            if ((WizardSettings.Sender == ImportSenderType.Oko &&
                (Key.IsValnoren || Key.IsMoyo)) || WizardSettings.Sender == ImportSenderType.DalneFen)
            {
                // A field that is empty or fails validation becomes an empty string, so after this
                // step none of the five fields is ever null.
                entity.Item.Mails = (!String.IsNullOrEmpty(entity.Item.Mails) && DataValidators.IsEmailsString(entity.Item.Mails)) ? entity.Item.Mails : String.Empty;
                entity.Item.SpecialistMails = (!String.IsNullOrEmpty(entity.Item.SpecialistMails) && DataValidators.IsEmailsString(entity.Item.SpecialistMails)) ? entity.Item.SpecialistMails : String.Empty;
                entity.Item.Phones = (!String.IsNullOrEmpty(entity.Item.Phones) && DataValidators.IsPhonesString(entity.Item.Phones)) ? entity.Item.Phones : String.Empty;
                entity.Item.SpecialistPhones = (!String.IsNullOrEmpty(entity.Item.SpecialistPhones) && DataValidators.IsPhonesString(entity.Item.SpecialistPhones)) ? entity.Item.SpecialistPhones : String.Empty;
                entity.Item.Faxes = (!String.IsNullOrEmpty(entity.Item.Faxes) && DataValidators.IsPhonesString(entity.Item.Faxes)) ? entity.Item.Faxes : String.Empty;
            }
        }

        /// <summary>
        /// Метод линковки записи
        /// </summary>
        /// <param name="entity">Контейнер</param>
        protected override void LinkItem(ImportEntity<GovernmentsDto> entity)
        {
            // Set before the database record is attached, so that attaching and hiding both see
            // the import's own deletion mark.
            entity.IsDeleted = (entity.Item.DeleteType != DeleteType.None);
            TryToAttachDbItem(ref entity);

            // The flag passed is whether the stored record is deleted; with no stored record it is
            // false.
            TryHideDeleted(ref entity, entity.With(c => c.DbItem).Return(c => c.DeleteType != DeleteType.None, false));

            BindCurrentRegion(entity, 
                entity.Item, 
                (ImportEntity<GovernmentsDto> item, ImportEntity<CurrentRegionDto> currentRegion) => { });
        }

        protected override void AfterLink(HashSet<ImportEntity<GovernmentsDto>> items, bool replace)
        {
            // When replacing, the source list is rebuilt from the linked set, so it holds exactly
            // the items after linking.
            if (replace) Source.Governments = items.ToList();
        }

        /// <summary>
        /// Загрузка имеющихся записей из БД
        /// </summary>
        public override void FillExists()
        {
            // DalneFen imports skip loading stored matches for the imported records themselves;
            // only records that are neither forced nor already linked are looked up.
            if (WizardSettings.Sender != ImportSenderType.DalneFen)
            {
                HashSet<Guid> importIds = new HashSet<Guid>();
                importIds.UnionWith(Items.Where(c => !c.Forced && !c.Linked).Select(c => c.DtoId));
                ExistsItems.UnionWith(RbdGovernments.FindAll(importIds.ToArray()).ToDto());
            }

            HashSet<Guid> tempIds = new HashSet<Guid>();
            // Schools and stations always carry an authority id, while station workers and their
            // accreditations may lack one and are filtered first.
            tempIds.UnionWith(Source.Schools.Select(c => c.Item.Government));
            tempIds.UnionWith(Source.Stations.Select(c => c.Item.Government));
            tempIds.UnionWith(Source.StationWorkers.Where(c => c.Item.Government.HasValue).Select(c => c.Item.Government.Value));
            tempIds.UnionWith(Source.StationWorkersAccreditations.Where(c => c.Item.Government.HasValue).Select(c => c.Item.Government.Value));

            HashSet<Guid> ids = new HashSet<Guid>();
            ids.UnionWith(Items.Select(c => c.DtoId));

            // Ids present in the import are dropped, so only authorities referred to but absent
            // from the import are fetched from the database.
            tempIds.ExceptWith(ids);

            if (tempIds.Count > 0)
            {
                HashSet<GovernmentsDto> items = new HashSet<GovernmentsDto>();
                items.UnionWith(RbdGovernments.FindAll(tempIds.ToArray()).ToDto());
                InsertExistentsInSource(items, false, true);
            }
        }
    }
}
