/*
 * Abstract import executor for participant subjects. Subclasses pick which entity ids to delete,
 * and the Delete here hands those ids to MarkIsDeleted instead of removing rows directly.
 */
using System;
using System.Collections.Generic;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    public abstract class ParticipantsSubjectsExecute : DtoExecute<ImportEntity<ParticipantsSubjectDto>, RbdParticipantsSubject>
    {
        #region Methods

        protected override void Delete(IEnumerable<Guid> ids)
        {
            MarkIsDeleted(ids);
        }

        #endregion
    }
}
