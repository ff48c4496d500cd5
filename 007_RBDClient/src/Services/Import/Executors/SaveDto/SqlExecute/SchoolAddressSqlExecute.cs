/*
 * Persists imported school addresses like the address executor, but saves only live entities that
 * are ReadyToImport and not DbEqualented; entities flagged IsDeleted are first removed by DtoId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXml("usp_SchoolAddressDto_fromXml")]
    public class SchoolAddressSqlExecute : SchoolAddressExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<SchoolAddressDto>> items)
        {
            Delete(items.Where(x => x.IsDeleted).Select(x => x.DtoId));
            // ToArray fixes the filtered set once, so the date loop and SaveToDb see the same
            // entities.
            var list = items.Where(x => x.ReadyToImport && !x.DbEqualented && !x.IsDeleted && !x.IsDeletedPermanently).ToArray();

            foreach (var dto in list.Select(x => x.Item))
            {
                // An unset MinValue date becomes today's date with the time of day cut off.
                if (dto.CreateDate == DateTime.MinValue)
                    dto.CreateDate = DateTimeService.Now.Date;
                if (dto.UpdateDate == DateTime.MinValue)
                    dto.UpdateDate = DateTimeService.Now.Date;
            }

            SaveToDb(list.Select(x => x.Item));
        }
    }
}
