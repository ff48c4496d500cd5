/*
 * Copies imported form field helper records into the local dictionary. Only items ready to import
 * that differ from the database are handled. For each one, its fields are copied onto the object
 * from GetItem and saved as new or existing, and one progress step covers the whole batch.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.Base;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;
using TORNETOR.Client.Dto;
using RBD.Client.Domain.Dictionaries;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    public class StationFormsFieldsHelperExecute : DtoDictionaryExecute<ImportEntity<StationFormsFieldsHelperDto>,
        RbdcStationFormsFieldsHelper>
    {
        protected override void Execute(IEnumerable<ImportEntity<StationFormsFieldsHelperDto>> items)
        {
            // ToArray runs the filter once, so the loop works on a fixed set.
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();

            foreach (var item in items)
            {
                var val = GetItem(item.Item.StationFormsFieldsHelperId);

                val.Id = item.Item.StationFormsFieldsHelperId;
                val.StationFormType = item.Item.StationFormType;
                val.StationFormNumber = item.Item.StationFormNumber;
                val.StationFormName = item.Item.StationFormName;
                val.SortBy = item.Item.SortBy;

                SaveItem(item.IsNew, val);
            }

            // Runs once after the loop, even when no item passed the filter.
            MessageManager.DoProgressStep();
        }
    }
}
