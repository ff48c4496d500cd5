/*
 * Imports participant category dictionary entries, creating or updating each record that is ready
 * and differs from the database, then advancing progress once.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    public class ParticipantCategoriesExecute : DtoDictionaryExecute<ImportEntity<ParticipantCategoriesDto>,
                                                               RbdcParticipantCategories>
    {
        
        #region methods overriding

        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<ParticipantCategoriesDto>> items)
        {
            // Only entries that are ready to import and not already equal to the database copy are
            // kept. ToArray fixes this set before the loop writes.
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();
            foreach (var entity in items)
            {
                // GetItem is keyed by the category ID, and the IsNew flag decides below how
                // SaveItem stores the record.
                RbdcParticipantCategories item = GetItem(entity.Item.CategoryID);

                item.CategoryID = entity.Item.CategoryID;
                item.CategoryCode = entity.Item.CategoryCode;
                // A missing school type clears the link rather than leaving the previous value.
                item.SchoolType = entity.Item.SchoolType.HasValue
                                      ? RbdcSchoolTypes.Find(entity.Item.SchoolType.Value, true)
                                      : null;
                item.CategoryName = entity.Item.CategoryName;
                item.SortBy = entity.Item.SortBy;

                SaveItem(entity.IsNew, item);
            }
            // One progress step covers the whole batch, even when no entries pass the filter.
            MessageManager.DoProgressStep();
        }

        #endregion methods overriding
    }
}
