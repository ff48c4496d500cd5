/*
 * Filters imported participant entities to those flagged IsDeletedPermanently. It passes their
 * DtoId values to ParticipantsExecute.Delete, which hands them to MarkPermanentlyDeleted.
 */
namespace RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute
{
    using System.Linq;

    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

    /// <summary>
    /// ParticipantsDeletePermanentlyExecute
    /// </summary>
    public class ParticipantsDeletePermanentlyExecute : ParticipantsExecute
    {
        /// <summary>
        /// Выполняет удаление dto физически
        /// </summary>
        /// <param name="items">элементы-кандит на удаление</param>
        protected override void Execute(
            System.Collections.Generic.IEnumerable<ImportParticipantEntity> items)
        {
            // Participants arrive as ImportParticipantEntity rather than the generic ImportEntity
            // wrapper. The flag and DtoId are still read in the same way.
            this.Delete(
                from x in items 
                where x.IsDeletedPermanently
                select x.DtoId);
        }
    }
}
