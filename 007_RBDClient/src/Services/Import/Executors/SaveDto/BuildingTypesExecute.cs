/*
 * Saves imported building types into the RbdcBuildingTypes dictionary through the
 * DtoDictionaryExecute base. For each entry, it loads the entry by ID with GetItem, copies the ID,
 * code, name, short name and sort order onto it, and stores it with SaveItem, which receives
 * IsNew.
 */
using TORNETOR.Client.Dto;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    public class BuildingTypesExecute : DtoDictionaryExecute<ImportEntity<BuildingTypeDto>, RbdcBuildingTypes>
    {
        protected override void Execute(IEnumerable<ImportEntity<BuildingTypeDto>> items)
        {
            // Only items that are ready to import and not marked DbEqualented are written.
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();

            foreach (var item in items)
            {
                var dictItem = GetItem(item.Item.BuildingTypeID);

                dictItem.Id = item.Item.BuildingTypeID;
                dictItem.Code = item.Item.BuildingTypeCode;
                dictItem.Name = item.Item.BuildingTypeName;
                dictItem.ShortName = item.Item.BuildingTypeShName;
                dictItem.SortBy = item.Item.SortBy;

                SaveItem(item.IsNew, dictItem);
            }

            // One progress step per call, taken after all items are saved.
            MessageManager.DoProgressStep();
        }
    }
}
