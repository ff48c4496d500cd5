/*
 * Permanent-delete step for station workers. It gathers the DtoId of every
 * ImportStationWorkerEntity flagged IsDeletedPermanently and passes them to Delete, which
 * StationWorkersExecute inherits without overriding.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute
{
    public class StationWorkersDeletePermanentlyExecute : StationWorkersExecute
    {
        protected override void Execute(IEnumerable<ImportStationWorkerEntity> items)
        {
            Delete(items.Where(x => x.IsDeletedPermanently).Select(x => x.DtoId));
        }
    }
}
