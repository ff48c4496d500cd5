/*
 * Links imported street-type records in the same way as the other two linkers. It loads
 * source.StreetTypes on construction and requires full and short names in Corrections. AfterLink
 * publishes Items, and FillExists seeds from RbdcStreetTypes.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Extensions;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using TORNETOR.Client.Dto;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    #region StreetTypesLinker
    public class StreetTypesLinker : LinkerBase<ImportEntity<StreetTypeDto>,StreetTypeDto,int>
    {
        public StreetTypesLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
        {
            // Filling happens inside the constructor, so a new StreetTypesLinker already holds the
            // source's street types.
            LinkerFill(source.StreetTypes);
        }
        protected override void Corrections(ImportEntity<StreetTypeDto> entity)
        {
            base.Corrections(entity);
            // ------------ Заполнение обязательных полей ---
            CheckMandatoryField(ref entity, entity.Item.StreetTypeName, "Наименование");
            CheckMandatoryField(ref entity, entity.Item.StreetTypeShName, "Краткое наименование");
        }
        protected override void AfterLink(HashSet<ImportEntity<StreetTypeDto>> items, bool replace)
        {
            // The dictionary-import setting picks the target: the import source when it is set,
            // otherwise the shared data source.
            if (WizardSettings.AllowImportDictionaries) Source.StreetTypes = Items.ToList();
            else DataSourceManager.DataSource.StreetTypes = Items.ToList();
        }
        public override void FillExists()
        {
            // A HashSet merges equal DTOs into one before they are inserted.
            var uniqItems = new HashSet<StreetTypeDto>();
            uniqItems.UnionWith(RbdcStreetTypes.FindAll().ToDto());
            InsertExistentsInSource(uniqItems, false, false);
        }
    }
    #endregion

}
