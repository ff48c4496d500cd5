/*
 * Deletes participant exam records permanently. The DtoId values of flagged entities go to
 * ParticipantsExamsExecute.Delete. That method marks the exams deleted, sets IsDeleted on their
 * on-school records and deletes their exam passports.
 */
namespace RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute
{
    using System.Linq;

    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

    /// <summary>
    /// ParticipantsExamsDeletePermanentlyExecute
    /// </summary>
    public class ParticipantsExamsDeletePermanentlyExecute : ParticipantsExamsExecute
    {
        /// <summary>
        /// Выполняет удаление dto физически
        /// </summary>
        /// <param name="items">элементы-кандит на удаление</param>
        protected override void Execute(
            System.Collections.Generic.IEnumerable<ImportEntity<TORNETOR.Client.Dto.ParticipantsExamsDto>> items)
        {
            // If nothing is flagged, the resulting empty list makes that Delete return before any
            // of its three steps run.
            this.Delete(
                from x in items 
                where x.IsDeletedPermanently 
                select x.DtoId);
        }
    }
}
