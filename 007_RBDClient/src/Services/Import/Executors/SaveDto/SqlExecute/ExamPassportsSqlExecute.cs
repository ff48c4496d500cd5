using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    /// <summary>
    /// Класс с реализацияей метода вызова хранимки загрузки сведий об изготовлении паспортов в рабочую базу
    /// </summary>
    public class ExamPassportsSqlExecute : ExamPassportsExecute
    {
        /// <summary>
        /// Выполнение
        /// </summary>
        /// <param name="items">Данные</param>
        protected override void Execute(IEnumerable<ImportEntity<ExamPassportDto>> items)
        {
            // Deletes run before the procedure call so the insert does not meet rows that are due
            // for removal.
            Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent).Select(x => x.Item.ParticipantsExamsPropertyId));
            // All remaining items go through the procedure in one call with the Insert action; no
            // row-by-row update happens here.
            ExecuteNative(items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently).Select(x => x.Item), ExecuteAction.Insert, "exec usp_ExamPassportsDto_fromXml :action, :xml");
        }
    }
}
