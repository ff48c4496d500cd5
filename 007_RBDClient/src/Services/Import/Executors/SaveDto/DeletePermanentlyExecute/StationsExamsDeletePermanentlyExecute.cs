/*
 * Filters station exam import entries down to those flagged as permanently deleted and passes
 * their DTO ids to the inherited Delete, which calls MarkIsDeleted on them.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute
{
    public class StationsExamsDeletePermanentlyExecute : StationsExamsExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<StationsExamsDto>> items)
        {
            Delete(items.Where(x => x.IsDeletedPermanently).Select(x => x.DtoId));
        }
    }
}
