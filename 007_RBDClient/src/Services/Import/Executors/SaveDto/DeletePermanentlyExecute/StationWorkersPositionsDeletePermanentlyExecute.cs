/*
 * Handles the permanent-deletion pass for station worker position imports by passing the DtoId of
 * each item flagged IsDeletedPermanently to Delete.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute
{
    public class StationWorkersPositionsDeletePermanentlyExecute : StationWorkersPositionsExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<StationWorkersPositionsDto>> items)
        {
            // Unflagged items are skipped, and Delete is still called when no item is flagged.
            Delete(items.Where(x => x.IsDeletedPermanently).Select(x => x.DtoId));
        }

    }
}
