/*
 * Selects the imported expert entities flagged IsDeletedPermanently and sends their DtoId values
 * to ExpertsExecute.Delete. That method returns at once on an empty list. Otherwise it removes
 * each expert's exam and subject links before removing the expert rows.
 */
namespace RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute
{
    using System.Linq;

    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

    /// <summary>
    /// ExpertsDeletePermanentlyExecute
    /// </summary>
    public class ExpertsDeletePermanentlyExecute : ExpertsExecute
    {
        /// <summary>
        /// Выполняет удаление dto физически
        /// </summary>
        /// <param name="items">элементы-кандит на удаление</param>
        protected override void Execute(
            System.Collections.Generic.IEnumerable<ImportExpertEntity> items)
        {
            // The query is deferred, so Delete re-runs this filter over items each time it walks
            // ids. That happens four times: once for the Any check and once for each of the three
            // statements.
            this.Delete(
                from x in items 
                where x.IsDeletedPermanently 
                select x.DtoId);
        }
    }
}
