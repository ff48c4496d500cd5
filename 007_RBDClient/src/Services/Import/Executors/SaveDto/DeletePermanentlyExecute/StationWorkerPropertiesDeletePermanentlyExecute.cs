/*
 * Permanent-delete step for station-worker property entries. The DtoId of each entry with
 * IsDeletedPermanently set goes to Delete, which StationWorkerPropertiesExecute routes to
 * MarkIsDeleted.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute
{
    public class StationWorkerPropertiesDeletePermanentlyExecute : StationWorkerPropertiesExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<StationWorkerPropertyDto>> items)
        {
            Delete(items.Where(x=>x.IsDeletedPermanently).Select(x => x.DtoId));
        }
    }
}
