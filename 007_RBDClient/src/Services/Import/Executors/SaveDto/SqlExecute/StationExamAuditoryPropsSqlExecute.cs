/*
 * Imports exam auditory properties in bulk. Deleted items go to Delete, and all remaining live
 * DTOs are then passed together to SaveToDb, which uses the stored procedure named in the class
 * attribute.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXml("usp_StationExamAuditoryPropertiesDto_fromXml")]
    public class StationExamAuditoryPropsSqlExecute:StationExamAuditoryPropsExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<StationExamAuditoryPropsDto>> items)
        {
            // Unlike the Fb pass, this also includes items deleted by their parent.
            Delete(items.Where(x=>x.IsDeleted).Select(x=>x.DtoId));

            var source = items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently).Select(c=>c.Item);
            SaveToDb(source);

        }
    }
}
