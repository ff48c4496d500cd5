/*
 * Deletes exam passports permanently. Flagged entities are keyed by their DTO's
 * ParticipantsExamsPropertyId rather than by DtoId. That is the same column that the Delete in
 * ExamPassportsExecute names in its DELETE statement.
 */
namespace RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute
{
    using System.Linq;

    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

    /// <summary>
    /// ExamPassportsDeletePermanentlyExecute
    /// </summary>
    public class ExamPassportsDeletePermanentlyExecute : ExamPassportsExecute
    {
        /// <summary>
        /// Выполняет удаление dto физически
        /// </summary>
        /// <param name="items">элементы-кандит на удаление</param>
        protected override void Execute(
            System.Collections.Generic.IEnumerable<ImportEntity<TORNETOR.Client.Dto.ExamPassportDto>> items)
        {
            // The key is read from Item, the wrapped DTO. If several flagged passports share one
            // ParticipantsExamsPropertyId, that value appears more than once in the id list.
            this.Delete(
                from x in items 
                where x.IsDeletedPermanently 
                select x.Item.ParticipantsExamsPropertyId);
        }
    }
}
