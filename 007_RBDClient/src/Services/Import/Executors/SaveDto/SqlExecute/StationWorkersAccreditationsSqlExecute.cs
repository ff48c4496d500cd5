#region

using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

#endregion

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    /// <summary>
    /// Класс с реализацияей метода вызова хранимки загрузки данных об аккредитации общественных наблюдателей в рабочую базу
    /// </summary>
    [MssqlStoredProcedureLoadFromXml("usp_StationWorkersAccreditationsDto_fromXml")]
    public class StationWorkersAccreditationsSqlExecute : StationWorkersAccreditationsExecute
    {
        /// <summary>
        /// Выполнение
        /// </summary>
        /// <param name="items">Данные</param>
        protected override void Execute(IEnumerable<ImportEntity<StationWorkersAccreditationDto>> items)
        {
            // Same split as the row-by-row variant: deletions by DtoId first, then a single bulk
            // save of the rest.
            Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent).Select(x => x.DtoId));
            SaveToDb(items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently).Select(x => x.Item));
        }
    }
}
