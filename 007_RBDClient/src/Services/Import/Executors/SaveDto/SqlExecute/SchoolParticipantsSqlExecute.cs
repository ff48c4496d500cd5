/*
 * Applies imported school-participant links by deleting entities flagged IsDeleted and then saving
 * the items marked IsNew.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXml("usp_SchoolParticipantDto_fromXml")]
    public class SchoolParticipantsSqlExecute : SchoolParticipantsExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<SchoolParticipantDto>> items)
        {
            Delete(items.Where(x => x.IsDeleted).Select(x => x.DtoId));

            // Only new items are saved, so entities that are neither deleted nor new produce no
            // write here.
            IEnumerable<SchoolParticipantDto> dtoToSave = items.Where(x => x.IsNew).Select(c => c.Item);

            SaveToDb(dtoToSave);
        }

    }
}
