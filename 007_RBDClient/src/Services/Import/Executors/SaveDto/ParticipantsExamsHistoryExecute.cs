/*
 * Saves participant exam history rows from import entities into RbdParticipantsExamsHistory.
 * Entities that are ready and not DbEqualented are copied to a list once. When Key.IsValnoren is
 * false, deleted or permanently deleted entities are removed with a SQL DELETE on HistoryID;
 * otherwise the list is cut down to new entities only. Each remaining non-deleted entity is then
 * loaded or created by HistoryId, filled from the DTO and saved, and CurrentProccess goes up by
 * one per item.
 */
using System;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using static RBD.WinsdorContainer;
using System.Collections.Generic;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    public class ParticipantsExamsHistoryExecute : ExecuteBase.DtoDictionaryExecute<ImportEntity<ParticipantsExamsHistoryDto>, RbdParticipantsExamsHistory>
    {
        /// <summary>
        /// Resolved from the container on every access, so each item's UpdateDate resolves it
        /// again.
        /// </summary>
        private static IDateTimeService DateTimeService { get { return GetContainer.Resolve<IDateTimeService>(); } }

        protected override void Execute(IEnumerable<ImportEntity<ParticipantsExamsHistoryDto>> items)
        {
            // ToList runs the filters once, and the list can then be reassigned in the else
            // branch.
            List<ImportEntity<ParticipantsExamsHistoryDto>> itemsList = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToList();

            if (!Key.IsValnoren)
            {
                IEnumerable<int> ids = itemsList.Where(x => x.IsDeleted || x.IsDeletedPermanently).Select(x => x.Item.HistoryId);
                // Skips the statement when nothing is deleted, so no query runs with an empty IN
                // list.
                if (ids.Any())
                {
                    var q = @" 
                        DELETE FROM rbd_ParticipantsExams_History WHERE HistoryID IN (:ids)";

                    ids.UpdateHugeData<ParticipantsExamsHistoryDto, RbdParticipantsExamsHistory, Int32>(q);
                }
            }
            // только на новые
            else { itemsList = itemsList.Where(c => c.IsNew).ToList(); }

            // In the IsValnoren branch, new entities that are flagged deleted are neither deleted
            // nor saved, because this filter drops them too.
            foreach (var item in itemsList.Where(x => !x.IsDeleted && !x.IsDeletedPermanently))
            {
                CurrentProccess++;

                var entity = GetItem(item.Item.HistoryId);

                entity.Region = item.Item.Region;
                entity.Exam = DatExams.Find(item.Item.Exam);
                entity.Participant = RbdParticipants.Find(item.Item.Participant);
                entity.ParticipantsExamsID = item.Item.ParticipantExamId;
                entity.HistoryDate = item.Item.HistoryDate;
                entity.ActionType = item.Item.ActionType;
                // UpdateDate comes from the local clock, while the source's own update time is
                // kept separately in ImportUpdateDate.
                entity.UpdateDate = DateTimeService.Now;
                entity.ImportUpdateDate = item.Item.UpdateDate;

                // The two creation dates are written only for new rows and are left untouched for
                // existing ones.
                if (item.IsNew)
                    entity.ImportCreateDate = entity.CreateDate = item.Item.CreateDate;

                SaveItem(item.IsNew, entity);
            }
        }
    }
}
