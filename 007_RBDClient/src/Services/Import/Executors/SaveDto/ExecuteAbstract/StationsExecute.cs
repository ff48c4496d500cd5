/*
 * Base for station import executors: UpdateDuplicates sets DeleteType 10 on the station rows of
 * entries implementing IDuplicated, passing null where SchoolsExecute passes its reference-moving
 * statements.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    public abstract class StationsExecute : DtoExecute<ImportStationEntity, RbdStations>
    {
        protected void UpdateDuplicates(IEnumerable<ImportStationEntity> items)
        {
            const string query = @"UPDATE rbd_Stations SET DeleteType = 10 WHERE StationID IN (:ids)";
            UpdateDuplicatesInDb(items.OfType<IDuplicated>(), query, null);
        }
    }
}
