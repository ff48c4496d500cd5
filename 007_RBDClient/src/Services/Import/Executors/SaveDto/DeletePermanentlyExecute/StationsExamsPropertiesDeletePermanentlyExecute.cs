/*
 * Projects permanently deleted entries to Guid ids, so overload resolution picks the id-based
 * Delete, which calls MarkIsDeleted, not the DTO overload that flags rows per property type.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute
{
    public class StationsExamsPropertiesDeletePermanentlyExecute : StationsExamsPropertiesExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<StationsExamsPropertiesDto>> items)
        {
            Delete(items.Where(x => x.IsDeletedPermanently).Select(x => x.DtoId));
        }
    }
}
