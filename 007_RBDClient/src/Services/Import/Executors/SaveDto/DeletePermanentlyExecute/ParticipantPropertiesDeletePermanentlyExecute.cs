/*
 * Collects the DTO ids of imported participant properties flagged as permanently deleted and hands
 * them to Delete, which ParticipantPropertiesExecute routes to MarkIsDeleted rather than to a
 * removal.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute
{
    public class ParticipantPropertiesDeletePermanentlyExecute : ParticipantPropertiesExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<ParticipantPropertiesDto>> items)
        {
            Delete(items.Where(x => x.IsDeletedPermanently).Select(x => x.DtoId));
        }
    }
}
