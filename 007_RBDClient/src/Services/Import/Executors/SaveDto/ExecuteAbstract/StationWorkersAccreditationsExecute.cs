/*
 * Abstract base binding station-worker accreditation entries to RbdStationWorkersAccreditation.
 * Its Delete removes rows by id with one DELETE statement run through the UpdateHugeData extension
 * on the id sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    public abstract class StationWorkersAccreditationsExecute : DtoExecute<ImportEntity<StationWorkersAccreditationDto>, RbdStationWorkersAccreditation>
    {
        protected override void Delete(IEnumerable<Guid> ids)
        {
            // Returning early when there are no ids keeps the statement from running with an empty
            // IN list.
            if (!ids.Any())
                return;

            const string hql = @"DELETE FROM rbd_StationWorkersAccreditation WHERE SWorkerAccreditationID IN (:ids)";
            // UpdateHugeData receives the statement text and fills the :ids parameter from this
            // sequence.
            ids.UpdateHugeData<StationWorkersAccreditationDto, RbdStationWorkersAccreditation, Guid>(hql);
        }
        
    }
}
