/*
 * Runs the permanent-delete pass for school class imports. It sends the DtoId of each entity
 * flagged IsDeletedPermanently to Delete, which the base class turns into MarkPermanentlyDeleted
 * with DeletedFromCce.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute
{
    public class SchoolClassesDeletePermanentlyExecute : SchoolClassesExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<SchoolClassesDto>> items)
        {
            Delete(items.Where(x => x.IsDeletedPermanently).Select(x => x.DtoId));
        }
    }
}
