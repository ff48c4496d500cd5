/*
 * Filters station worker document import entries down to those flagged as permanently deleted and
 * passes their DTO ids to the inherited Delete, which calls MarkIsDeleted on them.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute
{
    public class StationWorkerDocumentsDeletePermanentlyExecute : StationWorkerDocumentsExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<StationWorkerDocumentsDto>> items)
        {
            Delete(items.Where(x => x.IsDeletedPermanently).Select(x => x.DtoId));
        }
    }
}
