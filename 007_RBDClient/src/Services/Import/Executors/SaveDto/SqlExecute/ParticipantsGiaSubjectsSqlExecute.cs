/*
 * Bulk variant for participant subjects, tied to usp_ParticipantsGiaSubjectDto_fromXml by its
 * attribute. It first deletes items marked IsDeleted that were not deleted through their parent.
 * It then passes only new items to SaveToDb, so changed existing items are not sent from here.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXml("usp_ParticipantsGiaSubjectDto_fromXml")]
    class ParticipantsGiaSubjectsSqlExecute : ParticipantsGiaSubjectsExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<ParticipantsGiaSubjectDto>> items)
        {
            Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent).Select(x => x.DtoId));

            var addItems = items.Where(x => x.IsNew).Select(c => c.Item);

            SaveToDb(addItems);

        }
    }
}
