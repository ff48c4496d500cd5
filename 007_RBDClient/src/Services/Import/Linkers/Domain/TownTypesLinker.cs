/*
 * Links imported town types (TownTypesDto, int keys) to the database. Each item must carry a
 * TownTypeName, and FillExists supplies every stored town type for matching. After linking, the
 * item list replaces the TownTypes list in one of two places, chosen by the wizard's
 * dictionary-import setting.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;
using RBD.Client.Extensions;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    public class TownTypesLinker : LinkerBase<ImportEntity<TownTypesDto>, TownTypesDto, int>
    {     
        public TownTypesLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
        {
            LinkerFill(source.TownTypes);            
        }

        protected override void Corrections(ImportEntity<TownTypesDto> entity)
        {
            base.Corrections(entity);
            // The base corrections run first, then the name is checked. "Наименование" is the
            // label passed along with the TownTypeName value.
            CheckMandatoryField(ref entity, entity.Item.TownTypeName, "Наименование");
        }

        protected override void AfterLink(HashSet<ImportEntity<TownTypesDto>> items, bool replace)
        {
            if (WizardSettings.AllowImportDictionaries)
                Source.TownTypes = Items.ToList();
            else
                DataSourceManager.DataSource.TownTypes = Items.ToList();
        }

        public override void FillExists()
        {
            var existsDictionary = new HashSet<TownTypesDto>();
            // The whole table is read with no filter, and the set removes DTOs that compare equal
            // before they are handed to InsertExistentsInSource.
            existsDictionary.UnionWith(RbdcTownTypes.FindAll().ToDto());

            InsertExistentsInSource(existsDictionary, false, false);
        }
    }
}
