/*
 * Handles participant subjects during import. It selects only the entities flagged for permanent
 * deletion and hands their ids to the base Delete, which for this type routes them to
 * MarkIsDeleted.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute
{
    public class ParticipantsSubjectsDeletePermanentlyExecute : ParticipantsSubjectsExecute
    {
        #region Methods

        protected override void Execute(IEnumerable<ImportEntity<ParticipantsSubjectDto>> items)
        {
            Delete(items.Where(x => x.IsDeletedPermanently).Select(x => x.DtoId));
        }

        #endregion
    }
}
