/*
 * Saves every imported school item, with no filtering on deletion or newness, and then calls
 * UpdateDuplicates with the same entities.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXml("usp_SchoolsDto_fromXml")]
    public class SchoolsSqlExecute : SchoolsExecute
    {
        protected override void Execute(IEnumerable<ImportSchoolEntity> items)
        {
            var dtoToSave=items.Select(c => c.Item);
            SaveToDb(dtoToSave);
            // Runs after SaveToDb, so duplicate updates happen once the school rows have been
            // passed on.
            UpdateDuplicates(items);
        }
    }
}
