/*
 * Permanent-delete step for station-worker subject entries. DtoIds of entries flagged
 * IsDeletedPermanently go to Delete, which StationWorkersSubjectsExecute routes to MarkIsDeleted.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute
{
    public class StationWorkersSubjectsDeletePermanentlyExecute : StationWorkersSubjectsExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<StationWorkersSubjectsDto>> items)
        {
            Delete(items.Where(x=>x.IsDeletedPermanently).Select(x=>x.DtoId));
        }
    }
}
