/*
 * Synchronises the subject links of station workers through the named stored procedure. Entries
 * removed on their own are deleted by DTO ID, then new entries are saved.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXmlAttribute("usp_StationWorkersSubjectsDto_fromXml")]
    public class StationWorkersSubjectsSqlExecute : StationWorkersSubjectsExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<StationWorkersSubjectsDto>> items)
        {
            /*Если данные были обновлены - удалить их сначала*/
            Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent).Select(x => x.DtoId));

            /*Если данные новые - сохраняем*/
            var itemsToSave = items.Where(x => x.IsNew).Select(c => c.Item);
            // Entries that are neither new nor deleted are not written by this method.
            SaveToDb(itemsToSave);
        }
    }
}
