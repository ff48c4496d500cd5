/*
 * Abstract base binding station-worker property entries to RbdStationWorkerProperties. Its Delete
 * sends the ids to MarkIsDeleted, and StationWorkerPropertiesDeletePermanentlyExecute reaches it
 * with permanently deleted entries.
 */
using System.Collections.Generic;
using RBD.Client.Domain.Certificates;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    public abstract class StationWorkerPropertiesExecute: DtoExecute<ImportEntity<StationWorkerPropertyDto>, RbdStationWorkerProperties>
    {
        protected override void Delete(IEnumerable<System.Guid> ids)
        {
            MarkIsDeleted(ids);
        }
    }
}
