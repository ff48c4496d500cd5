/*
 * Applies imported station-exam links in two steps, deleting entities marked IsDeleted and then
 * saving those with neither deletion flag set.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXml("usp_StationsExamsDto_fromXml")]
    public class StationsExamsSqlExecute : StationsExamsExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<StationsExamsDto>> items)
        {
            // Delete runs before SaveToDb, and because the save filter also drops IsDeleted
            // entities, no item goes to both calls.
            Delete(items.Where(x => x.IsDeleted).Select(x => x.DtoId));

            IEnumerable<StationsExamsDto> dtoToSave = items.Where(c => !c.IsDeleted && !c.IsDeletedPermanently).Select(c => c.Item);

            SaveToDb(dtoToSave);
        }
    }
}
