/*
 * Saves imported station worker properties: every entity flagged deleted is removed by id, then
 * every other item, not only new ones, goes to SaveToDb.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXml("usp_StationWorkerPropertiesDto_fromXml")]
    public class StationWorkerPropertiesSqlExecute : StationWorkerPropertiesExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<StationWorkerPropertyDto>> items)
        {
            var deleteItems = items.Where(x => x.IsDeleted);
            Delete(deleteItems.Select(x => x.DtoId));

            // An item that is permanently deleted but not flagged deleted is neither removed nor
            // saved.
            SaveToDb(items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently).Select(x => x.Item));
        }
    }
}
