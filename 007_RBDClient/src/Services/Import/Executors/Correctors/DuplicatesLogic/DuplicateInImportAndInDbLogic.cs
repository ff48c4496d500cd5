/*
 * Extension on ImportDataSource that hides, with one reason text, every participant whose DtoId is
 * in the given set and every exam and exam-on-station record whose Participant is in it.
 */
namespace RBD.Client.Services.Import.Executors.Correctors.DuplicatesLogic
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.DataSource;
    using RBD.Client.Services.Import.DataSource.DataSourceRefreshers;

    public static class DuplicateInImportAndInDbLogic
    {
        public static void ApplyDuplicateInImportAndInDbLogic(this ImportDataSource source, 
            HashSet<Guid> pIds)
        {
            // An empty set marks nothing.
            foreach (ImportParticipantEntity c in source.Participants.Where(
                c => pIds.Contains(c.DtoId)))
            {
                RefreshActions.MarkHidden(c, "Дубликат в импорте и в БД");
            }

            // Exam records are matched by their participant id, so the exams of each hidden
            // participant are hidden too.
            foreach (var c in source.ParticipantsExams.Where(
                c => pIds.Contains(c.Item.Participant)))
            {
                RefreshActions.MarkHidden(c, "Дубликат в импорте и в БД");
            }
            foreach (var c in source.ParticipantsExamsOnStation.Where(
                c => pIds.Contains(c.Item.Participant)))
            {
                RefreshActions.MarkHidden(c, "Дубликат в импорте и в БД");
            }
        }
    }
}
