/*
 * Sends the exam assignments of station workers to the database through the stored procedure named
 * in the attribute. Entries flagged IsDeleted are removed by their DTO IDs first, then the
 * remaining DTOs are saved.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
     [MssqlStoredProcedureLoadFromXmlAttribute("usp_StationWorkerOnExamDto_fromXml")]
    public class StationWorkerOnExamSqlExecute : StationWorkerOnExamExecute
    {
         protected override void Execute(IEnumerable<ImportEntity<StationWorkerOnExamDto>> items)
         {
             Delete(items.Where(x => x.IsDeleted).Select(x => x.DtoId));
             // An entry flagged only IsDeletedPermanently is neither deleted by the call above nor
             // saved here.
             var itemsToSave = items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently).Select(c => c.Item);
             SaveToDb(itemsToSave);
         }
    }
}
