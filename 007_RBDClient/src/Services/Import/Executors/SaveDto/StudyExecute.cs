/*
 * Writes imported study records into dictionary entities keyed by Code, copying code, name and
 * sort order, then reports one progress step for the batch.
 */
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    public class StudyExecute : DtoDictionaryExecute<ImportEntity<StudyDto>, RbdcStudy>
    {
        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<StudyDto>> items)
        {
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();

            foreach (var el in items)
            {
                // Code is both the lookup key and a copied field, so the saved entity keeps the
                // key it was fetched by.
                var dict = GetItem(el.Item.Code);
                dict.Code = el.Item.Code;
                dict.Name = el.Item.Name;
                dict.SortBy = el.Item.SortBy;
                SaveItem(el.IsNew, dict);
            }
            MessageManager.DoProgressStep();
        }
    }
}
