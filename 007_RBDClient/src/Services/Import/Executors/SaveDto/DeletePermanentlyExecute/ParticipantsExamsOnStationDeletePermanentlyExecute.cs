/*
 * Permanently removes participant exam-on-station records during import. It keeps only the
 * entities flagged for permanent deletion and passes their ids to the base class's SQL Delete.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute
{
    public class ParticipantsExamsOnStationDeletePermanentlyExecute : ParticipantsExamsOnStationExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<ParticipantsExamsOnStationDto>> items)
        {
            Delete(items.Where(x => x.IsDeletedPermanently).Select(x => x.DtoId));
        }
    }
}
