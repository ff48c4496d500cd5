/*
 * Abstract base binding ImportStationWorkerEntity to RbdStationWorkers. It gives subclasses
 * UpdateDuplicates, which passes duplicated entries to UpdateDuplicatesInDb with an update setting
 * DeleteType to 10 for the matching StationWorkerIDs.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    public abstract class StationWorkersExecute : DtoExecute<ImportStationWorkerEntity, RbdStationWorkers>
    {
        protected void UpdateDuplicates(IEnumerable<ImportStationWorkerEntity> items)
        {
            // OfType drops entries that do not implement IDuplicated, so those entries are never
            // updated by this statement.
            UpdateDuplicatesInDb(items.OfType<TORNETOR.Client.Dto.Interfaces.IDuplicated>(), "UPDATE rbd_StationWorkers SET DeleteType = 10 WHERE StationWorkerID IN (:ids)");
        }
    }
}
