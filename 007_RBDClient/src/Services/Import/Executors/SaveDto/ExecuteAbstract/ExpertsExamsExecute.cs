/*
 * Binds DtoExecute to ExpertsExamsDto import entities and RbdExpertsExams records, and overrides
 * Delete so that removed ids go to MarkIsDeleted.
 */
using System;
using System.Collections.Generic;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    public abstract class ExpertsExamsExecute : DtoExecute<ImportEntity<ExpertsExamsDto>, RbdExpertsExams>
    {
        /// <summary>
        /// Subclasses keep this routing unless they override Delete again.
        /// </summary>
        protected override void Delete(IEnumerable<Guid> ids)
        {
            MarkIsDeleted(ids);
        }
    }
}
