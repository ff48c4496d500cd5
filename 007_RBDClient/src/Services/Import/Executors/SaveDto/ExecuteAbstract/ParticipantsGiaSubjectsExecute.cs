/*
 * Shared base for participant subject import executors that fixes how deletion is done. Every
 * Delete call made by a subclass becomes a MarkIsDeleted call on the given ids.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    public abstract class ParticipantsGiaSubjectsExecute : DtoExecute<ImportEntity<ParticipantsGiaSubjectDto>, RbdParticipantsGiaSubject>
    {
        protected override void Delete(IEnumerable<Guid> ids)
        {
            MarkIsDeleted(ids);
        }
    }
}
