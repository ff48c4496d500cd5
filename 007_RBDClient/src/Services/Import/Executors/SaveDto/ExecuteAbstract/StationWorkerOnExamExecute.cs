/*
 * Base for worker-on-exam import executors whose Delete removes rows from rbd_StationWorkerOnExam
 * by id through UpdateHugeData, instead of flagging them.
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
    public abstract class StationWorkerOnExamExecute : DtoExecute<ImportEntity<StationWorkerOnExamDto>, RbdStationWorkerOnExam>
    {
        protected override void Delete(IEnumerable<Guid> ids)
        {
            // An empty id set returns at once, so no SQL statement is run.
            if (!ids.Any()) return;
            const string sql = "DELETE FROM rbd_StationWorkerOnExam WHERE StationWorkerOnExamID IN (:ids)";
            ActiveRecordExtensions.UpdateHugeData<StationWorkerOnExamDto, RbdStationWorkerOnExam, Guid>(ids, sql);
        }
    }
}
