/*
 * Syncs imported station properties by removing entries that were deleted directly, skipping those
 * deleted through their parent. It then upserts the rest by station, type, value and date,
 * recording the saved id on each entry.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    public class StationPropertiesFbExecute : StationPropertiesExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<StationPropertiesDto>> items)
        {
            // Example: an entry with both IsDeleted and IsDeletedByParent set is neither deleted
            // here nor saved below, and an entry with only IsDeletedPermanently set is also left
            // out of both steps.
            Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent).Select(x => x.DtoId));

            foreach (var item in items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently))
            {
                CurrentProccess += 1;
                var stationProperty = GetItem(item.Item);
                stationProperty.Station = RbdStations.Find(item.Item.Station);
                stationProperty.PropertyType = item.Item.PropertyType;
                stationProperty.PropertyValue = item.Item.PropertyValue;
                stationProperty.PropertyDate = item.Item.PropertyDate;
                stationProperty.IsDeleted = item.Item.IsDeleted;
                SaveItem(item.IsNew, stationProperty);
                item.DtoId = item.IdInDb = stationProperty.Id;
            }
        }
    }
}
