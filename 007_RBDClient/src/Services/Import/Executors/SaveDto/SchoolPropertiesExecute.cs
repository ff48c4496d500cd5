/*
 * Writes imported school property records into their dictionary entities. Entries marked ready and
 * not already equal to the database are each fetched by SchoolPropertyID, overwritten field by
 * field, and passed to SaveItem with their IsNew flag.
 */
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    public class SchoolPropertiesExecute : DtoDictionaryExecute<ImportEntity<SchoolPropertiesDto>, RbdcSchoolProperties>
    {
        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<SchoolPropertiesDto>> items)
        {
            // An entry with ReadyToImport false or DbEqualented true is skipped entirely.
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();
            foreach (var el in items)
            {
                var dictView = GetItem(el.Item.SchoolPropertyID);
                dictView.SchoolPropertyID = el.Item.SchoolPropertyID;
                dictView.SchoolPropertyCode = el.Item.SchoolPropertyCode;
                dictView.SchoolPropertyName = el.Item.SchoolPropertyName;                
                dictView.SortBy = el.Item.SortBy;
                SaveItem(el.IsNew, dictView);
            }
            // Reported once per batch, after the loop, even when no entry passed the filter.
            MessageManager.DoProgressStep();
        }
    }
}
