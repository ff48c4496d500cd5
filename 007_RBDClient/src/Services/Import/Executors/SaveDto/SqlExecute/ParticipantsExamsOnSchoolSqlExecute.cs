using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    /// <summary>
    /// Executrer of ParticipantsExamsOnSchoolSqlExecute
    /// </summary>
    [MssqlStoredProcedureLoadFromXmlAttribute("usp_ParticipantsExamsOnSchoolDto_fromXml")]
    public class ParticipantsExamsOnSchoolSqlExecute : ParticipantsExamsOnSchoolExecute
    {
        /// <summary>
        /// Execute method
        /// </summary>
        /// <param name="items">Items to execute</param>
        protected override void Execute(IEnumerable<ImportEntity<ParticipantsExamsOnSchoolDto>> items)
        {
            //Запускаем на удаление
            var deletedItems = items.Where(x => x.IsDeleted);
            // Deletion goes through Delete before the bulk load, keeping the same delete-then-save
            // order as the object path.
            Delete(deletedItems.Select(x => x.DtoId));

            // параметры для сохранения на клиенте
            var dto = items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently).Select(c => c.Item);

            // Surviving items are passed as one batch to the stored procedure named in the
            // attribute, not saved row by row.
            SaveToDb(dto);
        }
    }
}
