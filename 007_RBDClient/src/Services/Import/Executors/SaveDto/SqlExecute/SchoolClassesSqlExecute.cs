/*
 * Bulk variant for school classes, tied to usp_SchoolClassesDto_fromXml by its attribute. Every
 * item's DTO goes to SaveToDb in one call, whatever its new or deleted flags, and no separate
 * Delete is made.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXml("usp_SchoolClassesDto_fromXml")]
    public class SchoolClassesSqlExecute : SchoolClassesExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<SchoolClassesDto>> items)
        {
            SaveToDb(items.Select(c => c.Item));
        }
    }
}
