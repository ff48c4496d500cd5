/*
 * Passes the DTO ids of school entries flagged as permanently deleted to SchoolsExecute.Delete,
 * which routes them to MarkPermanentlyDeleted; all other entries are skipped.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute
{
    public class SchoolsDeletePermanentlyExecute : SchoolsExecute
    {
        protected override void Execute(IEnumerable<ImportSchoolEntity> items)
        {
            Delete(items.Where(x => x.IsDeletedPermanently).Select(x => x.DtoId));
        }
    }
}
