/*
 * Base executor binding imported participant properties to the RbdParticipantProperties domain
 * type, and sending every Delete call to MarkIsDeleted, so subclasses that delete ids take that
 * path.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    public abstract class ParticipantPropertiesExecute : DtoExecute<ImportEntity<ParticipantPropertiesDto>, RbdParticipantProperties>
    {
        protected override void Delete(IEnumerable<Guid> ids)
        {
            MarkIsDeleted(ids);
        }
    }
}
