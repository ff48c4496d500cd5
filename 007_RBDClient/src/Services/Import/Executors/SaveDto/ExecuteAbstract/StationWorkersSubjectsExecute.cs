/*
 * Abstract base binding station-worker subject entries to RbdStationWorkersSubjects. Its Delete
 * sends the ids to MarkIsDeleted, which StationWorkersSubjectsDeletePermanentlyExecute reaches
 * with permanently deleted entries.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    public abstract class StationWorkersSubjectsExecute: DtoExecute<ImportEntity<StationWorkersSubjectsDto>, RbdStationWorkersSubjects>
    {
        protected override void Delete(IEnumerable<Guid> ids)
        {
            MarkIsDeleted(ids);
        }
    }
}
