/*
 * Shared base for school class import executors. Its Delete override sends the ids to
 * MarkPermanentlyDeleted with DeleteType.DeletedFromCce, so every subclass's Delete records that
 * delete type.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    public abstract class SchoolClassesExecute : DtoExecute<ImportEntity<SchoolClassesDto>, RbdSchoolClasses>
    {
        protected override void Delete(IEnumerable<Guid> ids)
        {
            MarkPermanentlyDeleted(ids, DeleteType.DeletedFromCce);
        }
    }
}
