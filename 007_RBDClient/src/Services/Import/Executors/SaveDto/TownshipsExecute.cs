/*
 * Writes imported township records into entities fetched by TownshipID. Besides copying ID and
 * name, it turns OCATO into text and resolves region and time zone into entities through
 * ActiveRecord lookups before saving.
 */
using System.Linq;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    public class TownshipsExecute : DtoDictionaryExecute<ImportEntity<TownshipsDto>, RbdTownships>
    {
        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<TownshipsDto>> items)
        {
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();

            foreach (var el in items)
            {
                var dict = GetItem(el.Item.TownshipID);

                dict.TownshipID = el.Item.TownshipID;
                dict.OCATO = el.Item.OCATO.ToString();
                // The DTO is read through RegionDtoBase to reach its Region key, which is then
                // looked up as an RbdRegions record.
                dict.REGION = ActiveRecordBase<RbdRegions>.Find(((RegionDtoBase)el.Item).Region);
                dict.TownshipName = el.Item.TownshipName;
                // When the time zone has no value, the reference is set to null and no lookup is
                // made.
                dict.TimeZone = el.Item.TimeZone.HasValue ? ActiveRecordBase<RbdcTimeZones>.Find(el.Item.TimeZone) : null;

                SaveItem(el.IsNew, dict);
            }
            MessageManager.DoProgressStep();
        }
    }
}
