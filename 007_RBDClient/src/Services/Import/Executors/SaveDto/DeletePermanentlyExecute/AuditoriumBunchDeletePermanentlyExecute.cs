/*
 * Deletes auditorium bunches permanently. From an imported batch it keeps only the entities
 * flagged IsDeletedPermanently. It hands their DtoId values to the Delete inherited from
 * AuditoriumBunchExecute, which passes them to MarkIsDeleted.
 */
namespace RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute
{
    using System.Linq;

    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

    /// <summary>
    /// AuditoriumBunchDeletePermanentlyExecute
    /// </summary>
    public class AuditoriumBunchDeletePermanentlyExecute : AuditoriumBunchExecute
    {
        /// <summary>
        /// Выполняет удаление dto физически
        /// </summary>
        /// <param name="items">элементы-кандит на удаление</param>
        protected override void Execute(
            System.Collections.Generic.IEnumerable<ImportEntity<TORNETOR.Client.Dto.AuditoriumBunchDto>> items)
        {
            // The query is deferred, so the filter runs when Delete enumerates the ids. If no item
            // in the batch is flagged, Delete receives an empty sequence.
            this.Delete(
                from x in items 
                where x.IsDeletedPermanently 
                select x.DtoId);
        }
    }
}
