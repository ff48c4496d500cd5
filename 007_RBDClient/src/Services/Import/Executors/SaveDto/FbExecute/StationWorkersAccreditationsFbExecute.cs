/*
 * Writes observer accreditation import records to the working database. Records marked deleted,
 * other than those deleted through a parent, are removed by DtoId in one Delete call. Every other
 * record that is not permanently deleted is then fetched through GetItem. Its worker and
 * government are looked up through ActiveRecord, its fields are copied and it is saved.
 */
#region

using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

#endregion

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    /// <summary>
    /// Класс с реализацияей метода удаления данных об аккредитации общественных наблюдателей из рабочей базы
    /// </summary>
    public class StationWorkersAccreditationsFbExecute : StationWorkersAccreditationsExecute
    {
        /// <summary>
        /// Выполнение
        /// </summary>
        /// <param name="items">Данные</param>
        protected override void Execute(IEnumerable<ImportEntity<StationWorkersAccreditationDto>> items)
        {
            // Records flagged IsDeletedByParent are excluded from this delete.
            Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent).Select(x => x.DtoId));

            foreach (var dtoItem in items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently))
            {
                // The counter advances once per saved record only.
                CurrentProccess += 1;

                var item = GetItem(dtoItem.Item);

                item.Worker = ActiveRecordBase<RbdStationWorkers>.Find(dtoItem.Item.StationWorker);
                // Government is optional, so a null id leaves the reference null and Find is not
                // called.
                item.Government = dtoItem.Item.Government.HasValue ? ActiveRecordBase<RbdGovernments>.Find(dtoItem.Item.Government.Value) : null;
                item.DateFrom = dtoItem.Item.DateFrom;
                item.DateTo = dtoItem.Item.DateTo;
                item.DocumentNumber = dtoItem.Item.DocumentNumber;
                // The integer form IsFamilyInt is stored, not a boolean.
                item.IsFamily = dtoItem.Item.IsFamilyInt;
                item.NotGovernmentAccreditation = dtoItem.Item.NotGovernmentAccreditation;

                SaveItem(dtoItem.IsNew, item);

                // DtoId and IdInDb both take the saved entity's Id, so the DTO matches the
                // database row.
                dtoItem.DtoId = dtoItem.IdInDb = item.Id;
            }
        }
    }
}
