/*
 * Pushes participant-document entries to the database. Deletions go first; then every entry still
 * alive is sent as one SaveToDb batch.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXml("usp_ParticipantDocumentsDto_fromXml")]
    public class ParticipantDocumentsSqlExecute : ParticipantDocumentsExecute
    {
        #region Methods: Protected

        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<ParticipantDocumentsDto>> items)
        {
            // Unlike the bunch executors, this also includes permanently deleted items, as long as
            // the deletion did not come from a parent.
            Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent).Select(x => x.DtoId)); //удаленные можно сразу отправлять, на сервере есть проверки, какие можно безопасно удалить
            // Reassigning with ToArray keeps deleted entries out of the save, while both new and
            // existing ones pass.
            items = items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently).ToArray();
            SaveToDb(items.Select(c => c.Item));
        }

        #endregion
    }
}
