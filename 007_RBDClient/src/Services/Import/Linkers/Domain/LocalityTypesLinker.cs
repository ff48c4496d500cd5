/*
 * Links imported locality-type records. The constructor loads the source's locality types, and
 * Corrections checks that both name fields are filled. AfterLink stores the linked Items in one of
 * two data sources, and FillExists supplies the locality types already held in RbdcLocalityTypes.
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
    #region LocalityTypesLinker
    public class LocalityTypesLinker : LinkerBase<ImportEntity<LocalityTypeDto>,LocalityTypeDto,int>
    {
        public LocalityTypesLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
        {
            LinkerFill(source.LocalityTypes);
        }
        protected override void Corrections(ImportEntity<LocalityTypeDto> entity)
        {
            // Base corrections run before the name checks, and entity is passed by ref so a check
            // may replace it.
            base.Corrections(entity);
            // ------------ Заполнение обязательных полей ---
            CheckMandatoryField(ref entity, entity.Item.LocalityTypeName, "Наименование");
            CheckMandatoryField(ref entity, entity.Item.LocalityTypeShName, "Краткое наименование");
        }
        protected override void AfterLink(HashSet<ImportEntity<LocalityTypeDto>> items, bool replace)
        {
            // When dictionary import is allowed, the import source gets the list; otherwise the
            // shared DataSourceManager source does. Either way a new list is built from Items.
            if (WizardSettings.AllowImportDictionaries) Source.LocalityTypes = Items.ToList();
            else DataSourceManager.DataSource.LocalityTypes = Items.ToList();
        }
        public override void FillExists()
        {
            var uniqItems = new HashSet<LocalityTypeDto>();
            uniqItems.UnionWith(RbdcLocalityTypes.FindAll().ToDto());
            InsertExistentsInSource(uniqItems, false, false);
        }
    }
    #endregion

}
