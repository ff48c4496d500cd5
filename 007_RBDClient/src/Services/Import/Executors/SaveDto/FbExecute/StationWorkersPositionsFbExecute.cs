/*
 * Saves station worker position imports one item at a time through ActiveRecord. Soft-deleted
 * items not removed by their parent go to Delete. Each live item then gets a record from GetItem,
 * which is linked to its position dictionary entry and its station worker and then saved.
 */
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    public class StationWorkersPositionsFbExecute:StationWorkersPositionsExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<StationWorkersPositionsDto>> items)
        {
              Delete(items.Where(x=>x.IsDeleted && !x.IsDeletedByParent).Select(x=>x.DtoId));      
            
            foreach (var item in items.Where(x=>!x.IsDeleted && !x.IsDeletedPermanently ))
            {
                CurrentProccess++;
                var r = GetItem(item.Item);

                // Both lookups need the referenced position and worker to exist already.
                r.Position = RbdcDictionary<RbdcSWorkerPositions>.Find(item.Item.WorkerPositionCode);
                r.StationWorker = ActiveRecordBase<RbdStationWorkers>.Find(item.Item.StationWorker);

                SaveItem(item.Item, r);
                // The stored Id is written to both DtoId and IdInDb, so later steps work with the
                // database Id.
                item.DtoId = item.IdInDb = r.Id;
            }
        }
    }
}
