/*
 * Permanent-delete step for station-worker accreditation entries. DtoIds of entries flagged
 * IsDeletedPermanently go to the Delete in StationWorkersAccreditationsExecute, which removes
 * matching rows with one DELETE statement and does nothing for an empty set.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute
{
    public class StationWorkersAccreditationsDeletePermanentlyExecute : StationWorkersAccreditationsExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<StationWorkersAccreditationDto>> items)
        {
            Delete(items.Where(x=>x.IsDeletedPermanently).Select(x=>x.DtoId));
        }
    }
}
