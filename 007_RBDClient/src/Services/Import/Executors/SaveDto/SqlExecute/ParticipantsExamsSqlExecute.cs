/*
 * Deletes, saves and records date locks for imported participant-exam records through the stored
 * procedure named in the class attribute. After the save, each item flagged BlockedByDate
 * contributes two kinds of lock entry, which are gathered into one set and handed to
 * SaveLockByDate.
 */
namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute {
    using System.Linq;
    using System.Collections.Generic;
    using RBD.Client.Domain;
    using TORNETOR.Client.Dto;
    using RBD.Client.Extensions;
    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

    [MssqlStoredProcedureLoadFromXml("usp_ParticipantsExamsDto_fromXml")]
    public class ParticipantsExamsSqlExecute : ParticipantsExamsExecute {

        /// <summary>
        /// Выполнить сохранение
        /// </summary>
        /// <param name="items"></param>
        protected override void Execute(IEnumerable<ImportEntity<ParticipantsExamsDto>> items)
        {
            Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent).Select(x => x.DtoId));

            // New items are saved even when permanently deleted, while changed items are saved
            // only when they are not.
            var inserts = items.Where(x => x.IsNew || (x.IsChanged && !x.IsDeletedPermanently)).Select(c => c.Item);
            SaveToDb(inserts);

            // The HashSet drops repeated lock entries as judged by LockByDateDto's own equality,
            // so SaveLockByDate receives each entry at most once.
            var dates = new HashSet<LockByDateDto>();
            dates.UnionWith(items.Where(x => x.BlockedByDate).Select(x => x.Item.ToLockByDateDto()));
            dates.UnionWith(items.Where(x => x.BlockedByDate).Select(x => x.Item.ToLockByDateParticipantDto()).Distinct());

            SaveLockByDate(dates);
        }
    }
}
