/*
 * Imports expert-category dictionary entries. Only entries that are ready to import and differ
 * from the database copy are processed, and each one is copied onto its dictionary record, keyed
 * by ExpertCategoryID, and saved.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    public class ExpertCategoriesExecute : DtoDictionaryExecute<ImportEntity<ExpertCategoriesDto>, RbdcExpertCategories>
    {
        protected override void Execute(IEnumerable<ImportEntity<ExpertCategoriesDto>> items)
        {
            // ToArray runs the filter once, so the loop works on a fixed set of entries.
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();

            foreach (var m in items)
            {
                var item = GetItem(m.Item.ExpertCategoryID);

                item.Id = m.Item.ExpertCategoryID;
                item.Code = m.Item.ExpertCategoryCode;
                item.Name = m.Item.ExpertCategoryName;
                item.SortBy = m.Item.SortBy;

                // IsNew tells SaveItem whether to insert the record or update it.
                SaveItem(m.IsNew, item);
            }

            // This is called once after the loop, so the whole batch is one progress step, even
            // when nothing was saved.
            MessageManager.DoProgressStep();
        }
    }
}
