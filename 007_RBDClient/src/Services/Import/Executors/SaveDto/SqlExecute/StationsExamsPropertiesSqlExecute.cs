/*
 * Syncs station-exam property entries. Unlike the other executors, Delete receives the deleted
 * DTOs themselves rather than their DtoIds, with no parent or permanent-deletion filter.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXml("usp_StationsExamsPropertiesDto_fromXml")]
    public class StationsExamsPropertiesSqlExecute : StationsExamsPropertiesExecute
    {
        #region Methods: Protected

        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<StationsExamsPropertiesDto>> items)
        {
            Delete(items.Where(x => x.IsDeleted).Select(x => x.Item));
            // Delete needs IsDeleted and this needs it false, so each entry goes to at most one of
            // the two calls.
            SaveToDb(items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently).Select(c => c.Item));
        }

        #endregion
    }
}
