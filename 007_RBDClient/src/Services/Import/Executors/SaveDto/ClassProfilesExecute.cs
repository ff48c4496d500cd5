/*
 * Saves imported class profiles in the same way as the class parallel executor. Filtered entries
 * are fetched or created by ClassProfileID, their code, name and sort order are overwritten, and
 * each is saved. A single progress step follows the loop.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    public class ClassProfilesExecute : DtoDictionaryExecute<ImportEntity<TORNETOR.Client.Dto.ClassProfilesDto>, RbdcClassProfiles>
    {
        protected override void Execute(IEnumerable<ImportEntity<TORNETOR.Client.Dto.ClassProfilesDto>> items)
        {
            // Skips entries that are not ready or that already match the database; ToArray fixes
            // the filtered set before iteration.
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();
            foreach (var item in items)
            {
                var instance = GetItem(item.Item.ClassProfileID);
                instance.ClassProfileID = item.Item.ClassProfileID;
                instance.ClassProfileCode = item.Item.ClassProfileCode;
                instance.ClassProfileName = item.Item.ClassProfileName;
                instance.SortBy = item.Item.SortBy;
                
                SaveItem(item.IsNew, instance);
            }
            // Called once after the loop, even when no item was saved.
            MessageManager.DoProgressStep();
        }

    }
}
