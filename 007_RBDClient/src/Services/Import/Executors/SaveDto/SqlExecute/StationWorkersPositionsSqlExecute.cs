/*
 * Imports station worker positions in bulk. Soft-deleted items not removed by their parent go to
 * Delete, and new DTOs are then passed together to SaveToDb, which uses the stored procedure named
 * in the class attribute.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXml("usp_StationWorkersPositionsDto_fromXml")]
    public class StationWorkersPositionsSqlExecute:StationWorkersPositionsExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<StationWorkersPositionsDto>> items)
        {
              Delete(items.Where(x=>x.IsDeleted && !x.IsDeletedByParent).Select(x=>x.DtoId));      

              // Only IsNew items are sent, and their deletion flags are not checked here.
              var source = items.Where(x => x.IsNew).Select(c => c.Item);

              SaveToDb(source);
        }


    }
}
