/*
 * Passes each exam point worker's state on to six collections of that worker's records, matched by
 * their StationWorker field and always handled in the same order: on station, on exam, subjects,
 * accreditations, documents, properties. ProcessDeletedBlockedHidden runs the soft deletion pass
 * first. Then, when the wizard settings allow it, it runs ProcessDeletedPermanently on the current
 * data source, followed by the detach and hide passes. ProcessDeletedPermanently can also be
 * called on its own with any source. Adding a child collection needs a loop in each of the four
 * passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.DataSource.DataSourceRefreshers
{
    /// <summary>
    /// Passes the state of the package's exam point workers on to the records that hang on them
    /// (their places on stations and exams, subjects, accreditations, documents, properties), as
    /// the other refreshers do for their parents: deleted, permanently deleted, detached (new and
    /// broken) and hidden.
    /// </summary>
    public class StationWorkersRefresher : DataSourceRefresherBase
    {
        /// <summary>
        /// Marks every record of a permanently deleted worker as permanently deleted too; the
        /// source is changed in place and returned.
        /// </summary>
        public ImportDataSource ProcessDeletedPermanently(ImportDataSource source)
        {
            // Unlike the soft deletion, this pass skips neither locked records nor those already
            // deleted by a worker; it leaves out only records that are already permanently
            // deleted.
            var permanentlyDeletedIds = new HashSet<Guid>(
                source.StationWorkers.Where(c => c.IsDeletedPermanently).Select(c => c.DtoId));

            var dtoName = typeof(StationWorkersDto).GetDescription();

            // Each collection is matched by its StationWorker field against the permanently
            // deleted workers' DtoIds. Skipping records already permanently deleted keeps each
            // record from being marked twice.
            foreach (var item in source.StationWorkerOnStation.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.StationWorker)))
                RefreshActions.MarkPermanentlyDeleted(item, dtoName);
            foreach (var item in source.StationWorkerOnExam.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.StationWorker)))
                RefreshActions.MarkPermanentlyDeleted(item, dtoName);
            foreach (var item in source.StationWorkersSubjects.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.StationWorker)))
                RefreshActions.MarkPermanentlyDeleted(item, dtoName);
            foreach (var item in source.StationWorkersAccreditations.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.StationWorker)))
                RefreshActions.MarkPermanentlyDeleted(item, dtoName);
            foreach (var item in source.StationWorkerDocuments.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.StationWorker)))
                RefreshActions.MarkPermanentlyDeleted(item, dtoName);
            foreach (var item in source.StationWorkerProperties.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.StationWorker)))
                RefreshActions.MarkPermanentlyDeleted(item, dtoName);

            // Returning the same instance lets the caller assign it back, as
            // ProcessDeletedBlockedHidden does through the DataSource setter.
            return source;
        }

        public override void ProcessDeletedBlockedHidden()
        {
            // Hidden workers are left out, so a worker that is both deleted and hidden only hides
            // its records and does not delete them.
            var deletedIds = new HashSet<Guid>(
                DataSource.StationWorkers.Where(c => c.IsDeleted && !c.IsHidden).Select(c => c.DtoId));
            // Only new workers detach their records, so a broken worker that is not new passes
            // nothing on.
            var brokenIds = new HashSet<Guid>(
                DataSource.StationWorkers.Where(c => c.IsNew && c.IsBroken).Select(c => c.DtoId));
            // This set does not exclude brokenIds: a worker that is new, broken and hidden both
            // detaches and hides its records.
            var hiddenIds = new HashSet<Guid>(
                DataSource.StationWorkers.Where(c => c.IsHidden).Select(c => c.DtoId));

            // The description is passed with every mark to name the parent type.
            var dtoName = typeof(StationWorkersDto).GetDescription();

            // Deleted workers take their records with them (locked ones and those already deleted
            // by a worker stay as they are).
            foreach (var item in DataSource.StationWorkerOnStation.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByWorker && deletedIds.Contains(c.Item.StationWorker)))
                RefreshActions.MarkDeletedByParent(item, dtoName, DeletionType.DeletionByWorker);
            // Each collection uses the same filter. The flag checked is IsDeletedByWorker, so a
            // record deleted by another kind of parent can still be marked as deleted by the
            // worker.
            foreach (var item in DataSource.StationWorkerOnExam.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByWorker && deletedIds.Contains(c.Item.StationWorker)))
                RefreshActions.MarkDeletedByParent(item, dtoName, DeletionType.DeletionByWorker);
            foreach (var item in DataSource.StationWorkersSubjects.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByWorker && deletedIds.Contains(c.Item.StationWorker)))
                RefreshActions.MarkDeletedByParent(item, dtoName, DeletionType.DeletionByWorker);
            foreach (var item in DataSource.StationWorkersAccreditations.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByWorker && deletedIds.Contains(c.Item.StationWorker)))
                RefreshActions.MarkDeletedByParent(item, dtoName, DeletionType.DeletionByWorker);
            foreach (var item in DataSource.StationWorkerDocuments.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByWorker && deletedIds.Contains(c.Item.StationWorker)))
                RefreshActions.MarkDeletedByParent(item, dtoName, DeletionType.DeletionByWorker);
            foreach (var item in DataSource.StationWorkerProperties.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByWorker && deletedIds.Contains(c.Item.StationWorker)))
                RefreshActions.MarkDeletedByParent(item, dtoName, DeletionType.DeletionByWorker);

            // As in the other refreshers: permanent deletion after the soft deletion and before
            // the detach and hide passes, which skip what is permanently deleted.
            if (WizardSettings.AllowPermanentDeletion)
                DataSource = ProcessDeletedPermanently(DataSource);

            // Records deleted by a parent, whether in this run or earlier, and records already
            // broken are skipped. Example: for new broken worker W, a record of W with no deletion
            // by a parent is marked broken, while one deleted by a parent keeps only that mark.
            foreach (var item in DataSource.StationWorkerOnStation.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.StationWorker)))
                RefreshActions.MarkBroken(item, dtoName);
            foreach (var item in DataSource.StationWorkerOnExam.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.StationWorker)))
                RefreshActions.MarkBroken(item, dtoName);
            foreach (var item in DataSource.StationWorkersSubjects.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.StationWorker)))
                RefreshActions.MarkBroken(item, dtoName);
            foreach (var item in DataSource.StationWorkersAccreditations.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.StationWorker)))
                RefreshActions.MarkBroken(item, dtoName);
            foreach (var item in DataSource.StationWorkerDocuments.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.StationWorker)))
                RefreshActions.MarkBroken(item, dtoName);
            foreach (var item in DataSource.StationWorkerProperties.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.StationWorker)))
                RefreshActions.MarkBroken(item, dtoName);

            // The hide pass checks neither locks nor deletion by a parent; it skips only records
            // that are permanently deleted or already hidden.
            foreach (var item in DataSource.StationWorkerOnStation.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.StationWorker)))
                RefreshActions.MarkHidden(item, dtoName);
            foreach (var item in DataSource.StationWorkerOnExam.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.StationWorker)))
                RefreshActions.MarkHidden(item, dtoName);
            foreach (var item in DataSource.StationWorkersSubjects.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.StationWorker)))
                RefreshActions.MarkHidden(item, dtoName);
            foreach (var item in DataSource.StationWorkersAccreditations.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.StationWorker)))
                RefreshActions.MarkHidden(item, dtoName);
            foreach (var item in DataSource.StationWorkerDocuments.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.StationWorker)))
                RefreshActions.MarkHidden(item, dtoName);
            foreach (var item in DataSource.StationWorkerProperties.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.StationWorker)))
                RefreshActions.MarkHidden(item, dtoName);
        }
    }
}
