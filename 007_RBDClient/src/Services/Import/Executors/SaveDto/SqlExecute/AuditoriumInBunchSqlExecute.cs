/*
 * Sends an auditorium-in-bunch batch to the database in two passes. First, the DtoIds of entries
 * deleted directly (not through a parent and not permanently) go to Delete. Then the DTOs of new
 * entries go to SaveToDb.
 */
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXml("usp_AuditoriumInBunchDto_fromXml")]
    public class AuditoriumInBunchSqlExecute : AuditoriumInBunchExecute
    {
        #region Methods: Protected

        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<AuditoriumInBunchDto>> items)
        {
            Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent && !x.IsDeletedPermanently).Select(x => x.DtoId)); //удаленные можно сразу отправлять, на сервере есть проверки, какие можно безопасно удалить
            // Only IsNew items are saved, so changed existing entries are not written by this
            // executor.
            SaveToDb(items.Where(x => x.IsNew).Select(c => c.Item));
        }

        #endregion
    }
}
