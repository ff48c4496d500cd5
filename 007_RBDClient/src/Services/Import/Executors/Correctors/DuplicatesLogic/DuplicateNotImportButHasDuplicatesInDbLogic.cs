/*
 * Extension on ImportDataSource that excludes from the import the pending deletions, with wave
 * code 3, of exam and exam-on-station records belonging to participants in the given set. Records
 * flagged broken and records that are not deletions are left untouched, and the reason text says
 * deletion of the main record's exams is blocked.
 */
namespace RBD.Client.Services.Import.Executors.Correctors.DuplicatesLogic
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.DataSource;
    using RBD.Client.Services.Import.DataSource.DataSourceRefreshers;

    public static class DuplicateNotImportButHasDuplicatesInDbLogic
    {
        public static void ApplyDuplicateNotImportButHasDuplicatesInDbLogic(this ImportDataSource source,
            HashSet<Guid> pIds)
        {
            foreach (var c in source.ParticipantsExams.Where(
                c =>
                false == c.IsBroken 
                && pIds.Contains(c.Item.Participant) 
                && c.IsDeleted
                && (c.Item.ExamDto.WaveCode == 3)))
            {
                RefreshActions.MarkExcludedFromImport(c, "Заблокировано удаление экзаменов основной записи");
            }

            // Same filter and reason as above, applied to exam-on-station records.
            foreach (var c in source.ParticipantsExamsOnStation.Where(
                c =>
                false == c.IsBroken
                && pIds.Contains(c.Item.Participant) 
                && c.IsDeleted
                && (c.Item.ExamDto.WaveCode == 3)))
            {
                RefreshActions.MarkExcludedFromImport(c, "Заблокировано удаление экзаменов основной записи");
            }
        }
    }
}
