/*
 * Imports participant profiling subjects in two steps. First, items flagged IsDeleted are deleted
 * by id, except those with IsDeletedByParent set. Then only items marked IsNew are passed as DTOs
 * to SaveToDb. The class attribute names usp_ParticipantsProfilingSubjectDto_fromXml.
 */
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using System.Data;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXml("usp_ParticipantsProfilingSubjectDto_fromXml")]
    class ParticipantsProfilingSubjectsSqlExecute : ParticipantsProfilingSubjectsExecute
    {
        protected override void Execute(
            IEnumerable<ImportEntity<TORNETOR.Client.Dto.ParticipantsProfilingSubjectDto>> items)
        {
            Delete(
                items.Where(x => x.IsDeleted && !x.IsDeletedByParent)
                    .Select(x => x.DtoId));

            // Only new items are saved, so changed existing items never reach SaveToDb.
            var toSave = items.Where(x => x.IsNew).Select(c => c.Item);
            SaveToDb(toSave);
        }
    }
}
