/*
 * Links imported year DTOs by int key. The constructor passes source.Years to LinkerFill.
 * FillExists adds every stored year to the source, and AfterLink publishes the linked Items to the
 * import source or to the shared data source. Corrections requires a year name after the base
 * corrections.
 */
using System.Collections.Generic;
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
    public class YearsLinker : LinkerBase<ImportEntity<YearsDto>, YearsDto, int>
    {
        public YearsLinker(ImportDataSource source, ImportGroup group, bool fillExists) : 
            base(source, group, fillExists)
        {
            LinkerFill(source.Years);
        }

        public override void FillExists()
        {
            var existsItems = new HashSet<YearsDto>();
            // The full years table is loaded as DTOs into a set before insertion.
            existsItems.UnionWith(RbdcYears.FindAll().ToDto());
            InsertExistentsInSource(existsItems, false, false);
        }

        protected override void AfterLink(HashSet<ImportEntity<YearsDto>> items, bool replace)
        {
            // If dictionary import is off, the linked years go to DataSourceManager.DataSource
            // instead of this import's source.
            if (WizardSettings.AllowImportDictionaries) Source.Years = Items.ToList();
            else DataSourceManager.DataSource.Years = Items.ToList();
        }

        protected override void Corrections(ImportEntity<YearsDto> entity)
        {
            base.Corrections(entity);
            // YearName must be filled; the entity is passed by ref so the check can replace it.
            CheckMandatoryField(ref entity, entity.Item.YearName, "Наименование");
        }
    }
}
