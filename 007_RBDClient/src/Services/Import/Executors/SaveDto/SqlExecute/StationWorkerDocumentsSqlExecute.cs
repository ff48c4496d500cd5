/*
 * Saves imported station worker documents: deleted entities are removed by id, and new ones go
 * through the stored procedure named in the attribute.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXml("usp_StationWorkerDocumentsDto_fromXml")]
    public class StationWorkerDocumentsSqlExecute : StationWorkerDocumentsExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<StationWorkerDocumentsDto>> items)
        {
            // Documents deleted only because their parent was deleted are left out here.
            Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent).Select(x => x.DtoId));
            SaveToDb(items.Where(x => x.IsNew).Select(c => c.Item));
        }
    }
}
