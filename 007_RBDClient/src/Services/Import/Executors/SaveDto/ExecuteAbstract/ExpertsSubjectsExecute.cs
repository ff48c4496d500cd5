/*
 * Binds DtoExecute to ExpertsSubjectsDto import entities and RbdExpertsSubjects records, and
 * overrides Delete so that ids to remove are handed to MarkIsDeleted.
 */
using System;
using System.Collections.Generic;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    public abstract class ExpertsSubjectsExecute : DtoExecute<ImportEntity<ExpertsSubjectsDto>, RbdExpertsSubjects>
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
