/*
 * Saves imported appeal types the same way: filtered entries are fetched by ID or built fresh,
 * their code, name and sort order copied, then created or updated.
 */
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;
using Castle.ActiveRecord;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    /// <summary>
    /// типы обращения
    /// </summary>
    public class AppealTypesExecute : DtoDictionaryExecute<ImportEntity<AppealTypeDto>, RbdcAppealType>
    {
        /// <summary>
        /// сохраняем в БД
        /// </summary>
        /// <param name="items">Типы обращения</param>
        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<AppealTypeDto>> items)
        {
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();
            foreach (var appealType in items)
            {
                // A missing ID yields a new unsaved record, so Id must be set below.
                var item = GetItem(appealType.Item.AppealTypeID);

                item.Id = appealType.Item.AppealTypeID;
                item.Code = appealType.Item.AppealTypeCode;
                item.Name = appealType.Item.AppealTypeName;
                item.SortBy = appealType.Item.SortBy;

                // IsNew from the import entity, not the lookup result, chooses Create versus
                // Update.
                SaveItem(appealType.IsNew, item);
            }

            MessageManager.DoProgressStep();
        }
    }
}
