/*
 * Sends the DTO ids of permanently deleted worker-on-exam entries to the inherited Delete, which
 * issues an SQL DELETE on rbd_StationWorkerOnExam and returns early on an empty set.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute
{
    public class StationWorkerOnExamDeletePermanentlyExecute : StationWorkerOnExamExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<StationWorkerOnExamDto>> items)
        {
            Delete(items.Where(x => x.IsDeletedPermanently).Select(x => x.DtoId));
        }
    }
}
