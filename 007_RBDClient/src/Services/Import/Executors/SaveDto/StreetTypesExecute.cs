/*
 * Imports the street-type dictionary: items that are ready to import and not equal to the database
 * are copied onto entities fetched by their id and saved along with whether they are new, then a
 * single progress step is reported.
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
    /// Представляет собой исполнителя операций с справочника типов улиц
    /// </summary>
    public class StreetTypesExecute : DtoDictionaryExecute<ImportEntity<StreetTypeDto>, RbdcStreetTypes>
    {
        protected override  void Execute(System.Collections.Generic.IEnumerable<ImportEntity<StreetTypeDto>> items)
        {
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();

            foreach (var item in items)
            {
                var rowItem = GetItem(item.Item.StreetTypeID);

                // The id is also written onto the row, so the saved key matches the one passed to
                // GetItem.
                rowItem.Id = item.Item.StreetTypeID;
                rowItem.Code = item.Item.StreetTypeCode;
                rowItem.Name = item.Item.StreetTypeName;
                rowItem.ShortName = item.Item.StreetTypeShName;
                rowItem.SortBy = item.Item.SortBy;

                SaveItem(item.IsNew, rowItem);
            }
       
            // Runs once per call, also for an empty batch.
            MessageManager.DoProgressStep();
        }
    }
}
