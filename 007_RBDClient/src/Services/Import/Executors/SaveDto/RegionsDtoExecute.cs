/*
 * Imports regions in the same way: each ready item not equal to the database is fetched by its
 * REGION key, gets REGION and RegionName copied onto it, and is then saved with its IsNew flag.
 */
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    public class RegionsDtoExecute : DtoDictionaryExecute<ImportEntity<RegionsDto>, RbdRegions>
    {
        /// <summary>
        /// Выполняет сохранение данных
        /// </summary>
        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<RegionsDto>> items)
        {
            foreach (var i in
                        from i in items.Where(
                                x => x.ReadyToImport && !x.DbEqualented)
                                        .ToArray()
                        select i)
            {
                var dbItem = GetItem(i.Item.REGION);
                dbItem.REGION = i.Item.REGION;
                dbItem.RegionName = i.Item.RegionName;
                SaveItem(i.IsNew, dbItem);
            }
            // Progress advances one step per call, after the loop, even when no item passed the
            // filter.
            MessageManager.DoProgressStep();
        }
    }
}
