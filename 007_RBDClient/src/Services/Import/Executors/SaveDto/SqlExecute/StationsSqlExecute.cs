/*
 * Saves all imported stations through the named stored procedure and then runs duplicate handling
 * on the same entities. Finally it stores date locks for stations flagged BlockedByDate, converted
 * with ToLockByDateDto.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXmlAttribute("usp_StationsDto_fromXml")]
    public class StationsSqlExecute : StationsExecute
    {
        protected override void Execute(IEnumerable<ImportStationEntity> items)
        {
            SaveToDb(items.Select(c => c.Item));
            // This runs between the save and the lock step, so the locks are written last.
            UpdateDuplicates(items);
            //Блокировки
            SaveLockByDate(items.Where(x => x.BlockedByDate).Select(x => x.Item.ToLockByDateDto()));
        }
    }
}
