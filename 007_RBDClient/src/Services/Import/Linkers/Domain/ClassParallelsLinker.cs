/*
 * Links imported class parallel DTOs, keyed by int. The constructor feeds source.ClassParallels to
 * LinkerFill. FillExists loads every stored class parallel as a DTO and inserts it into the
 * source. AfterLink publishes the linked Items to the import source or to the shared data source,
 * and Corrections adds a required-name check.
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
    public class ClassParallelsLinker : LinkerBase<ImportEntity<ClassParallelsDto>, ClassParallelsDto, int>
    {
        public ClassParallelsLinker(ImportDataSource source, ImportGroup group, bool fillExists) : 
            base(source, group, fillExists)
        {
            LinkerFill(source.ClassParallels);
        }

        public override void FillExists()
        {
            var existsItems = new HashSet<ClassParallelsDto>();
            // The whole table is loaded, and the HashSet collapses DTOs that compare equal.
            existsItems.UnionWith(RbdcClassParallels.FindAll().ToDto());
            InsertExistentsInSource(existsItems, false, false);
        }

        protected override void AfterLink(HashSet<ImportEntity<ClassParallelsDto>> items, bool replace)
        {
            // With dictionary import allowed, the result stays in this import's source; otherwise
            // it replaces the list on DataSourceManager.DataSource.
            if (WizardSettings.AllowImportDictionaries) Source.ClassParallels = Items.ToList();
            else DataSourceManager.DataSource.ClassParallels = Items.ToList();  
        }

        protected override void Corrections(ImportEntity<ClassParallelsDto> entity)
        {
            base.Corrections(entity);
            // Runs the base corrections first, then checks ClassParallelName; entity is passed by
            // ref, so the helper may replace it.
            CheckMandatoryField(ref entity, entity.Item.ClassParallelName, "Наименование");
        }
    }
}
