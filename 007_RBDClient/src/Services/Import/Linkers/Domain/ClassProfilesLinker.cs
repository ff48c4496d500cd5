/*
 * Links imported class profile DTOs by int key. LinkerFill receives source.ClassProfiles at
 * construction. FillExists loads every stored profile as DTOs and inserts them into the source.
 * AfterLink writes Items back depending on WizardSettings.AllowImportDictionaries, and Corrections
 * requires a profile name.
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
    public class ClassProfilesLinker : LinkerBase<ImportEntity<ClassProfilesDto>, ClassProfilesDto, int>
    {

        public ClassProfilesLinker(ImportDataSource source, ImportGroup group, bool fillExists) : 
            base(source, group, fillExists)
        {
            LinkerFill(source.ClassProfiles);
        }

        public override void FillExists()
        {
            var existsItems = new HashSet<ClassProfilesDto>();
            // Loads all stored profiles; duplicates by DTO equality are merged by the set.
            existsItems.UnionWith(RbdcClassProfiles.FindAll().ToDto());
            InsertExistentsInSource(existsItems, false, false);
        }

        protected override void AfterLink(HashSet<ImportEntity<ClassProfilesDto>> items, bool replace)
        {
            // The same switch as the other dictionary linkers: the import source when dictionary
            // import is allowed, the global data source otherwise.
            if (WizardSettings.AllowImportDictionaries) Source.ClassProfiles = Items.ToList();
            else DataSourceManager.DataSource.ClassProfiles = Items.ToList();
        }

        protected override void Corrections(ImportEntity<ClassProfilesDto> entity)
        {
            base.Corrections(entity);
            // Base corrections run before the mandatory ClassProfileName check, which receives the
            // entity by ref.
            CheckMandatoryField(ref entity, entity.Item.ClassProfileName, "Наименование");
        }
    }
}
