/*
 * Links imported school-type dictionary entries, each required to carry a name. It writes the
 * result to the import source or the shared data source according to the dictionary-import
 * setting, and treats every stored type as existing.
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
    public class SchoolTypesLinker : LinkerBase<ImportEntity<SchoolTypesDto>, SchoolTypesDto, int>
    {
        public SchoolTypesLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
        {
            LinkerFill(source.SchoolTypes);
        }

        protected override void Corrections(ImportEntity<SchoolTypesDto> entity)
        {
            base.Corrections(entity);
            // SchoolTypeName goes with its label to CheckMandatoryField, which receives the entity
            // by ref.
            CheckMandatoryField(ref entity, entity.Item.SchoolTypeName, "Наименование");
        }

        protected override void AfterLink(HashSet<ImportEntity<SchoolTypesDto>> items, bool replace)
        {
            // Items is stored regardless of replace; when dictionary import is off, the shared
            // DataSourceManager source receives it instead.
            if (WizardSettings.AllowImportDictionaries)
                Source.SchoolTypes = Items.ToList();
            else
                DataSourceManager.DataSource.SchoolTypes = Items.ToList();
        }
        public override void FillExists()
        {
            var existsItems = new HashSet<SchoolTypesDto>();
            // The whole stored type table is converted to DTOs as the existing set.
            existsItems.UnionWith(RbdcSchoolTypes.FindAll().ToDto());
            InsertExistentsInSource(existsItems, false, false);
        }
    }
}
