/*
 * Spreads each station's state (deleted, permanently deleted, new and broken, hidden) to every
 * record in the import data source that points at that station through its Station id.
 * ProcessDeletedBlockedHidden builds three id sets from DataSource.Stations and then runs its
 * passes in a fixed order: deleted-by-parent marking, the permanent-deletion pass when the wizard
 * allows it, broken marking, and hidden marking. Each pass covers the same nine dependent
 * collections. All changes are made in place on the entities through RefreshActions. At the end,
 * the auditorium and station-exam refreshers are started so the changes can reach their own
 * dependants.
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
    public class StationsRefresher : DataSourceRefresherBase
    {
        /// <summary>
        /// Works on the source passed in rather than on DataSource, and returns that same instance
        /// after changing its entities. Entities already flagged IsDeletedPermanently are filtered
        /// out, so a second run marks nothing twice. Only auditoriums also get a DeleteType; the
        /// other eight collections are changed only through MarkPermanentlyDeleted.
        /// </summary>
        public ImportDataSource ProcessDeletedPermanently(ImportDataSource source)
        {
            // A set collapses duplicate station DtoIds and makes each Contains check in the nine
            // filters below cheap. If no station is permanently deleted, the set is empty and
            // every loop runs zero times.
            var permanentlyDeletedIds = new HashSet<Guid>();

            permanentlyDeletedIds.UnionWith(
                source.Stations
                    .Where(c => c.IsDeletedPermanently)
                    .Select(c => c.DtoId));

            // Used only by the auditorium loop, because auditoriums are the only dependants here
            // that carry a DeleteType.
            var type = DeleteType.PermanentlyDeletedRefresh;
            // The StationsDto description is computed once and passed to every Mark call as the
            // label of the parent type that caused the change.
            var typeDescription = typeof(StationsDto).GetDescription();

            // Example: station S is permanently deleted and auditorium A has Station == S and is
            // not yet flagged. A gets DeleteType PermanentlyDeletedRefresh and is then marked. An
            // auditorium that is already permanently deleted is skipped.
            foreach (var importEntity in source.Auditoriums.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.Station)))
            {
                importEntity.Item.DeleteType = type;
                RefreshActions.MarkPermanentlyDeleted(importEntity, typeDescription);
            }

            foreach (var importEntity in source.StationProperties.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkPermanentlyDeleted(importEntity, typeDescription);
            }

            foreach (var importEntity in source.StationWorkerOnStation.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkPermanentlyDeleted(importEntity, typeDescription);
            }

            foreach (var importEntity in source.ParticipantsExamsOnStation.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkPermanentlyDeleted(importEntity, typeDescription);
            }

            foreach (var importEntity in source.StationWorkerOnExam.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkPermanentlyDeleted(importEntity, typeDescription);
            }

            foreach (var importEntity in source.StationsExams.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkPermanentlyDeleted(importEntity, typeDescription);
            }

            foreach (var importEntity in source.StationExamAuditory.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkPermanentlyDeleted(importEntity, typeDescription);
            }

            foreach (var importEntity in source.ParticipantsExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkPermanentlyDeleted(importEntity, typeDescription);
            }

            foreach (var importEntity in source.ParticipantsVerbalExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && permanentlyDeletedIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkPermanentlyDeleted(importEntity, typeDescription);
            }

            return source;
        }
        /// <summary>
        /// Everything this method reads and changes comes from base.DataSource; the only exception
        /// is the permanent-deletion step, whose result is assigned back to DataSource.
        /// </summary>
        public override void ProcessDeletedBlockedHidden()
        {
            var deletedIds = new HashSet<Guid>();

            // Stations that are both deleted and hidden are left out here. They reach their
            // dependants only through the hidden pass below, so those dependants are hidden rather
            // than marked deleted-by-parent.
            deletedIds.UnionWith(
                base.DataSource.Stations
                    .Where(c => c.IsDeleted && !c.IsHidden)
                    .Select(c => c.DtoId));

            var brokenIds = new HashSet<Guid>();

            // Only stations that are both new and broken count. A broken station that is not new
            // does not spread its broken state.
            brokenIds.UnionWith(
                base.DataSource.Stations
                    .Where(c => c.IsNew && c.IsBroken)
                    .Select(c => c.DtoId));

            var hiddenIds = new HashSet<Guid>();

            // Any hidden station counts here, whether or not it is deleted.
            hiddenIds.UnionWith(
                base.DataSource.Stations
                    .Where(c => c.IsHidden)
                    .Select(c => c.DtoId));

            var typeDescription = typeof(StationsDto).GetDescription();

            // Locked entities are never touched, and entities already flagged IsDeletedByStation
            // are skipped so they are not marked again. Auditoriums and StationExamAuditory also
            // skip entities flagged IsDeletedCorrection; the other seven collections have no such
            // check.
            foreach (var importEntity in base.DataSource.Auditoriums.Where(c => !c.IsDeletedPermanently && !c.IsDeletedCorrection && !c.IsLocked && !c.IsDeletedByStation && deletedIds.Contains(c.Item.Station)))
            {
                // The DeleteType is set before marking, so the auditorium carries
                // AutoDeletedByStation in addition to the deletion-by-station flag.
                importEntity.Item.DeleteType = DeleteType.AutoDeletedByStation;
                RefreshActions.MarkDeletedByParent(importEntity, typeDescription, DeletionType.DeletionByStation);
            }

            foreach (var importEntity in base.DataSource.StationProperties.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByStation && deletedIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkDeletedByParent(importEntity, typeDescription, DeletionType.DeletionByStation);
            }

            foreach (var importEntity in base.DataSource.StationWorkerOnStation.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByStation && deletedIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkDeletedByParent(importEntity, typeDescription, DeletionType.DeletionByStation);
            }

            foreach (var importEntity in base.DataSource.ParticipantsExamsOnStation.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByStation && deletedIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkDeletedByParent(importEntity, typeDescription, DeletionType.DeletionByStation);
            }

            foreach (var importEntity in base.DataSource.StationWorkerOnExam.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByStation && deletedIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkDeletedByParent(importEntity, typeDescription, DeletionType.DeletionByStation);
            }

            foreach (var importEntity in base.DataSource.StationsExams.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByStation && deletedIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkDeletedByParent(importEntity, typeDescription, DeletionType.DeletionByStation);
            }

            // Like auditoriums, this collection also skips entities flagged IsDeletedCorrection.
            foreach (var importEntity in base.DataSource.StationExamAuditory.Where(c => !c.IsDeletedPermanently && !c.IsDeletedCorrection && !c.IsLocked && !c.IsDeletedByStation && deletedIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkDeletedByParent(importEntity, typeDescription, DeletionType.DeletionByStation);
            }

            foreach (var importEntity in base.DataSource.ParticipantsExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByStation && deletedIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkDeletedByParent(importEntity, typeDescription, DeletionType.DeletionByStation);
            }

            foreach (var importEntity in base.DataSource.ParticipantsVerbalExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByStation && deletedIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkDeletedByParent(importEntity, typeDescription, DeletionType.DeletionByStation);
            }

            // This step runs between the deletion pass and the broken and hidden passes. Both of
            // those passes filter out IsDeletedPermanently, so dependants of permanently deleted
            // stations are not then marked broken or hidden. The returned instance is the same
            // object, which is assigned back to DataSource.
            if (WizardSettings.AllowPermanentDeletion)
                this.DataSource = this.ProcessDeletedPermanently(DataSource);

            // The broken pass skips entities already flagged IsDeletedByParent or IsBroken.
            // Example: new broken station B has two property rows with Station == B, one already
            // broken and one not. Only the second is marked, with the StationsDto description.
            foreach (var importEntity in base.DataSource.StationProperties.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkBroken(importEntity, typeDescription);
            }

            // Auditoriums are handled after station properties here, which is the reverse of the
            // order in the other passes. Each loop filters on its own collection only.
            foreach (var importEntity in base.DataSource.Auditoriums.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkBroken(importEntity, typeDescription);
            }

            foreach (var importEntity in base.DataSource.StationWorkerOnStation.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkBroken(importEntity, typeDescription);
            }

            // Same filter as the other broken loops; the extra spacing does not change it.
            foreach (var importEntity in base.DataSource.ParticipantsExamsOnStation.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken   && brokenIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkBroken(importEntity, typeDescription);
            }

            foreach (var importEntity in base.DataSource.StationWorkerOnExam.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkBroken(importEntity, typeDescription);
            }

            foreach (var importEntity in base.DataSource.StationsExams.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkBroken(importEntity, typeDescription);
            }

            foreach (var importEntity in base.DataSource.StationExamAuditory.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkBroken(importEntity, typeDescription);
            }

            foreach (var importEntity in base.DataSource.ParticipantsExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken   && brokenIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkBroken(importEntity, typeDescription);
            }

            foreach (var importEntity in base.DataSource.ParticipantsVerbalExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkBroken(importEntity, typeDescription);
            }

            // Unlike the deletion pass, the hidden pass does not check IsLocked or
            // IsDeletedByParent. Locked dependants and dependants already deleted by a parent are
            // still hidden if their station is hidden.
            foreach (var importEntity in base.DataSource.StationProperties.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkHidden(importEntity, typeDescription);
            }

            // An auditorium whose station is hidden is marked hidden even if the deletion pass
            // already handled it, as long as it is not permanently deleted.
            foreach (var importEntity in base.DataSource.Auditoriums.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkHidden(importEntity, typeDescription);
            }

            foreach (var importEntity in base.DataSource.StationWorkerOnStation.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkHidden(importEntity, typeDescription);
            }

            foreach (var importEntity in base.DataSource.ParticipantsExamsOnStation.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkHidden(importEntity, typeDescription);
            }

            foreach (var importEntity in base.DataSource.StationWorkerOnExam.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkHidden(importEntity, typeDescription);
            }

            foreach (var importEntity in base.DataSource.StationsExams.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkHidden(importEntity, typeDescription);
            }

            foreach (var importEntity in base.DataSource.StationExamAuditory.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkHidden(importEntity, typeDescription);
            }

            foreach (var importEntity in base.DataSource.ParticipantsExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkHidden(importEntity, typeDescription);
            }

            // This is the last of the nine hidden loops. After it, every station-linked collection
            // has gone through all of this method's passes.
            foreach (var importEntity in base.DataSource.ParticipantsVerbalExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenIds.Contains(c.Item.Station)))
            {
                RefreshActions.MarkHidden(importEntity, typeDescription);
            }


            // This call comes after all station passes, so the auditorium refresher reads
            // auditoriums that already carry the deleted, broken and hidden flags from their
            // stations.
            DataSourceManager.Refreshers.Auditoriums.ProcessDeletedBlockedHidden();
            // The station-exam refresher also runs last and sees the StationsExams flags set
            // above. It is called after the auditorium refresher.
            DataSourceManager.Refreshers.StationsExams.ProcessDeletedBlockedHidden();
        }
    }
}
