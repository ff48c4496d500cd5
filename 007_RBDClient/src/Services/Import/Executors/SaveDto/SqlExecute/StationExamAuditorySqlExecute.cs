/*
 * Applies imported station exam auditory data: entities flagged IsDeleted go to Delete, and the
 * others are then saved unless they are flagged as permanently deleted.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXml("usp_StationExamAuditoryDto_fromXml")]
    public class StationExamAuditorySqlExecute : StationExamAuditoryExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<StationExamAuditoryDto>> items)
        {
            Delete(items.Where(x => x.IsDeleted).Select(x => x.DtoId));

            // An entity flagged only IsDeletedPermanently is neither passed to Delete above nor
            // saved.
            IEnumerable<StationExamAuditoryDto> dtoToSave = items.Where(c => !c.IsDeleted && !c.IsDeletedPermanently).Select(c => c.Item);

            SaveToDb(dtoToSave);
        }
    }
}
