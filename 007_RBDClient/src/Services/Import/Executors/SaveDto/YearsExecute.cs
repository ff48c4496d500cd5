/*
 * Imports the years dictionary. An item is kept only when ReadyToImport is set and DbEqualented is
 * not. Each kept item is loaded or created by YearID, gets all its fields from the DTO and is
 * saved, and a single progress step is reported after the loop.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    public class YearsExecute : DtoDictionaryExecute<ImportEntity<YearsDto>, RbdcYears>
    {
        protected override void Execute(IEnumerable<ImportEntity<YearsDto>> items)
        {
            // ToArray evaluates the filter once, so the foreach works on a fixed list and does not
            // rerun the Where.
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();

            foreach (var dtoItem in items)
            {
                var item = GetItem(dtoItem.Item.YearID);
                item.YearID = dtoItem.Item.YearID;
                item.YearCode = dtoItem.Item.YearCode;
                item.YearName = dtoItem.Item.YearName;
                item.SortBy = dtoItem.Item.SortBy;
                item.IsActive = dtoItem.Item.IsActive;
                SaveItem(dtoItem.IsNew, item);
            }

            MessageManager.DoProgressStep();
        }
    }
}
