/*
 * Links the address type dictionary during import. Each entity must have a name. Existing
 * dictionary entries are loaded as DTOs and inserted into the source. After linking, the full item
 * list is stored either in the shared data source or in this import's source, depending on whether
 * dictionary import is allowed.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using TORNETOR.Client.Dto;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    public class AddressTypesLinker : LinkerBase<ImportEntity<AddressTypeDto>, AddressTypeDto, int>
    {
        public AddressTypesLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
        {
            LinkerFill(source.AddressTypes);
        }

        protected override void Corrections(ImportEntity<AddressTypeDto> entity)
        {
            base.Corrections(entity);

            CheckMandatoryField(ref entity, entity.Item.AddressTypeName, "Наименование");
        }

        protected override void AfterLink(HashSet<ImportEntity<AddressTypeDto>> items, bool replace)
        {
            // Both parameters are ignored; Items is stored instead.
            if (!WizardSettings.AllowImportDictionaries)
                DataSourceManager.DataSource.AddressTypes = Items.ToList();
            else
                Source.AddressTypes = Items.ToList();
        }

        public override void FillExists()
        {
            var addresType = new HashSet<AddressTypeDto>();
            // All RbdcAddressTypes entries are read; the HashSet removes duplicates by the DTO's
            // equality.
            addresType.UnionWith(RbdcDictionary<RbdcAddressTypes>.FindAll().ToDto());
            InsertExistentsInSource(addresType, false, false);
        }
    }
}
