/*
 * Base for worker-on-station import executors whose Delete removes the given worker-on-station
 * rows together with the exam assignments that reference them, through two UpdateHugeData calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    public abstract class StationWorkerOnStationExecute : DtoExecute<ImportEntity<StationWorkerOnStationDto>, RbdStationWorkerOnStation>
    {
        protected override void Delete(IEnumerable<Guid> ids)
        {
            // An empty id set returns at once, so neither statement runs.
            if (!ids.Any()) return;
            // Exam assignments are deleted first, so no rbd_StationWorkerOnExam row is left
            // pointing at a removed rbd_StationWorkerOnStation row.
            const string exmSql = "DELETE FROM rbd_StationWorkerOnExam WHERE StationWorkerOnStationID IN (:ids)";
            ActiveRecordExtensions.UpdateHugeData<StationWorkerOnStationDto, RbdStationWorkerOnStation, Guid>(ids, exmSql);
            const string swsSql = "DELETE FROM rbd_StationWorkerOnStation WHERE StationWorkerOnStationID IN (:ids)";
            ActiveRecordExtensions.UpdateHugeData<StationWorkerOnStationDto, RbdStationWorkerOnStation, Guid>(ids, swsSql);
        }
    }
}
