/*
 * Base executor for auditorium bunch imports. It binds the import entity type to the
 * OrlAuditoriumBunch domain type and turns each Delete call into MarkIsDeleted.
 */
namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    using System;
    using System.Collections.Generic;

    using RBD.Client.Domain.Stations;
    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

    /// <summary>
    /// No Execute is defined here; the shown subclass supplies it.
    /// </summary>
    public abstract class AuditoriumBunchExecute : DtoExecute<ImportEntity<TORNETOR.Client.Dto.AuditoriumBunchDto>, OrlAuditoriumBunch>
    {
        /// <summary>
        /// Удаление из БД по списку идентификаторов
        /// </summary>
        /// <param name="ids">список идентификаторов, которые удаляем</param>
        protected override void Delete(IEnumerable<Guid> ids)
        {
            // The ids are passed on as given, with no empty check here.
            this.MarkIsDeleted(ids);
        }
    }
}
