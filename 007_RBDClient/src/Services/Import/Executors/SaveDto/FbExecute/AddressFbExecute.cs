/*
 * Saves address DTOs: items flagged deleted go to Delete first, then every remaining item is
 * copied field by field onto the entity from GetItem, with locality, street and building types
 * resolved through dictionary lookups and the township loaded by key, before SaveItem writes it.
 */
using System.Linq;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    /// <summary>
    /// Executer AddressFbExecute
    /// </summary>
    public class AddressFbExecute : AddressExecute
    {
        /// <summary>
        /// Execute method
        /// </summary>
        /// <param name="items">Items to execute</param>
        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<AddressDto>> items)
        {
            // Delete receives the ids even when none are flagged, so in that case it gets an empty
            // sequence.
            Delete(items.Where(x => x.IsDeleted).Select(x => x.DtoId));

            // An item flagged only IsDeletedPermanently is neither deleted nor saved here.
            foreach (var dto in items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently))
            {
                // The progress counter advances once per saved item; deleted items are not
                // counted.
                CurrentProccess++;

                var rowItem = GetItem(dto.Item);

                rowItem.ZipCode = dto.Item.ZipCode;
                rowItem.LocalityType = RbdcDictionary<RbdcLocalityTypes>.Find(dto.Item.LocalityType);
                rowItem.LocalityName = dto.Item.LocalityName;
                rowItem.StreetType = RbdcDictionary<RbdcStreetTypes>.Find(dto.Item.StreetType);
                rowItem.StreetName = dto.Item.StreetName;
                rowItem.BuildingType = RbdcDictionary<RbdcBuildingTypes>.Find(dto.Item.BuildingType);
                rowItem.BuildingNumber = dto.Item.BuildingNumber;
                rowItem.Township = ActiveRecordBase<RbdTownships>.Find(dto.Item.Township);

                SaveItem(dto.Item, rowItem);
            }
        }
    }
}
