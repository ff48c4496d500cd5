/*
 * Saves imported expert-exam records through the stored procedure named in the class attribute.
 * Deleted records are removed first, and then only records flagged new are written. Deletes skip
 * records that were already removed with their parent or are marked permanently deleted.
 */
namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute {
    using System.Linq;
    using System.Collections.Generic;
    using RBD.Client.Domain;
    using TORNETOR.Client.Dto;
    using RBD.Client.Extensions;
    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

    [MssqlStoredProcedureLoadFromXml("usp_ExpertsExamsDto_fromXml")]
    public class ExpertsExamsSqlExecute : ExpertsExamsExecute {

        /// <summary>
        /// Выполнить сохранение
        /// </summary>
        /// <param name="items"></param>
        protected override void Execute(IEnumerable<ImportEntity<ExpertsExamsDto>> items)
        {
            // Deletes are sent by DtoId before any insert is saved.
            Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent && !x.IsDeletedPermanently).Select(x => x.DtoId));

            var inserts = items.Where(x => x.IsNew).Select(c => c.Item);
            SaveToDb(inserts);
        }
    }
}
