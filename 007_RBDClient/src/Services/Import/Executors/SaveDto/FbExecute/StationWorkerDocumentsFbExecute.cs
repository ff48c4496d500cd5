/*
 * Persists imported station worker documents by first deleting entries removed in their own right
 * rather than through a parent. It then creates or updates each remaining live entry with its
 * worker link, document type, name, description and validity dates. The saved entity's Id is
 * copied back into DtoId and IdInDb.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    public class StationWorkerDocumentsFbExecute : StationWorkerDocumentsExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<StationWorkerDocumentsDto>> items)
        {
            Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent).Select(x => x.DtoId));

            foreach (var item in items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently))
            {
                // CurrentProccess counts only the upserted entries, so the Delete call above does
                // not advance it.
                CurrentProccess += 1;
                var stationWorkerDocument = GetItem(item.Item);
                stationWorkerDocument.Worker = RbdStationWorkers.Find(item.Item.StationWorker);
                stationWorkerDocument.DocumentType = item.Item.DocumentType;
                stationWorkerDocument.DocumentName = item.Item.DocumentName;
                stationWorkerDocument.DocumentDescription = item.Item.DocumentDescription;
                stationWorkerDocument.DateFrom = item.Item.DateFrom;
                stationWorkerDocument.DateTo = item.Item.DateTo;
                SaveItem(item.IsNew, stationWorkerDocument);
                item.DtoId = item.IdInDb = stationWorkerDocument.Id;
            }
        }
    }
}
