/*
 * Applies imported places by deleting entities flagged IsDeleted and then saving the rest.
 */
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using System.Collections.Generic;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXml("usp_PlacesDto_fromXml")]
    public class PlacesSqlExecute : PlacesExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<PlacesDto>> items)
        {
            Delete(items.Where(x => x.IsDeleted).Select(x => x.DtoId));

            // Items marked IsDeleted or IsDeletedPermanently are excluded, so an entity flagged
            // only IsDeletedPermanently is neither deleted above nor saved.
            IEnumerable<PlacesDto> dtoToSave = items.Where(c => !c.IsDeleted && !c.IsDeletedPermanently).Select(c => c.Item);

            SaveToDb(dtoToSave);
        }
    }
}
