/*
 * Deletes and saves imported participant property records through the stored procedure named in
 * the class attribute. The key's IsValnoren flag decides whether both steps are narrowed by
 * property number, and deletes are issued before the save in both branches.
 */
namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute {
    using System.Linq;
    using System.Collections.Generic;
    using RBD.Client.Domain;
    using TORNETOR.Client.Dto;
    using RBD.Client.Extensions;
    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

    [MssqlStoredProcedureLoadFromXml("usp_ParticipantPropertiesDto_fromXml")]
    public class ParticipantPropertiesSqlExecute : ParticipantPropertiesExecute {

        /// <summary>
        /// Выполнить сохранение
        /// </summary>
        /// <param name="items"></param>
        protected override void Execute(IEnumerable<ImportEntity<ParticipantPropertiesDto>> items)
        {
            // For an Valnoren key, only properties numbered 4 and above are touched, both for deletes
            // and for saves.
            if (Key.IsValnoren)
            {
                // The property check is applied together with the deletion flags, so a deleted
                // item with Property 3 is not deleted and, after the reassignment below, is not
                // saved either, while Property 4 is handled normally.
                Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent && (int)x.Item.Property >= 4)
                            .Select(x => x.DtoId));

                items = items.Where(x => (int)x.Item.Property >= 4);
            }
            else
            {
                // On this path, items deleted by a parent are still skipped, but permanently
                // deleted items are not excluded from Delete.
                Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent)
                            .Select(x => x.DtoId));
            }

            // Items marked deleted or permanently deleted are not saved, so a record passed to
            // Delete above is not written back.
            var inserts = items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently).Select(x => x.Item);
            SaveToDb(inserts);
        }
    }
}
