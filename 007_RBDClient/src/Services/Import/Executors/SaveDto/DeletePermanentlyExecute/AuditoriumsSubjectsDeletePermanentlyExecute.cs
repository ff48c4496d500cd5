/*
 * Reduces an imported batch of auditorium-subject links to the entities flagged
 * IsDeletedPermanently. It passes their DtoId values to the Delete defined on
 * AuditoriumsSubjectsExecute, which decides how those rows are removed.
 */
namespace RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute
{
    using System.Linq;

    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

    /// <summary>
    /// AuditoriumsSubjectsDeletePermanentlyExecute
    /// </summary>
    public class AuditoriumsSubjectsDeletePermanentlyExecute : AuditoriumsSubjectsExecute
    {
        /// <summary>
        /// Выполняет удаление dto физически
        /// </summary>
        /// <param name="items">элементы-кандит на удаление</param>
        protected override void Execute(
            System.Collections.Generic.IEnumerable<ImportEntity<TORNETOR.Client.Dto.AuditoriumsSubjectsDto>> items)
        {
            // Unflagged entities add nothing to the list. A batch with no flagged items therefore
            // reaches Delete as an empty sequence.
            this.Delete(
                from x in items 
                where x.IsDeletedPermanently 
                select x.DtoId);
        }
    }
}
