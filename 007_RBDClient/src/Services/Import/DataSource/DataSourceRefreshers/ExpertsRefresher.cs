/*
 * Propagates the state of expert records to the exam and subject rows that point to them through
 * Item.Expert. ProcessDeletedBlockedHidden first collects the DtoIds of deleted, broken and hidden
 * experts from the shared DataSource. It then marks their children in a fixed order: deleted by
 * parent, permanently deleted when the wizard settings allow it, broken, and finally hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.DataSource.DataSourceRefreshers
{
    public class ExpertsRefresher : DataSourceRefresherBase
    {
        #region ProcessDeletedPermanently
        /// <summary>
        /// Marks every exam and subject row whose expert is permanently deleted, skipping rows
        /// already permanently deleted. It changes the rows inside source and returns that same
        /// instance.
        /// </summary>
        public ImportDataSource ProcessDeletedPermanently(ImportDataSource source)
        {
            var permanentlyDeletedIds = new HashSet<Guid>();
            permanentlyDeletedIds.UnionWith(source.Experts.Where(c => c.IsDeletedPermanently).Select(c => c.DtoId));

            var dtoName = typeof(ExpertsDto).GetDescription();

            foreach (var expertExam in source.ExpertsExams.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.Expert)))
                RefreshActions.MarkPermanentlyDeleted(expertExam, dtoName);

            foreach (var expertSubject in source.ExpertsSubjects.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.Expert)))
                RefreshActions.MarkPermanentlyDeleted(expertSubject, dtoName);

            return source;
        }
        #endregion

        #region ProcessDeletedBlockedHidden
        public override void ProcessDeletedBlockedHidden()
        {
            var deletedIds = new HashSet<Guid>();
            // A deleted expert that is also hidden is left out here, so its children are marked
            // hidden by the last pass rather than deleted by parent.
            deletedIds.UnionWith(DataSource.Experts.Where(c => c.IsDeleted && !c.IsHidden).Select(c => c.DtoId));

            var brokenIds = new HashSet<Guid>();
            brokenIds.UnionWith(DataSource.Experts.Where(c => c.IsBroken).Select(c => c.DtoId));

            var hiddenIds = new HashSet<Guid>();
            hiddenIds.UnionWith(DataSource.Experts.Where(c => c.IsHidden).Select(c => c.DtoId));

            var dtoName = typeof(ExpertsDto).GetDescription();

            // Locked rows and rows already deleted by an expert are left unchanged, so running
            // this again does not mark them twice.
            foreach (var expertExam in DataSource.ExpertsExams.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByExpert && deletedIds.Contains(c.Item.Expert)))
                RefreshActions.MarkDeletedByParent(expertExam, dtoName, DeletionType.DeletionByExpert);

            foreach (var expertSubject in DataSource.ExpertsSubjects.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByExpert && deletedIds.Contains(c.Item.Expert)))
                RefreshActions.MarkDeletedByParent(expertSubject, dtoName, DeletionType.DeletionByExpert);

            // The three ID sets were built before this step, so this call does not change which
            // experts count as deleted, broken or hidden below.
            if (WizardSettings.AllowPermanentDeletion)
                DataSource = ProcessDeletedPermanently(DataSource);

            // Rows already deleted by a parent or already broken are skipped, so a deletion mark
            // is not replaced by a broken mark.
            foreach (var expertSubject in DataSource.ExpertsSubjects.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.Expert)))
                RefreshActions.MarkBroken(expertSubject, dtoName);

            foreach (var expertExam in DataSource.ExpertsExams.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.Expert)))
                RefreshActions.MarkBroken(expertExam, dtoName);

            foreach (var expertSubject in DataSource.ExpertsSubjects.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.Expert)))
                RefreshActions.MarkHidden(expertSubject, dtoName);

            foreach (var expertExam in DataSource.ExpertsExams.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.Expert)))
                RefreshActions.MarkHidden(expertExam, dtoName);
        }
        #endregion
    }
}
