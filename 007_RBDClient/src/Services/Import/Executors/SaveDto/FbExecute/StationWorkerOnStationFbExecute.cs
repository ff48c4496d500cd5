/*
 * Saves station-worker-on-station rows. Items flagged IsDeleted are deleted by id. Each remaining
 * item that is not permanently deleted gets a Guid if new and an entity from GetItem, and is
 * filled with its station, worker, worker position and worker type. It is then passed to SaveItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using RBD.Client.Services.Import.Executors.SaveDto.SqlExecute;

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    public class StationWorkerOnStationFbExecute : StationWorkerOnStationExecute
    {
        protected override void Execute(
            IEnumerable<ImportEntity<TORNETOR.Client.Dto.StationWorkerOnStationDto>> items)
        {
            Delete(items.Where(x => x.IsDeleted).Select(x => x.DtoId));

            foreach (
                var item in items.Where(x => !(x.IsDeleted || x.IsDeletedPermanently)))
            {
                CurrentProccess += 1;

                // The new Guid goes into the import item's DtoId only; this method never assigns
                // entity.Id.
                if (item.IsNew) item.DtoId = Guid.NewGuid();

                var entity = GetItem(item.Item);

                // Station and worker are looked up with the DTO's Station and StationWorker values
                // as they are, and the position through the shared dictionary by WorkerPositionId.
                entity.Station = RbdStations.Find(item.Item.Station);
                entity.StationWorker = RbdStationWorkers.Find(item.Item.StationWorker);
                entity.WorkerPosition = RbdcDictionary<RbdcSWorkerPositions>.Find(item.Item.WorkerPositionId);
                entity.WorkerType = item.Item.WorkerType;


                SaveItem(item.Item, entity);
            }
        }
    }
}
