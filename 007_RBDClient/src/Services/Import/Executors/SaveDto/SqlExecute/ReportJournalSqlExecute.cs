/*
 * Writes report-journal entries to the database. The DtoId of every deleted entry goes to Delete,
 * with no parent or permanent-deletion check. The surviving DTOs then go to SaveToDb.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXml("usp_ReportJournalDto_fromXml")]
    internal class ReportJournalSqlExecute : ReportJournalExecute
    {
        #region Methods: Protected

        protected override void Execute(IEnumerable<ImportEntity<ReportJournalDto>> items)
        {
            Delete(items.Where(x => x.IsDeleted).Select(x => x.DtoId)); //удаленные можно сразу отправлять, на сервере есть проверки, какие можно безопасно удалить
            // An item flagged IsDeletedPermanently but not IsDeleted is skipped by both calls.
            SaveToDb(items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently).Select(c => c.Item));
        }

        #endregion
    }
}
