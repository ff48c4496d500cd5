/*
 * Base for station exam auditory import executors; its Delete override sends the ids it receives
 * to MarkIsDeleted, inherited from DtoExecute.
 */
using System;
using System.Collections.Generic;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    public abstract class StationExamAuditoryExecute : DtoExecute<ImportEntity<StationExamAuditoryDto>, RbdStationExamAuditory>
    {
        protected override void Delete(IEnumerable<Guid> ids)
        {
            MarkIsDeleted(ids);
        }
    }
}
