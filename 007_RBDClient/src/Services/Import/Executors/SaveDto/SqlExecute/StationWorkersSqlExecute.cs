/*
 * Saves every imported station worker through the named stored procedure, with no filtering on
 * import flags. It then passes the same entities to UpdateDuplicates.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXmlAttribute("usp_StationWorkersDto_fromXml")]
    public class StationWorkersSqlExecute : StationWorkersExecute
    {
        protected override void Execute(IEnumerable<ImportStationWorkerEntity> items)
        {
            SaveToDb(items.Select(c => c.Item));
            // This runs after SaveToDb, once the workers have been sent.
            UpdateDuplicates(items);
        }
    }
}
