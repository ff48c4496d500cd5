/*
 * Persists imported addresses: removes entities flagged IsDeleted by DtoId, fills unset dates on
 * the remaining live entities and hands them to SaveToDb.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXml("usp_AddressDto_fromXml")]
    public class AddressSqlExecute : AddressExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<AddressDto>> items)
        {
            Delete(items.Where(x => x.IsDeleted).Select(x => x.DtoId));
            // ToArray fixes the filtered set once, so the date loop and SaveToDb work on the same
            // entities; an entity with only IsDeletedPermanently set is neither deleted nor saved.
            var list = items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently).ToArray();

            foreach (var dto in list.Select(x => x.Item))
            {
                // An unset (MinValue) date becomes today's date at midnight; the DTOs are changed
                // in place, so SaveToDb sees the new values.
                if (dto.CreateDate == DateTime.MinValue)
                    dto.CreateDate = DateTimeService.Now.Date;
                if (dto.UpdateDate == DateTime.MinValue)
                    dto.UpdateDate = DateTimeService.Now.Date;
            }

            SaveToDb(list.Select(x => x.Item));
        }
    }
}
