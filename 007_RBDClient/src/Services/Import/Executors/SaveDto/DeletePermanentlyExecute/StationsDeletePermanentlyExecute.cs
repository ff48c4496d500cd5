/*
 * Sends the DTO ids of station entries flagged as permanently deleted to Delete; StationsExecute
 * does not override it, so DtoExecute's Delete handles them.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute
{
    public class StationsDeletePermanentlyExecute : StationsExecute
    {
        protected override void Execute(IEnumerable<ImportStationEntity> items)
        {
            Delete(items.Where(x => x.IsDeletedPermanently).Select(x => x.DtoId));
        }
    }
}
