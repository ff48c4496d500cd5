/*
 * Saves imported appeal conditions: each entry ready to import and not already equal to the
 * database is looked up by ID or newly built, filled from its DTO, then created or updated.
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
    /// условия обращения
    /// </summary>
    public class AppealConditionsExecute : DtoDictionaryExecute<ImportEntity<AppealConditionDto>, RbdcAppealCondition>
    {
        /// <summary>
        /// сохраняем в БД
        /// </summary>
        /// <param name="items">Коллекция условий обращения</param>
        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<AppealConditionDto>> items)
        {
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();
            foreach (var appealCondition in items)
            {
                // Returns the stored row for this ID, or a blank new record when none exists.
                var item = GetItem(appealCondition.Item.AppealConditionID);

                // Gives a blank new record its key; a found one already holds it.
                item.Id = appealCondition.Item.AppealConditionID;
                item.Code = appealCondition.Item.AppealConditionCode;
                item.Name = appealCondition.Item.AppealConditionName;
				item.AppealTypeCode = appealCondition.Item.AppealTypeCode;
                item.SortBy = appealCondition.Item.SortBy;

                SaveItem(appealCondition.IsNew, item);
            }

            // One progress step per call, after the loop, even when the filter leaves nothing.
            MessageManager.DoProgressStep();
        }
    }
}
