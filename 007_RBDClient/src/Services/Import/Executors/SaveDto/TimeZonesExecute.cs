/*
 * Imports the time-zone dictionary: ready items that differ from the database are copied onto
 * entities fetched by time-zone id, including the zone number, and saved with their IsNew flag,
 * followed by one progress step.
 */
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    /// <summary>
    /// Представляет собой исполнителя операций с часовыми зонами справочника
    /// </summary>
    public class TimeZonesExecute : DtoDictionaryExecute<ImportEntity<TimeZonesDto>, RbdcTimeZones>
    {
        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<TimeZonesDto>> items)
        {
            // Items equal to the database or not ready are dropped before any lookup.
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();

            foreach (var item in items)
            {
                var rowItem = GetItem(item.Item.TimeZoneID);

                rowItem.Id = item.Item.TimeZoneID;
                rowItem.Code = item.Item.TimeZoneCode;
                rowItem.Name = item.Item.TimeZoneName;
                rowItem.TimeZoneNum = item.Item.TimeZoneNum;
                rowItem.SortBy = item.Item.SortBy;

                // The IsNew flag from the import entity is passed along with the row.
                SaveItem(item.IsNew, rowItem);
            }

            MessageManager.DoProgressStep();
        }
    }
}
