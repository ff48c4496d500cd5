/*
 * Provides linkers for appeal types, certificate statuses and auditorium bunches. Each constructor
 * runs the base constructor and then LinkerFill on the matching source list. FillExists collects
 * existing records and passes them to InsertExistentsInSource, and AfterLink stores the linked
 * items. Both dictionary linkers write to the import source or to the global
 * DataSourceManager.DataSource, depending on WizardSettings.AllowImportDictionaries. The
 * auditorium bunch linker fills only when OrlExamsExtensions.IsEnabled is set, and its existing
 * records are limited to the stations and exam dates being planned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Domain.DtoQueries;
using RBD.Client.Extensions;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Linkers.Domain
{           
    public class AppealTypesLinker : LinkerBase<ImportEntity<AppealTypeDto>, AppealTypeDto, int>
    {
        public AppealTypesLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            // LinkerFill runs after the base constructor has finished, so the base state is set up
            // before the source list is loaded.
            LinkerFill(source.AppealTypes);
        }

        public override void FillExists()
        {
            var comparer = new HashSet<AppealTypeDto>();
            // Every appeal type in the database is converted to a DTO. The HashSet collapses DTOs
            // that compare equal before they are passed on as existing items.
            comparer.UnionWith(RbdcAppealType.FindAll().ToDto());
            // объект уже существует
            InsertExistentsInSource(comparer, false, false);
        }

        protected override void AfterLink(HashSet<ImportEntity<AppealTypeDto>> items, bool replace)
        {
            // The items and replace parameters are not used; the Items property is what gets
            // stored. It goes to the import source when dictionaries may be imported, otherwise to
            // the global data source.
            if (WizardSettings.AllowImportDictionaries)
                Source.AppealTypes = Items.ToList();
            else
                DataSourceManager.DataSource.AppealTypes = Items.ToList();
        }

        protected override void Corrections(ImportEntity<AppealTypeDto> entity)
        {
            base.Corrections(entity);

            // A record whose name is empty is reported under the given label.
            CheckMandatoryField(ref entity, entity.Item.AppealTypeName, "Наименование");
        }
    }

    public class CertificateStatusesLinker : LinkerBase<ImportEntity<CertificateStatusDto>, CertificateStatusDto, int>
    {
        public CertificateStatusesLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            LinkerFill(source.CertificateStatuses);
        }

        public override void FillExists()
        {
            var comparer = new HashSet<CertificateStatusDto>();
            comparer.UnionWith(RbdcCertificateStatuses.FindAll().ToDto());
            // объект уже существует
            InsertExistentsInSource(comparer, false, false);
        }

        protected override void AfterLink(HashSet<ImportEntity<CertificateStatusDto>> items, bool replace)
        {
            if (WizardSettings.AllowImportDictionaries)
                Source.CertificateStatuses = Items.ToList();
            else
                DataSourceManager.DataSource.CertificateStatuses = Items.ToList();
        }

        protected override void Corrections(ImportEntity<CertificateStatusDto> entity)
        {
            base.Corrections(entity);
            CheckMandatoryField(ref entity, entity.Item.CertificateStatusName, "Наименование");
        }
    }
         
    /// <summary>
    /// Линкер аудиторий
    /// </summary>
    public class AuditoriumBunchLinker : LinkerBase<ImportEntity<AuditoriumBunchDto>, AuditoriumBunchDto, Guid>
    {
        public AuditoriumBunchLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            // With the extension disabled, LinkerFill is never called and the linker starts with
            // no items.
            if (OrlExamsExtensions.IsEnabled)
            {
                LinkerFill(source.AuditoriumBunch);
            }
        }

        protected override void LinkItem(ImportEntity<AuditoriumBunchDto> entity)
        {
            // привязка к существующим
            TryToAttachDbItem(ref entity);
            // When stations are bound, the callback subscribes the bunch's ProcessParents to the
            // station's OnProcessParents event.
            BindStations(entity, entity.Item, (item,station)=> station.OnProcessParents += item.ProcessParents);
        }

        protected override void AfterLink(HashSet<ImportEntity<AuditoriumBunchDto>> items, bool replace)
        {
            // Source.AuditoriumBunch is replaced only when replace is true; otherwise the source
            // list stays unchanged.
            if (replace)
                Source.AuditoriumBunch = items.ToList();
        }

        public override void FillExists()
        {
            // фильтруем строго по указанным в подготовленных данных
            if (WizardSettings.Sender != ImportSenderType.TerrasoftDistribution && WizardSettings.AllowImportPlanning)
            {
                var exportedExamsIds = new HashSet<int>();
                // Exams filled in manually are removed from the exported set. For example,
                // exported {1, 2, 3} with {2} excluded leaves {1, 3}, and only the distinct dates
                // of those exams are kept.
                exportedExamsIds.UnionWith(Source.Sender.ExportSettings.ExportedExamsIds);
                // исключить ID экзаменов, заполеннные вручную
                exportedExamsIds.ExceptWith(WizardSettings.ExcludedPlanningExamsIds);
                // получить даты экзаменов
                var arExamDates = DatExams.FindAll(exportedExamsIds.ToArray()).Select(x => x.ExamDate).Distinct().ToArray();
                var linkedIds = new HashSet<Guid>();
                // Stations that already have a linked bunch are collected so that they can be left
                // out below.
                linkedIds.UnionWith(Source.AuditoriumBunch.Where(c => c.Linked).Select(c => c.Item.Station));

                // идентифкаторы стационаров, в которые будем вносить поурочку
                var stationIds = new HashSet<Guid>();
                // Target stations come from station exams that are neither forced nor
                // cross-municipal and that belong to stations without a linked bunch. Existing
                // bunches are then fetched only for these stations and the collected dates.
                stationIds.UnionWith(Source.StationsExams
                       .Where(c => !c.Forced)
                       .Where(c => !c.IsCrossmunitipal)
                       .Where(c => !linkedIds.Contains(c.Item.Station))
                       .Select(c => c.Item.Station));

                // найти в дампе только те запонения аудиторий для подготовленных стационаров, где дата соответствует подготавливаемому объёму
                var exists = AuditoriumBunchDtoQuery.FindDtoAllByStations(stationIds.ToArray(), arExamDates);
                // объект уже существует
                ExistsItems.UnionWith(exists);
                // заполняем ExistsItems данными для поиска соответствий
                InsertExistentsInSource(ExistsItems, Source.Sender.ExportSettings.ExportPlanning);
            }
        }
    }
}
