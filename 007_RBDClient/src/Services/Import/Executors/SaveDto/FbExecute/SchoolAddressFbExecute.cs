/*
 * Saves school-address links: deleted items go to Delete first, then each item that is neither
 * deleted nor permanently deleted gets its address and school loaded by key, its address type
 * resolved through the dictionary and its address kind copied, before SaveItem writes it.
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
    /// Executer SchoolAddressFbExecute
    /// </summary>
    public class SchoolAddressFbExecute : SchoolAddressExecute
    {
        /// <summary>
        /// Execute method
        /// </summary>
        /// <param name="items">Items to execute</param>
        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<SchoolAddressDto>> items)
        {
            Delete(items.Where(x => x.IsDeleted).Select(x => x.DtoId));

            foreach (var dto in items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently))
            {
                // Counts only saved items, not deleted ones.
                CurrentProccess++;

                var rowItem = GetItem(dto.Item);

                rowItem.Address = ActiveRecordBase<RbdAddress>.Find(dto.Item.Address);
                rowItem.School = ActiveRecordBase<RbdSchools>.Find(dto.Item.School);
                rowItem.AddressType = RbdcDictionary<RbdcAddressTypes>.Find(dto.Item.AddressType);
                // AddressKind is copied as a plain value, not looked up.
                rowItem.AddressKind = dto.Item.AddressKind;

                SaveItem(dto.Item, rowItem);
            }
        }
    }
}
