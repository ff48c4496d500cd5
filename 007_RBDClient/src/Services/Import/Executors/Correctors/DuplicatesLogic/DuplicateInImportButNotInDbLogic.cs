/*
 * For each given participant id whose imported entry names another imported participant as its
 * double, locks that entry in the interface with a message citing the double's name and document.
 * Then locks the participant-exam and on-station exam rows of those ids that are new or deleted
 * and belong to an exam with wave code 3.
 */
namespace RBD.Client.Services.Import.Executors.Correctors.DuplicatesLogic
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.DataSource;
    using RBD.Client.Services.Import.DataSource.DataSourceRefreshers;

    public static class DuplicateInImportButNotInDbLogic
    {
        public static void ApplyDuplicateInImportButNotInDbLogic(this ImportDataSource source, HashSet<Guid> pIds)
        {
            foreach (Guid id in pIds)
            {
                var duplicateItem = source.Participants.FirstOrDefault(c => c.DtoId == id);

                // Ids not in the import, entries without an item, or entries without a double
                // reference are skipped.
                if (duplicateItem == null || duplicateItem.Item == null || !duplicateItem.Item.ParticipantDouble.HasValue)
                {
                    continue;
                }

                var itemParticipant = source.Participants.FirstOrDefault(
                    c => c.DtoId == duplicateItem.Item.ParticipantDouble.Value);

                // The double must itself be in the import.
                if (itemParticipant == null || itemParticipant.Item == null)
                {
                    continue;
                }

                // For example, name A, type B, series 12 and number 34 give "A (B, 12 - 34)".
                String itemKey = String.Format("{0} ({1}, {2} - {3})",
                    itemParticipant.Item.FIO, itemParticipant.Item.DocumentTypeName,
                    itemParticipant.Item.DocumentSeries, itemParticipant.Item.DocumentNumber);

                RefreshActions.MarkLockedInInterface(duplicateItem, String.Format("Обязательно к загрузке. Отмечен, как дубль участника: {0}", itemKey));
            }

            foreach (var c in source.ParticipantsExams.Where(
                c =>
                pIds.Contains(c.Item.Participant)
                && (c.IsDeleted || c.IsNew)
                && (c.Item.ExamDto.WaveCode == 3)))
            {
                RefreshActions.MarkLockedInInterface(c, "Обязательно к загрузке");
            }
            // The same filter as above, applied to on-station exam rows.
            foreach (var c in source.ParticipantsExamsOnStation.Where(
                c =>
                pIds.Contains(c.Item.Participant)
                && (c.IsDeleted || c.IsNew)
                && (c.Item.ExamDto.WaveCode == 3)))
            {
                RefreshActions.MarkLockedInInterface(c, "Обязательно к загрузке");
            }
        }
    }
}
