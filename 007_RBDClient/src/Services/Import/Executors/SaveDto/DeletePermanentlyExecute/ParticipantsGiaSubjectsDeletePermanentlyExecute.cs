/*
 * Runs the permanent-delete pass for participant subject imports. It takes the DtoId of each
 * entity flagged IsDeletedPermanently and passes it to Delete, which the base class turns into
 * MarkIsDeleted.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute
{
    class ParticipantsGiaSubjectsDeletePermanentlyExecute : ParticipantsGiaSubjectsExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<ParticipantsGiaSubjectDto>> items)
        {
            Delete(items.Where(x => x.IsDeletedPermanently).Select(x => x.DtoId));
        }
    }
}
