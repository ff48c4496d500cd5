namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute {
    using System.Linq;
    using System.Collections.Generic;
    using RBD.Client.Domain;
    using TORNETOR.Client.Dto;
    using RBD.Client.Extensions;
    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

    /// <summary>
    /// Saves expert subjects through the named stored procedure.
    /// </summary>
    [MssqlStoredProcedureLoadFromXml("usp_ExpertsSubjectsDto_fromXml")]
    public class ExpertsSubjectsSqlExecute : ExpertsSubjectsExecute {

        /// <summary>
        /// Выполнить сохранение
        /// </summary>
        /// <param name="items"></param>
        protected override void Execute(IEnumerable<ImportEntity<ExpertsSubjectsDto>> items)
        {
            // Deletes run before the save, and skip rows deleted with their parent or permanently.
            Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent && !x.IsDeletedPermanently).Select(x => x.DtoId));

            // Only rows flagged neither as deleted nor as permanently deleted are passed to the
            // save after the delete, as in the Firebird executor.
            var inserts = items.Where(c => !c.IsDeleted && !c.IsDeletedPermanently).Select(c => c.Item);
            SaveToDb(inserts);
        }
    }
}
