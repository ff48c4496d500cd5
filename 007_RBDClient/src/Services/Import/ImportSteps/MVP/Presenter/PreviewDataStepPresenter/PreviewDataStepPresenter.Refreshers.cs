/*
 * Reloads the station-worker, OY, station and planning grids of the import preview step, and sets
 * the worker filter checkboxes from worker counts. RefreshStationWorkers recomputes each grid's
 * filter, then fetches and sets that grid's source, in a fixed order: workers, OY, stations,
 * planning. RefreshStationWorkersAfterGridCheck passes a grid check change to the matching
 * unlocked workers through the planning tree, then does a non-forced refresh.
 * RefreshStationWorkersFilter suppresses check events while it writes the checkbox states, then
 * refreshes the worker template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Client.Services.Import.Common;
using RBD.Common.Enums;
using RBD.Client.Services.Import.DataSource.Helpers;


namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter {
    public partial class PreviewDataStepPresenter : StepPresenterBase<IPreviewDataStep> {
        /// <summary>
        /// The force flag is passed to every Get*Source call. It also decides whether the worker
        /// filter is recomputed first. A grid whose source comes back null keeps its current
        /// content.
        /// </summary>
        void RefreshStationWorkers(bool force) {
            // The tab is disabled only when there are more than 500 workers, which keeps it locked
            // while the grids reload.
            if (DataSourceManager.DataSource.StationWorkers.Count > 500)
                View.EnableDisableTab(false);
            // Only the worker filter depends on force. The OY, station and planning filters below
            // are recomputed on every call.
            if (!force)
                RefreshStationWorkersFilter();


            IEnumerable<ImportEntityGridItem> wres = GetStationWorkersSource(force, false);
            if (wres != null)
                View.SetStationWorkersSource(wres);



            RefreshOYFilter();

            IEnumerable<ImportEntityGridItem> oyres = GetOYSource(force, false);
            if (oyres != null) {
                View.SetOYSource(oyres);
                // The view processes pending events after each grid is replaced, before the next
                // filter and source are computed.
                View.ProcessEvents();
            }


            RefreshStationsFilter();
            IEnumerable<ImportEntityGridItem> spres = GetStationsSource(force, false);
            if (spres != null) {
                View.SetStationSource(spres);
                View.ProcessEvents();
            }

            RefreshPlanningFilter();
            // The planning source gets no second argument, unlike the three calls above.
            IEnumerable<ImportEntityGridItem> plres = GetPlanningSource(force);
            if (plres != null) {
                View.SetPlanningSource(plres);

                // The exam count and the conflicts are updated only when a new planning source was
                // actually set.
                UpdatePlanningExamsCount();
                UpdatePlanningConflicts();

                View.ProcessEvents();
            }

            // This runs on every call, so the tab ends up enabled even when it was never disabled
            // above.
            View.EnableDisableTab(true);
        }

        /// <summary>
        /// The ids are matched against each worker's School when the sender is a school, and
        /// against its Government otherwise. Every match gets the excluded flag through
        /// RefreshPlanningTree.
        /// </summary>
        void RefreshStationWorkersAfterGridCheck(IEnumerable<Guid> ids, bool excluded) {
            Func<ImportStationWorkerEntity,bool> predicate;
            if (WizardSettings.Sender == ImportSenderType.School) {
                // A Guid.Empty among the ids selects the records that have no school at all,
                // together with the records of the other ids.
                if (ids.Any(x => x == Guid.Empty))
                    predicate = (c => c.ReadyToProcess && (!c.Item.School.HasValue || ids.Contains(c.Item.School.Value)));
                else
                    predicate = (c => c.ReadyToProcess && c.Item.School.HasValue && ids.Contains(c.Item.School.Value));
            } else {
                // Same rule for the government ids. For example, ids {Guid.Empty, A} selects ready
                // workers with no government or with government A, while {A} selects only those
                // with government A.
                if (ids.Any(x => x == Guid.Empty))
                    predicate = (c => c.ReadyToProcess && (!c.Item.Government.HasValue || ids.Contains(c.Item.Government.Value)));
                else
                    predicate = (c => c.ReadyToProcess && c.Item.Government.HasValue && ids.Contains(c.Item.Government.Value));
                
            }
            // Workers locked in the interface are skipped, even when the predicate matches them.
            foreach (var entity in DataSourceManager.DataSource.StationWorkers.Where(c => !c.IsLockedInInterface).Where(predicate)) {                
                ObjectsTreeRefreshers.RefreshPlanningTree(entity, excluded);                
            }
            

            // A non-forced refresh, so the worker filter is recomputed from the new exclusions
            // before the grids reload.
            RefreshStationWorkers(false);                      
        }

        void RefreshStationWorkersFilter() {
            // Check events stay suppressed while the checkbox properties are written below. They
            // are switched back on before the template refresh.
            View.DisableCheckEvents = true;

            // Each checkbox follows the same pattern. When the worker tab is inactive, it is
            // simply set to true. Otherwise GetCheckState receives three values: the number of
            // ready workers with the flag, how many of those are not excluded, and the current
            // checkbox value. For example, 10 ready new workers with 4 of them not excluded gives
            // GetCheckState(10, 4, current).
            View.StationWorkerNew = !View.IsStationWorkersActive ? true : CommonHelper.GetCheckState(
                DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToProcess && c.IsNew),
                DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsNew),
                View.StationWorkerNew
                );
            

            View.WorkerChanged = !View.IsStationWorkersActive ? true : CommonHelper.GetCheckState(
                DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToProcess && c.IsChanged),
                DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsChanged),
                View.WorkerChanged
                );


            View.StationWorkerObsolete = !View.IsStationWorkersActive ? true : CommonHelper.GetCheckState(
                DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToProcess && c.IsObsolete),
                DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsObsolete),
                View.StationWorkerObsolete
                );


            View.WorkerDeleted = !View.IsStationWorkersActive ? true : CommonHelper.GetCheckState(
                DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToProcess && c.IsDeleted),
                DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsDeleted),
                View.WorkerDeleted
                );


            View.WorkerWithoutSpec = !View.IsStationWorkersActive ? true : CommonHelper.GetCheckState(
                DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToProcess && c.WorkerWithoutSpec),
                DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToProcess && !c.IsExcluded && c.WorkerWithoutSpec),
                View.WorkerWithoutSpec
                );

            View.WorkerWithChangedPersData = !View.IsStationWorkersActive ? true : CommonHelper.GetCheckState(
                DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToProcess && c.WorkerWithChangedPersData),
                DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToProcess && !c.IsExcluded && c.WorkerWithChangedPersData),
                View.WorkerWithChangedPersData
                );


            View.DeletedWorkerPlannedInPPE = !View.IsStationWorkersActive ? true : CommonHelper.GetCheckState(
                DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToProcess && c.DeletedPlannedInPPE),
                DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToProcess && !c.IsExcluded && c.DeletedPlannedInPPE),
                View.DeletedWorkerPlannedInPPE
                );


            View.WorkerCryticalPlanningChanges = !View.IsStationWorkersActive ? true : CommonHelper.GetCheckState(
                DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToProcess && c.CryticalPlanningChanges),
                DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToProcess && !c.IsExcluded && c.CryticalPlanningChanges),
                View.WorkerCryticalPlanningChanges
                );


            View.StationWorkerCryticalFormat = !View.IsStationWorkersActive ? true : CommonHelper.GetCheckState(
                DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToProcess && c.IsCryticalFormat),
                DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsCryticalFormat),
                View.StationWorkerCryticalFormat
                );


            View.WorkerCodeChanged = !View.IsStationWorkersActive ? true : CommonHelper.GetCheckState(
                DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToProcess && c.IsCodeChanged),
                DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsCodeChanged),
                View.WorkerCodeChanged
                );

            View.WorkerCodeNonUnique = !View.IsStationWorkersActive ? true : CommonHelper.GetCheckState(
                DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToProcess && c.IsCodeNonUnique),
                DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsCodeNonUnique),
                View.WorkerCodeNonUnique
                );


            // Must come after every checkbox is written, or check events would stay suppressed.
            View.DisableCheckEvents = false;

            // Runs last, once all checkbox states are final and check events are enabled again.
            RefreshStationWorkersTemplate();
        }
    }
}
