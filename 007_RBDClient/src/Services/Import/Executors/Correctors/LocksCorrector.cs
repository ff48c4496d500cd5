/*
 * Drops from the import each deletion that the database's locks forbid. For one entity type, every
 * record that is deleted in the package, not permanently deleted and not yet locked, and whose id
 * is in the locker's set for that type, is marked excluded from import with a message. Every
 * entity type has its own method and its own test of deletion. Exams go to the data source's
 * planning split instead, and participant credits are matched by the participant's id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Interfaces;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers;
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Executors.Correctors
{
    /// <summary>
    /// Блокировки базы (назначения, бланки, выгрузка на ППЭ — см. ILocker) против загружаемых данных:
    /// удаление объекта, заблокированного к удалению, исключается из загрузки.
    /// </summary>
    public static class LocksCorrector
    {
        /// <summary>
        /// The locker is resolved from the container on each access. Only LockedStationsIds is
        /// checked as the sign that the sets have been filled.
        /// </summary>
        private static ILocker Locker
        {
            get
            {
                var locker = WinsdorContainer.GetContainer.Resolve<ILocker>();
                // The sets stay null until the locker has counted them once.
                if (locker.LockedStationsIds == null) locker.FillLocksForDeletions();
                return locker;
            }
        }

        public static void ApplyAreasLocks(ImportDataSource source)
        {
            // Areas test Item.IsDeleted, while the other types test DeleteType or its IsDeleted
            // extension, so each method passes its own test.
            Apply(source.Areas, c => c.Item.IsDeleted, Locker.LockedToDeleteAreasIds, "Заблокирована к удалению из-за наличия блокировок");
        }

        public static void ApplyAuditoriumsLocks(ImportDataSource source)
        {
            Apply(source.Auditoriums, c => c.Item.DeleteType != DeleteType.None, Locker.LockedToDeleteAuditoriumsIds, "Заблокирована к удалению из-за наличия блокировок");
        }

        public static void ApplyGovernmentsLocks(ImportDataSource source)
        {
            Apply(source.Governments, c => c.Item.DeleteType != DeleteType.None, Locker.LockedToDeleteGovernmentsIds, "Заблокировано к удалению из-за наличия блокировок");
        }

        public static void ApplyParticipantsLocks(ImportDataSource source)
        {
            Apply(source.Participants, c => c.Item.DeleteType.IsDeleted(), Locker.LockedToDeleteParticipantsIds, "Заблокирован к удалению из-за наличия блокировок");
        }

        public static void ApplySchoolsLocks(ImportDataSource source)
        {
            Apply(source.Schools, c => c.Item.DeleteType != DeleteType.None, Locker.LockedToDeleteSchoolsIds, "Заблокирована к удалению из-за наличия блокировок");
        }

        public static void ApplyStationsLocks(ImportDataSource source)
        {
            // Stations are matched against LockedStationsIds rather than a LockedToDelete set.
            Apply(source.Stations, c => c.Item.DeleteType.IsDeleted(), Locker.LockedStationsIds, "Заблокировано к удалению из-за наличия блокировок");
        }

        public static void ApplyStationWorkersLocks(ImportDataSource source)
        {
            Apply(source.StationWorkers, c => c.Item.DeleteType != DeleteType.None, Locker.LockedToDeleteStationWorkersIds, "Заблокирован к удалению из-за наличия блокировок");
        }

        /// <summary>
        /// Экзамены ППЭ и привязанное к ним планирование (DataSourceFilters.SeparatePlanningByLocks).
        /// </summary>
        public static void ApplyExamsLocks(ImportDataSource source)
        {
            // The split runs only when the locker has a set of locked station exams.
            if (Locker.LockedStationExams != null) source.SeparatePlanningByLocks();
        }

        /// <summary>
        /// Удаление зачёта участника, заблокированного к удалению.
        /// </summary>
        public static void ApplyParticipantsExamsOnSchoolLocks(ImportDataSource source)
        {
            // Credits are matched by their participant, not by their own id. Example: participant
            // P is in the locked set, so a deleted, unlocked credit record with Participant P is
            // excluded with the message.
            var locked = Locker.LockedToDeleteParticipantsIds;
            foreach (var ent in source.ParticipantsExamsOnSchool
                .Where(c => !c.IsDeletedPermanently && !c.IsLocked && c.IsDeleted && locked.Contains(c.Item.Participant)))
            {
                RefreshActions.MarkExcludedFromImport(ent, "Заблокировано к удалению из-за наличия блокировок");
            }
        }

        private static void Apply<T>(IEnumerable<T> items, Func<T, bool> isDeleted, HashSet<Guid> lockedIds, string message)
            where T : IImportEntity
        {
            // ToArray fixes the selection before marking, so the marks cannot change what the
            // query yields.
            foreach (var ent in items.Where(c => !c.IsDeletedPermanently && !c.IsLocked && isDeleted(c) && lockedIds.Contains(c.DtoId)).ToArray())
            {
                RefreshActions.MarkExcludedFromImport(ent, message);
            }
        }
    }
}
