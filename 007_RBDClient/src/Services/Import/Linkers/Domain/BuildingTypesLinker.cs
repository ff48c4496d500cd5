/*
 * Links the building type dictionary during import in the same way as the address type linker: it
 * checks required fields, merges stored dictionary entries into the source and stores the linked
 * items wherever the dictionary import setting sends them.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;


namespace RBD.Client.Services.Import.Linkers.Domain
{
    public class BuildingTypesLinker : LinkerBase<ImportEntity<BuildingTypeDto>, BuildingTypeDto, int>
    {
        public BuildingTypesLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
        {
            LinkerFill(source.BuildingTypes);
        }

        #region Public

        protected override void Corrections(ImportEntity<BuildingTypeDto> entity)
        {
            base.Corrections(entity);
            
            // Both the full and the short name are required; the quoted strings label each field
            // for CheckMandatoryField.
            CheckMandatoryField(ref entity, entity.Item.BuildingTypeName, "Наименование");
            CheckMandatoryField(ref entity, entity.Item.BuildingTypeShName, "Краткое наименование");
        }

        protected override void AfterLink(HashSet<ImportEntity<BuildingTypeDto>> items, bool replace)
        {
            // When dictionary import is off, the list goes to DataSourceManager.DataSource instead
            // of Source; the items and replace parameters are not used.
            if (!WizardSettings.AllowImportDictionaries)
                DataSourceManager.DataSource.BuildingTypes = Items.ToList();
            else
                Source.BuildingTypes = Items.ToList();
        }

        public override void FillExists()
        {
            var buildingTypes = new HashSet<BuildingTypeDto>();
            // All RbdcBuildingTypes entries are read and converted to DTOs, with the HashSet
            // collapsing duplicates.
            buildingTypes.UnionWith(RbdcDictionary<RbdcBuildingTypes>.FindAll().ToDto());
            InsertExistentsInSource(buildingTypes, false, false);
        }

        #endregion

    }
}
