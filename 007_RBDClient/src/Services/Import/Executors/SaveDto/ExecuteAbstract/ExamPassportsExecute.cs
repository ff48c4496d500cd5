/*
 * Base executor for exam passport imports, built on DtoDictionaryExecute. It adds an int-keyed
 * Delete that runs a DELETE against rbd_ExamPassport for the given ParticipantsExamsPropertyId
 * values.
 */
namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    using System.Collections.Generic;
    using System.Linq;

    using TORNETOR.Client.Dto;

    using RBD;
    using RBD.Client.Domain;
    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

    /// <summary>
    /// ExamPassportsExecute
    /// </summary>
    public abstract class ExamPassportsExecute : DtoDictionaryExecute<ImportEntity<ExamPassportDto>, RbdExamPassport>
    {
        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="ids">
        /// ids
        /// </param>
        protected void Delete(IEnumerable<int> ids)
        {
            // An empty list returns before any SQL is built. As a result, no statement runs with
            // an empty IN list.
            if (!ids.Any())
            {
                return;
            }

            const string SqlRequest = "DELETE FROM rbd_ExamPassport WHERE ParticipantsExamsPropertyId IN (:ids)";
            // Both entity type arguments are RbdExamPassport, and the key type is int, which
            // matches the ids this method receives.
            ids.UpdateHugeData<RbdExamPassport, RbdExamPassport, int>(SqlRequest);
        }
    }
}
