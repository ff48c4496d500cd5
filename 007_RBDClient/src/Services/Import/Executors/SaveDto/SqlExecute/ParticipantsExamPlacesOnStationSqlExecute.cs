/*
 * Bulk-saves participant exam places on a station by passing every item not flagged deleted or
 * permanently deleted, as a bare DTO, to SaveToDb. The class attribute names the stored procedure
 * usp_ParticipantsExamPlacesOnStationDto_fromXml.
 */
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXml("usp_ParticipantsExamPlacesOnStationDto_fromXml")]
    public class ParticipantsExamPlacesOnStationSqlExecute : ParticipantsExamPlacesOnStationExecute
    {
        protected override void Execute(
            IEnumerable<ImportEntity<TORNETOR.Client.Dto.ParticipantsExamPlacesOnStationDto>> items)
        {
            // Delete is never called, so items flagged deleted are only left out and are not
            // removed.
            var toSave = items.Where(x => !(x.IsDeleted || x.IsDeletedPermanently)).Select(c => c.Item);
            SaveToDb(toSave);
        }
    }
}
