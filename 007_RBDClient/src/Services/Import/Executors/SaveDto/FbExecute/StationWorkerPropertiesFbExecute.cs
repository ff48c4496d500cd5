/*
 * Imports station worker parameters by deleting every entry flagged IsDeleted, whether or not a
 * parent caused it. It then saves the live entries, each keyed by an id chosen before the save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Domain.Certificates;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    public class StationWorkerPropertiesFbExecute : StationWorkerPropertiesExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<StationWorkerPropertyDto>> items)
        {
            Delete(items.Where(x => x.IsDeleted).Select(x => x.DtoId));
            foreach (var item in items.Where(x => !x.IsDeleted  && !x.IsDeletedPermanently))
            {
                CurrentProccess += 1;
                // New entries get a fresh Guid up front, and it is assigned to param.Id, so the
                // stored record and DtoId already agree and nothing needs copying back after
                // SaveItem.
                if (item.IsNew)
                    item.DtoId = Guid.NewGuid();
                var param = GetItem(item.Item);
                param.Id = item.DtoId;
                param.StationWorker = RbdStationWorkers.Find(item.Item.StationWorker);
                // The DTO's property type and value map onto ParamCode and ParamValue.
                param.ParamCode = item.Item.PropertyType;
                param.ParamValue = item.Item.PropertyValue;
                param.PropertyDate = item.Item.PropertyDate;
                param.IsDeleted = item.Item.IsDeleted;
                param.CreateDate = item.Item.CreateDate;
                param.UpdateDate = item.Item.UpdateDate;
                SaveItem(item.Item, param);
            }
        }
    }
}
