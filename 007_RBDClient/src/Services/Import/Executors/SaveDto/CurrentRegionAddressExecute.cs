/*
 * Imports current-region address links: rows marked ready and not already equal to the database
 * are turned into RbdCurrentRegionAddress entities, their address, region and address type
 * references are resolved, and each row is handed to SaveItem.
 */
using System;
using System.Linq;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    public class CurrentRegionAddressExecute : DtoExecute<ImportEntity<CurrentRegionAddressDto>, RbdCurrentRegionAddress>
    {
        protected override void Delete(System.Collections.Generic.IEnumerable<Guid> ids)
        {
            // Deletion is delegated entirely to MarkIsDeleted.
            MarkIsDeleted(ids);
        }

        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<CurrentRegionAddressDto>> items)
        {
            // Items already equal to the database row are skipped, so unchanged data is not
            // rewritten.
            foreach (var item in items.Where(x => x.ReadyToImport && !x.DbEqualented))
            {
                // если отметили только вставку новых записей, то загружаем только новые записи
                if (!item.IsNew) if (!WizardSettings.IsDownImport) continue;

                var rowItem = GetItem(item.Item);

                // Each reference is looked up by the id carried in the DTO.
                rowItem.Address = ActiveRecordBase<RbdAddress>.Find(item.Item.Address);
                rowItem.CurrentRegion = ActiveRecordBase<RbdCurrentRegion>.Find(item.Item.CurrentRegion);
                rowItem.AddressType = RbdcDictionary<RbdcAddressTypes>.Find(item.Item.AddressType);

                SaveItem(item.Item, rowItem);
            }
        }
    }
}
