/*
 * Writes imported school type records into their dictionary entities. Each is fetched by
 * SchoolTypeID, given its ID, code, name and sort order, and saved with the entry's IsNew flag,
 * and one progress step follows the batch.
 */
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    public class SchoolTypesExecute : DtoDictionaryExecute<ImportEntity<SchoolTypesDto>, RbdcSchoolTypes>
    {
        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<SchoolTypesDto>> items)
        {
            // ToArray fixes the filtered set, so the Where predicate runs once per entry.
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();
            foreach (var el in items)
            {
                var dictView = GetItem(el.Item.SchoolTypeID);

                dictView.SchoolTypeID = el.Item.SchoolTypeID;
                dictView.SchoolTypeCode = el.Item.SchoolTypeCode;
                dictView.SchoolTypeName = el.Item.SchoolTypeName;
                dictView.SortBy = el.Item.SortBy;

                SaveItem(el.IsNew, dictView);
            }
            MessageManager.DoProgressStep();
        }
    }
}
