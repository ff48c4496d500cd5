/*
 * Turns deletion of auditorium-subject links into a soft delete.
 */
using System;
using System.Collections.Generic;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    /// <summary>
    /// Аудитории дисциплины
    /// </summary>
    public abstract class AuditoriumsSubjectsExecute : DtoExecute<ImportEntity<AuditoriumsSubjectsDto>, RbdAuditoriumsSubjects>
    {
        /// <summary>
        /// Удалить объекты
        /// </summary>
        /// <param name="ids">Идентификаторы объектов</param>
        protected override void Delete(IEnumerable<Guid> ids)
        {
            // Sets IsDeleted = 1 on the RbdAuditoriumsSubjects table for all given IDs in one bulk
            // update, replacing the base per-row DeleteAndFlush; rows stay in the table.
            MarkIsDeleted(ids);
        }
    }
}
