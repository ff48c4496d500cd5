/*
 * Links imported region requisites to database records. The constructor hands the source's region
 * requisites list to LinkerFill, each item is linked by copying its deletion flag and attaching a
 * stored record, and after linking the linked items are written back to one of two data sources.
 * FillExists seeds the source with every stored requisites record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    public class RegionRequisitesLinker : LinkerBase<ImportEntity<RegionRequisitesDto>, RegionRequisitesDto, Guid>
    {
        #region Constructors

        public RegionRequisitesLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
        {
            LinkerFill(source.RegionRequisites);
        }

        #endregion

        protected override void LinkItem(ImportEntity<RegionRequisitesDto> entity)
        {
            // The entity's deletion state mirrors the incoming DTO's flag before attachment, so a
            // deleted DTO stays marked deleted on its linked entity.
            entity.IsDeleted = entity.Item.IsDeleted;
            TryToAttachDbItem(ref entity);
        }

        protected override void AfterLink(HashSet<ImportEntity<RegionRequisitesDto>> items, bool replace)
        {
            // The setting picks the target list: the import source when dictionary import is
            // allowed, otherwise the shared data source manager's list.
            if (WizardSettings.AllowImportDictionaries)
                Source.RegionRequisites = Items.ToList();
            else
                DataSourceManager.DataSource.RegionRequisites = Items.ToList();
        }

        public override void FillExists()
        {
            // All stored region requisites are loaded, with no filtering by station worker or
            // group.
            InsertExistentsInSource(RbdRegionRequisites.FindDtoAll(), true, false);
        }
    }
}
