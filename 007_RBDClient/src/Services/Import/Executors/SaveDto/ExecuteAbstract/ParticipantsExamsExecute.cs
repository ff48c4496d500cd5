/*
 * Base executor for participant exam imports, whose Delete cascades. The exams themselves are
 * marked deleted, their on-school records get IsDeleted = 1, and the exam passports tied to them
 * are deleted from the table. Every step uses the same id list.
 */
namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TORNETOR.Client.Dto;
    using RBD;
    using RBD.Client.Domain;
    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

    /// <summary>
    /// ParticipantsExamsExecute
    /// </summary>
    public abstract class ParticipantsExamsExecute :
        DtoExecute<ImportEntity<ParticipantsExamsDto>, RbdParticipantsExams>
    {
        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="ids">
        /// ids
        /// </param>
        protected override void Delete(IEnumerable<Guid> ids)
        {
            // Empty input returns before any of the three steps.
            if (!ids.Any())
            {
                return;
            }

            // пометка на удаление
            this.MarkIsDeleted(ids);

            // обновление данных по ПРОВЕДЕНИЮ ЭКЗАМЕНОВ НА ШКОЛЕ
            const string SqlRequestOnSchool =
                "UPDATE rbd_ParticipantsExamsOnSchool SET IsDeleted = 1 WHERE ParticipantsExamsID IN (:ids)";
            // On-school rows are matched by their parent ParticipantsExamsID, not by their own id.
            // So every on-school row under a deleted exam is flagged, but only soft-deleted.
            ids.UpdateHugeData<ParticipantsExamsOnSchoolDto, RbdParticipantsExamsOnSchool, Guid>(
                SqlRequestOnSchool);

            // нужно также удалить паспорта в связанных проведениях экзаменов
            const string SqlRequest = "DELETE FROM rbd_ExamPassport WHERE ParticipantsExamsId IN (:ids)";
            // Passports are removed here by the Guid ParticipantsExamsId. ExamPassportsExecute
            // instead deletes them by the int ParticipantsExamsPropertyId.
            ids.UpdateHugeData<RbdExamPassport, RbdExamPassport, Guid>(SqlRequest);
        }
    }
}
