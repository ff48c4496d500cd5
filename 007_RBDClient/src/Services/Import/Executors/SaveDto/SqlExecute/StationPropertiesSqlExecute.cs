/*
 * Syncs station-property entries. Entries deleted on their own, not through a parent, are removed
 * by DtoId. All entries that are neither deleted nor permanently deleted are then saved.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXml("usp_StationPropertiesDto_fromXml")]
    public class StationPropertiesSqlExecute : StationPropertiesExecute
    {
        #region Methods: Protected

        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<StationPropertiesDto>> items)
        {
            // An entry that is both IsDeleted and IsDeletedByParent reaches neither this call nor
            // the save below.
            Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent).Select(x => x.DtoId));
            SaveToDb(items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently).Select(c => c.Item));
        }

        #endregion
    }
}
