/*
 * Links imported region settings DTOs to stored items. The constructor passes the source's region
 * settings to the base fill step; each entity copies its deleted flag from its DTO and then tries
 * to attach a stored item; the linked items are finally written to a data source chosen by a
 * wizard setting.
 */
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
    public class RegionSettingsLinker : LinkerBase<ImportEntity<RegionSettingsDto>, RegionSettingsDto, System.Guid>
    {
        public RegionSettingsLinker(ImportDataSource source, ImportGroup group, bool fillExists) :
            base(source, group, fillExists)
        {
            LinkerFill(source.RegionSettings);
        }

        protected override void LinkItem(ImportEntity<RegionSettingsDto> entity)
        {
            entity.IsDeleted = entity.Item.IsDeleted;
            TryToAttachDbItem(ref entity);
        }

        protected override void AfterLink(HashSet<ImportEntity<RegionSettingsDto>> items, bool replace)
        {
            // When dictionary import is allowed, the result stays in this import source; otherwise
            // it replaces the region settings of the shared data source.
            if (WizardSettings.AllowImportDictionaries) Source.RegionSettings = Items.ToList();
            else DataSourceManager.DataSource.RegionSettings = Items.ToList();
        }

        public override void FillExists()
        {
            var exists = RbdRegionSettings.FindDtoAll();
            InsertExistentsInSource(exists, WizardSettings.IsDownImport, false);
        }
    }
}
