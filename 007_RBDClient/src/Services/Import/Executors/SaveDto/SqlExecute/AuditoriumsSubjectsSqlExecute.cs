/*
 * SQL variant of saving auditorium-subject links. Flagged deletions with a non-empty DTO id go to
 * Delete, and all live DTOs are passed to SaveToDb in one call. The class attribute names the
 * stored procedure usp_AuditoriumsSubjectsDto_fromXml.
 */
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXml("usp_AuditoriumsSubjectsDto_fromXml")]
    public class AuditoriumsSubjectsSqlExecute : AuditoriumsSubjectsExecute
    {
        /// <summary>
        /// Unlike the Fb variant, this method updates no per-item progress and writes no Id back.
        /// </summary>
        protected override void Execute(System.Collections.Generic.IEnumerable<RBD.Client.Services.Import.Common.Entities.ImportEntities.ImportEntity<AuditoriumsSubjectsDto>> items)
        {
            //Сохраняем элементы, помеченные для удаления
            this.Delete(from x in items
                where x.IsDeleted && x.Item.DtoID != System.Guid.Empty && !x.IsDeletedByParent
                select x.DtoId);
            //Сохраняем элементы
            this.SaveToDb(from x in items where !x.IsDeleted && !x.IsDeletedPermanently select x.Item);
        }
    }
}
