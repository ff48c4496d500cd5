/*
 * Imports the locality-type dictionary: items that are ready to import and not equal to the
 * database are copied onto entities obtained by their id and saved with their IsNew flag, and one
 * progress step is reported for the batch.
 */
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    /// <summary>
    /// Представляет собой исполнителя операций с справочника типов населенных пунктов
    /// </summary>
    public class LocalityTypesExecute : DtoDictionaryExecute<ImportEntity<LocalityTypeDto>, RbdcLocalityTypes>
    {
        protected override  void Execute(System.Collections.Generic.IEnumerable<ImportEntity<LocalityTypeDto>> items)
        {
            // ToArray materializes the filter, so the loop enumerates it only once.
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();

            foreach (var item in items)
            {
                var rowItem = GetItem(item.Item.LocalityTypeID);

                rowItem.Id = item.Item.LocalityTypeID;
                rowItem.Code = item.Item.LocalityTypeCode;
                rowItem.Name = item.Item.LocalityTypeName;
                rowItem.ShortName = item.Item.LocalityTypeShName;
                rowItem.SortBy = item.Item.SortBy;

                SaveItem(item.IsNew, rowItem);
            }

            // Called once after the loop, even when no item passed the filter.
            MessageManager.DoProgressStep();
        }
    }
}
