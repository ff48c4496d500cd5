/*
 * Persists imported PCentersDto items by unwrapping each import entity and passing every item to
 * SaveToDb; no delete step runs, so deletion flags are not consulted here.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXml("usp_PCentersDto_fromXml")]
    public class PCentersSqlExecute : PCentersExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<PCentersDto>> items)
        {
            SaveToDb(items.Select(c => c.Item));
        }
    }
}
