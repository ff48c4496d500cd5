/*
 * Saves imported lock dates: it keeps the entities that are ready to import and differ from the
 * database, copies each DTO's fields onto the DatLockDates row fetched by its id, and saves that
 * row.
 */
namespace RBD.Client.Services.Import.Executors.SaveDto
{
    using System.Linq;

    using TORNETOR.Client.Dto;

    using RBD.Client.Domain;
    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

    /// <summary>
    /// Класс реализует сохранение значений
    /// </summary>
    public class LockDatesExecute : DtoDictionaryExecute<ImportEntity<LockDatesDto>, DatLockDates>
    {
        /// <summary>
        /// Сохранить элементы множества связанных записей в БД
        /// </summary>
        /// <param name="items">
        /// Множество
        /// </param>
        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<LockDatesDto>> items)
        {
            // Unchanged rows are skipped. ToArray runs the filter once, before the loop.
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();
            
            // Сохраняем даты блокировки
            foreach (var item in items)
            {
                DatLockDates dto = this.GetItem(item.Item.LockDateID);

                {
                    dto.LockDateID = item.Item.LockDateID;
                    dto.ObjectTypeCode = item.Item.ObjectTypeCode;
                    dto.LockDate = item.Item.LockDate;
                    dto.IsActive = item.Item.IsActive;
                }

                // IsNew is passed to SaveItem along with the filled row.
                this.SaveItem(item.IsNew, dto);
            }

            // This runs once per call, not once per item, even when nothing passed the filter.
            MessageManager.DoProgressStep();
        }
    }
}
