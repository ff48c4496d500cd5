/*
 * Base executor for participant imports. Duplicated participants are not removed; instead
 * DeleteType is set to 10 on their rbd_Participants rows. Delete passes its ids on to
 * MarkPermanentlyDeleted.
 */
namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TORNETOR.Client.Dto;
    using TORNETOR.Client.Dto.Interfaces;
    using RBD;
    using RBD.Client.Domain;
    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

    /// <summary>
    /// ParticipantsExecute
    /// </summary>
    public abstract class ParticipantsExecute : DtoExecute<ImportParticipantEntity, RbdParticipants>
    {
        /// <summary>
        /// UpdateDuplicates
        /// </summary>
        /// <param name="items">
        /// items
        /// </param>
        protected void UpdateDuplicates(IEnumerable<ImportParticipantEntity> items)
        {
            // OfType keeps only the entities that implement IDuplicated. The statement updates the
            // rows whose ParticipantID is in the id list bound to :ids, and the third argument is
            // passed as null.
            this.UpdateDuplicatesInDb(
                items.OfType<IDuplicated>(),
                "UPDATE rbd_Participants SET DeleteType = 10 WHERE ParticipantID IN (:ids)",
                null);
        }

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="ids">
        /// ids
        /// </param>
        protected override void Delete(IEnumerable<Guid> ids)
        {
            // No empty check precedes this call, unlike the Delete in ParticipantsExamsExecute.
            this.MarkPermanentlyDeleted(ids);
        }
    }
}
