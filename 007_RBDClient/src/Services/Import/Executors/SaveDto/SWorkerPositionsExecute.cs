/*
 * Saves worker position dictionary entries: items ready to import and not equal to the database
 * are looked up by SWorkerPositionID, updated with ID, code, name and sort order, and passed to
 * SaveItem together with IsNew.
 */
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    internal class SWorkerPositionsExecute : DtoDictionaryExecute<ImportEntity<SWorkerPositionsDto>, RbdcSWorkerPositions>
    {
        /// <summary>
        /// Выполняет сохранение данных
        /// </summary>
        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<SWorkerPositionsDto>> items)
        {
            // The filter is fully evaluated into an array before any GetItem or SaveItem call
            // runs.
            foreach (var i in
                    from i in items.Where(
                            x => x.ReadyToImport && !x.DbEqualented)
                                .ToArray()
                    select i)
            {
                var dbItem = GetItem(i.Item.SWorkerPositionID);
                dbItem.SWorkerPositionID = i.Item.SWorkerPositionID;
                dbItem.SWorkerPositionCode = i.Item.SWorkerPositionCode;
                dbItem.SWorkerPositionName = i.Item.SWorkerPositionName;
                dbItem.SortBy = i.Item.SortBy;
                SaveItem(i.IsNew, dbItem);
            }
            // Progress advances once for the whole batch, not once per saved item.
            MessageManager.DoProgressStep();
        }
    }
}
