/*
 * Base executor for on-school exam record imports. It pairs
 * ImportEntity<ParticipantsExamsOnSchoolDto> with RbdParticipantsExamsOnSchool and sends each
 * Delete call through DeleteBulk.
 */
namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    using System;
    using System.Collections.Generic;
    using TORNETOR.Client.Dto;
    using RBD.Client.Domain;
    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

    /// <summary>
    /// ParticipantsExamsOnSchoolExecute
    /// </summary>
    public abstract class ParticipantsExamsOnSchoolExecute :
        DtoExecute<ImportEntity<ParticipantsExamsOnSchoolDto>, RbdParticipantsExamsOnSchool>
    {
        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="ids">
        /// ids
        /// </param>
        protected override void Delete(IEnumerable<Guid> ids)
        {
            // The ids arrive as given, including an empty list; no filtering or check is done
            // here.
            this.DeleteBulk(ids);
        }
    }
}
