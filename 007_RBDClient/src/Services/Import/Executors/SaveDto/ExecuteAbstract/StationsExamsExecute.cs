/*
 * Base for station exam import executors; its Delete override sends the ids it receives to
 * MarkIsDeleted, inherited from DtoExecute.
 */
using System;
using System.Collections.Generic;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    public abstract class StationsExamsExecute : DtoExecute<ImportEntity<StationsExamsDto>, RbdStationsExams>
    {
        protected override void Delete(IEnumerable<Guid> ids)
        {
            this.MarkIsDeleted(ids);
        }
    }
}
