/*
 * Takes the import entries flagged as permanently deleted, projects them to their DTO ids and
 * hands those ids to the Delete inherited from SchoolParticipantsExecute; unflagged entries are
 * skipped.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute
{
    public class SchoolParticipantsDeletePermanentlyExecute : SchoolParticipantsExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<SchoolParticipantDto>> items)
        {
            Delete(items.Where(x => x.IsDeletedPermanently).Select(x => x.DtoId));
        }
    }
}
