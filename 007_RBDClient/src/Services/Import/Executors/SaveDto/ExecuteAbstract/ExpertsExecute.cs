/*
 * Base executor for expert imports. UpdateDuplicates soft-deletes duplicated experts by setting
 * IsDeleted = 1. Delete removes experts outright, together with their rows in rbd_ExpertsExams and
 * rbd_ExpertsSubjects. Both methods pass SQL containing an :ids placeholder to shared helpers.
 */
namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TORNETOR.Client.Dto;
    using TORNETOR.Client.Dto.Interfaces;
    using RBD;
    using RBD.Client.Domain;
    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

    /// <summary>
    /// ExpertsExecute
    /// </summary>
    public abstract class ExpertsExecute : DtoExecute<ImportExpertEntity, RbdExperts>
    {
        /// <summary>
        /// UpdateDuplicates
        /// </summary>
        /// <param name="items">
        /// items
        /// </param>
        protected void UpdateDuplicates(IEnumerable<ImportExpertEntity> items)
        {
            // OfType drops every entity that does not implement IDuplicated, so only those that do
            // reach UpdateDuplicatesInDb. The third argument is passed as null.
            this.UpdateDuplicatesInDb(
                items.OfType<IDuplicated>(),
                "UPDATE rbd_Experts SET IsDeleted = 1 WHERE ExpertID IN (:ids)",
                null);
        }

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="ids">
        /// ids
        /// </param>
        protected override void Delete(IEnumerable<Guid> ids)
        {
            // Returns before any statement runs when there is nothing to delete.
            if (!ids.Any())
            {
                return;
            }

            // The link tables keyed by ExpertID are cleared first. That way, when the rbd_Experts
            // rows are deleted last, no exam or subject link still refers to them.
            ids.UpdateHugeData<ExpertsExamsDto, RbdExpertsExams, Guid>(
                 "DELETE FROM rbd_ExpertsExams WHERE ExpertID IN (:ids)");
            ids.UpdateHugeData<ExpertsSubjectsDto, RbdExpertsSubjects, Guid>(
                 "DELETE FROM rbd_ExpertsSubjects WHERE ExpertID IN (:ids)");
            ids.UpdateHugeData<ExpertsDto, RbdExperts, Guid>(
                 "DELETE FROM rbd_Experts WHERE ExpertID IN (:ids)");
        }
    }
}
