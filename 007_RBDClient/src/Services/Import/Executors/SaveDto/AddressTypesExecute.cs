/*
 * Saves imported address types into the RbdcAddressTypes dictionary through the
 * DtoDictionaryExecute base. For each entry, it loads the entry by ID with GetItem, copies the DTO
 * fields onto it, and stores it with SaveItem according to IsNew.
 */
using TORNETOR.Client.Dto;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    public class AddressTypesExecute : DtoDictionaryExecute<ImportEntity<AddressTypeDto>, RbdcAddressTypes>
    {
        protected override void Execute(IEnumerable<ImportEntity<AddressTypeDto>> items)
        {
            // Skips items that are not ready to import or are marked DbEqualented.
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();

            foreach (var item in items)
            {
                var dictItem = GetItem(item.Item.AddressTypeID);

                dictItem.Id = item.Item.AddressTypeID;
                dictItem.Code = item.Item.AddressTypeCode;
                dictItem.Name = item.Item.AddressTypeName;
                dictItem.SortBy = item.Item.SortBy;

                SaveItem(item.IsNew, dictItem);
            }

            // Advances progress by one step per call, after the loop, even when no items remain.
            MessageManager.DoProgressStep();
        }
    }
}
