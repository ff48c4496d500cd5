/*
 * Links imported school-property dictionary entries, requiring each to have a name. The result
 * goes to the import source or to the shared data source, depending on whether dictionary import
 * is allowed. All stored entries are loaded as the existing set.
 */
using System;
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
    public class SchoolPropertiesLinker : LinkerBase<ImportEntity<SchoolPropertiesDto>, SchoolPropertiesDto, Int16>
    {
        public SchoolPropertiesLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
        {
            LinkerFill(source.SchoolProperties);
        }

        protected override void Corrections(ImportEntity<SchoolPropertiesDto> entity)
        {
            base.Corrections(entity);
            // The name is passed with its label to CheckMandatoryField, which takes the entity by
            // ref.
            CheckMandatoryField(ref entity, entity.Item.SchoolPropertyName, "Наименование");
        }

        protected override void AfterLink(HashSet<ImportEntity<SchoolPropertiesDto>> items, bool replace)
        {
            // The linked Items are written on every call, whether replacing or not; without
            // dictionary import they go to DataSourceManager's data source.
            if (WizardSettings.AllowImportDictionaries)
                Source.SchoolProperties = Items.ToList();
            else
                DataSourceManager.DataSource.SchoolProperties = Items.ToList();
        }
        public override void FillExists()
        {
            var existsItems = new HashSet<SchoolPropertiesDto>();
            // Every stored property is loaded, with no filtering by import content.
            existsItems.UnionWith(RbdcSchoolProperties.FindAll().ToDto());
            InsertExistentsInSource(existsItems, false, false);
        }

    }
}
