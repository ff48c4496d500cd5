/*
 * Saves imported expert records through the stored procedure named in the class attribute, then
 * passes the whole batch to UpdateDuplicates.
 */
namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute {
    using System.Linq;
    using System.Collections.Generic;
    using RBD.Client.Domain;
    using TORNETOR.Client.Dto;
    using RBD.Client.Extensions;
    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

    [MssqlStoredProcedureLoadFromXml("usp_ExpertsDto_fromXml")]
    public class ExpertsSqlExecute : ExpertsExecute {

        /// <summary>
        /// Выполнить сохранение
        /// </summary>
        /// <param name="items"></param>
        protected override void Execute(IEnumerable<ImportExpertEntity> items) {
            // Permanently deleted experts are left out of the save, but UpdateDuplicates below
            // still receives them because it is given the unfiltered items.
            SaveToDb(items.Where(c => !c.IsDeletedPermanently).Select(c => c.Item));

            UpdateDuplicates(items);
        }
    }
}
