/*
 * Applies imported participant-subject changes by deleting entities that are marked deleted on
 * their own, then saving only the items flagged as new.
 */
using System.Linq;
using System.Collections.Generic;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXml("usp_ParticipantsSubjectDto_fromXml")]
    public class ParticipantsSubjectsSqlExecute : ParticipantsSubjectsExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<ParticipantsSubjectDto>> items)
        {
            // Entities with IsDeletedByParent set are left out of this delete even when IsDeleted
            // is true.
            Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent).Select(x => x.DtoId));
            
            IEnumerable<ParticipantsSubjectDto> dtoToSave = items.Where(x =>x.IsNew).Select(c => c.Item);

            SaveToDb(dtoToSave);
        }
    }
}
