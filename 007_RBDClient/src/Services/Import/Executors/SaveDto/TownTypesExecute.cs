/*
 * Writes imported town type records into their dictionary entities, fetched by TownTypeID and
 * filled with ID, code, name and sort order before SaveItem receives the entry's IsNew flag.
 */
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    public class TownTypesExecute : DtoDictionaryExecute<ImportEntity<TownTypesDto>, RbdcTownTypes>
    {
        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<TownTypesDto>> items)
        {
            // Only entries that are ready to import and differ from the database reach the loop,
            // and the rest are left untouched.
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();
            foreach (var el in items)
            {
                var dictView = GetItem(el.Item.TownTypeID);

                dictView.TownTypeID = el.Item.TownTypeID;
                dictView.TownTypeCode = el.Item.TownTypeCode;
                dictView.TownTypeName = el.Item.TownTypeName;
                dictView.SortBy = el.Item.SortBy;

                SaveItem(el.IsNew, dictView);
            }
            MessageManager.DoProgressStep();
        }
    }
}
