using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute
{
    /// <summary>
    /// Removes only the links whose import entries are flagged IsDeletedPermanently; every other entry in the
    /// batch is left untouched by this executor.
    /// </summary>
    public class StationWorkerOnStationDeletePermanentlyExecute : StationWorkerOnStationExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<StationWorkerOnStationDto>> items)
        {
            Delete(items.Where(x => x.IsDeletedPermanently).Select(x => x.DtoId));
        }
    }
}
