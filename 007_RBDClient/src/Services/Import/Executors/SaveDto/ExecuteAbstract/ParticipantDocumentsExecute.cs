/*
 * Base executor for participant document imports. It ties ImportEntity<ParticipantDocumentsDto> to
 * RbdParticipantDocuments and routes Delete straight to DeleteBulk.
 */
namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    using System;
    using System.Collections.Generic;
    using TORNETOR.Client.Dto;
    using RBD.Client.Domain;
    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

    /// <summary>
    /// ParticipantDocumentsExecute
    /// </summary>
    public abstract class ParticipantDocumentsExecute :
        DtoExecute<ImportEntity<ParticipantDocumentsDto>, RbdParticipantDocuments>
    {
        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="ids">
        /// ids
        /// </param>
        protected override void Delete(IEnumerable<Guid> ids)
        {
            // No empty check or filtering is done before this call.
            this.DeleteBulk(ids);
        }
    }
}
