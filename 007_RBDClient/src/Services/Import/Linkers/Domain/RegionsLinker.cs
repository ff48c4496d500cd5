/*
 * Links imported regions and returns them either to the import source or to the shared data
 * source. Each region is checked for a mandatory name. FillExists loads all regions from the
 * database, not just matching keys.
 */
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    public class RegionsLinker : LinkerBase<ImportEntity<RegionsDto>, RegionsDto, int>
    {
        public RegionsLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            LinkerFill(source.Regions);
        }

        protected override void Corrections(ImportEntity<RegionsDto> entity)
        {
            base.Corrections(entity);
            // The region name is required, and "Наименование" is the field label passed to
            // CheckMandatoryField.
            CheckMandatoryField(ref entity, entity.Item.RegionName, "Наименование");
        }

        protected override void AfterLink(System.Collections.Generic.HashSet<ImportEntity<RegionsDto>> items, bool replace)
        {
            // When dictionary import is off, the linked regions go to DataSourceManager.DataSource
            // instead of the import source.
            if (WizardSettings.AllowImportDictionaries)
                Source.Regions = Items.ToList();
            else
                DataSourceManager.DataSource.Regions = Items.ToList();
        }

        public override void FillExists()
        {
            // All regions are loaded into ExistsItems, and its Keys are handed to
            // InsertExistentsInSource.
            ExistsItems.UnionWith(RbdRegions.FindAll().ToDto());
            InsertExistentsInSource(ExistsItems.Keys);
        }
    }
}
