/*
 * Deletes participant documents permanently. Entities flagged IsDeletedPermanently are reduced to
 * their DtoId values. These go to ParticipantDocumentsExecute.Delete, which forwards them
 * unchanged to DeleteBulk.
 */
namespace RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute
{
    using System.Linq;

    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

    /// <summary>
    /// ParticipantDocumentsDeletePermanentlyExecute
    /// </summary>
    public class ParticipantDocumentsDeletePermanentlyExecute : ParticipantDocumentsExecute
    {
        /// <summary>
        /// Выполняет удаление dto физически
        /// </summary>
        /// <param name="items">элементы-кандит на удаление</param>
        protected override void Execute(
            System.Collections.Generic.IEnumerable<ImportEntity<TORNETOR.Client.Dto.ParticipantDocumentsDto>> items)
        {
            // No empty check is made on this path. A batch with no flagged entities reaches
            // DeleteBulk as an empty sequence.
            this.Delete(
                from x in items 
                where x.IsDeletedPermanently 
                select x.DtoId);
        }
    }
}
