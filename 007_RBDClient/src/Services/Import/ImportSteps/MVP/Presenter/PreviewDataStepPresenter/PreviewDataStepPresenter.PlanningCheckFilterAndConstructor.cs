/*
 * Handles the planning part of the preview step's presenter. When planning rows are checked or
 * unchecked in the grid, it applies the new exclusion state to the matching station and expert
 * exam entries, their leaves and sometimes their parents, then refreshes planning. It also
 * recomputes the planning filter checkboxes from counts over the data source. The constructor
 * connects each view event to a handler or refresh method, so the view drives every later call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Common.Enums;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Client.Services.Import.ImportSteps.PreviewDataStep;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter
{
    public partial class PreviewDataStepPresenter : StepPresenterBase<IPreviewDataStep>
    {
        private void RefreshPlanningAfterGridCheck(IEnumerable<Guid> ids, bool excluded)
        {
            // Above 5000 participants, the view's tabs are disabled and a three-step progress is
            // set up, with its first step taken here and a second after the entities are updated.
            if (DataSourceManager.DataSource.Participants.Count > 5000)
            {
                View.EnableDisableTab(false);
                MessageManager.SetUpProgress(3);
                MessageManager.DoProgressStep();
            }

            var refreshStations = new HashSet<StationsExamsDto>();
            var refreshExperts = new HashSet<ExpertsExamsDto>();

            Func<ImportEntity<StationsExamsDto>, bool> whereForStationsStatic;
            Func<ImportEntity<ExpertsExamsDto>, bool> whereForExpertsStatic;
            // For the PromoUI sender, an id of Guid.Empty selects every entry whose station or
            // expert has no School value; any other ids match entries by item ID. For all other
            // senders, every entry is taken and ids is not used.
            if (WizardSettings.Sender == ImportSenderType.PromoUI)
            {
                if (ids.Contains(Guid.Empty))
                {
                    whereForStationsStatic = c => c.Item.StationDto != null && !c.Item.StationDto.School.HasValue;
                    whereForExpertsStatic = c => c.Item.ExpertDto != null && !c.Item.ExpertDto.School.HasValue;
                }
                else
                {
                    whereForStationsStatic = c => ids.Contains(c.Item.ID);
                    whereForExpertsStatic = c => ids.Contains(c.Item.ID);
                }
            }
            else
            {
                whereForStationsStatic = c => true;
                whereForExpertsStatic = c => true;
            }

            // These queries are deferred, so each is enumerated twice, once by UnionWith and once
            // by the loop below, and the filters are evaluated again each time. Entries locked in
            // the interface are always left out.
            var stationsExamsToRefresh = DataSourceManager.DataSource.StationsExams.Where(c => !c.IsLockedInInterface).Where(whereForStationsStatic);
            var expertsExamsToRefresh = DataSourceManager.DataSource.ExpertsExams.Where(c => !c.IsLockedInInterface).Where(whereForExpertsStatic);

            refreshStations.UnionWith(stationsExamsToRefresh.Select(c => c.Item));
            refreshExperts.UnionWith(expertsExamsToRefresh.Select(c => c.Item));

            foreach (var stationsExamsEntity in stationsExamsToRefresh)
            {
                // The entry's own flag changes only if it is enabled and ready to process, but its
                // leaves are still processed below under the same condition.
                if (!stationsExamsEntity.IsDisabled && stationsExamsEntity.ReadyToProcess)
                    stationsExamsEntity.IsExcluded = excluded;

                if (excluded)
                {
                    // Excluding also passes excludeChanged: true to the leaves, which the
                    // unexclude branch does not pass.
                    stationsExamsEntity.ExcludeLeafs(ExclusionType.Excluded, excludeChanged: true,
                        where: c => !c.IsDisabled && c.ReadyToProcess);

                    // An entry deleted by its parent also forces exclusion up to parents that are
                    // deleted, ready to exclude and not yet excluded, with reloadEisu set.
                    if (stationsExamsEntity.IsDeletedByParent)
                        stationsExamsEntity.ProcessParentsForced(ExclusionType.Excluded, reloadEisu: true,
                            whereParents: c => !c.IsExcluded && c.ReadyToExclude && c.IsDeleted);
                }
                else
                {
                    stationsExamsEntity.ExcludeLeafs(ExclusionType.Unexcluded,
                        where: c => !c.IsDisabled && c.ReadyToProcess);
                }
            }

            // Same steps as the station loop, applied to expert exam entries.
            foreach (var expertsExamsEntity in expertsExamsToRefresh)
            {
                if (!expertsExamsEntity.IsDisabled && expertsExamsEntity.ReadyToProcess)
                    expertsExamsEntity.IsExcluded = excluded;

                if (excluded)
                {
                    expertsExamsEntity.ExcludeLeafs(ExclusionType.Excluded, excludeChanged: true,
                        where: c => !c.IsDisabled && c.ReadyToProcess);

                    if (expertsExamsEntity.IsDeletedByParent)
                        expertsExamsEntity.ProcessParentsForced(ExclusionType.Excluded, reloadEisu: true,
                            whereParents: c => !c.IsExcluded && c.ReadyToExclude && c.IsDeleted);
                }
                else
                {
                    expertsExamsEntity.ExcludeLeafs(ExclusionType.Unexcluded,
                        where: c => !c.IsDisabled && c.ReadyToProcess);
                }
            }

            MessageManager.DoProgressStep();
            // Planning is refreshed with false here, while the view's own refresh event passes
            // true.
            RefreshPlanning(false);
        }

        private void RefreshPlanningFilter()
        {
            // Stops the view's check events from firing while the checkboxes below are set from
            // code. They are turned back on only after every state is assigned.
            View.DisableCheckEvents = true;

            // deleted
            View.DeletedPEOS = !View.IsPlanningActive
                ? true
                : CommonHelper.GetCheckState(
                    DataSourceManager.DataSource.ParticipantsExamsOnStation
                        .Count(c => c.ReadyToProcess
                                    && c.IsDeleted), DataSourceManager.DataSource.ParticipantsExamsOnStation.Count(
                                        c => c.ReadyToProcess && !c.IsExcluded
                                             && c.IsDeleted), View.DeletedPEOS);

            // Each state uses one pattern: it is true while planning is inactive; otherwise
            // GetCheckState receives the count of ready, deleted rows, the count of those that are
            // also not excluded, and the current value. For example, 10 ready deleted rows with 4
            // not excluded gives (10, 4, current).
            View.DeletedSWOE = !View.IsPlanningActive
                ? true
                : CommonHelper.GetCheckState(
                    DataSourceManager.DataSource.StationWorkerOnExam
                        .Count(c => c.ReadyToProcess
                                    && c.IsDeleted), DataSourceManager.DataSource.StationWorkerOnExam.Count(c => c.ReadyToProcess && !c.IsExcluded
                                                                                                                && c.IsDeleted), View.DeletedSWOE);

            View.DeletedSEA = !View.IsPlanningActive
                ? true
                : CommonHelper.GetCheckState(
                    DataSourceManager.DataSource.StationExamAuditory.Count(
                        c => c.ReadyToProcess && c.IsDeleted), DataSourceManager.DataSource.StationExamAuditory.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsDeleted), View.DeletedSEA);

            // Expert exam entries use the same counts as the other deleted states, taken over
            // ExpertsExams.
            View.DeletedEE = !View.IsPlanningActive
                ? true
                : CommonHelper.GetCheckState(
                    DataSourceManager.DataSource.ExpertsExams.Count(c => c.ReadyToProcess
                                                                         && c.IsDeleted), DataSourceManager.DataSource.ExpertsExams.Count(
                                                                             c => c.ReadyToProcess && !c.IsExcluded
                                                                                  && c.IsDeleted), View.DeletedEE);

            // new
            View.PlanningNew = WizardSettings.Sender == ImportSenderType.Xhl
                ? true
                : CommonHelper.GetCheckState(DataSourceManager.DataSource.PlanningCount(c => c.IsNew && c.ReadyToProcess),
                    DataSourceManager.DataSource.PlanningCount(c => c.IsNew && c.ReadyToProcess && !c.IsExcluded), View.PlanningNew);

            // changed
            View.ChangedPEOS = !View.IsPlanningActive
                ? true
                : CommonHelper.GetCheckState(DataSourceManager.DataSource.ParticipantsExamsOnStation
                    .Count(c => c.ReadyToProcess
                                && c.IsChanged), DataSourceManager.DataSource.ParticipantsExamsOnStation.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsChanged), View.ChangedPEOS);

            // The new-items state above depends on whether the sender is Xhl rather than on
            // IsPlanningActive, and counts across all planning collections through PlanningCount.
            // The changed states go back to the IsPlanningActive check.
            View.ChangedSWOE = !View.IsPlanningActive
                ? true
                : CommonHelper.GetCheckState(DataSourceManager.DataSource.StationWorkerOnExam
                    .Count(c => c.ReadyToProcess && c.IsChanged), DataSourceManager.DataSource.StationWorkerOnExam.Count(c => c.ReadyToProcess && !c.IsExcluded
                                                                                                                              && c.IsChanged), View.ChangedSWOE);

            View.DisableCheckEvents = false;

            // Runs only after check events are enabled again, so whatever it does to the view is
            // not masked by the suppression flag.
            RefreshPlanningTemplate();
        }

        /// <summary>
        /// The base constructor receives the view type, and View is used right after, so the base
        /// call must provide it.
        /// </summary>
        public PreviewDataStepPresenter() : base(typeof(PreviewDataStep.PreviewDataStep))
        {
            View.OnCellClick += View_OnCellClick;
            View.OnChoose += View_OnChoose;
            View.OnDialogExams += View_OnDialogExams;

            // Refresh requests from the view always pass true. These handlers are lambdas, so they
            // cannot be removed later by reference.
            View.OnRefreshOY += () => RefreshOY(true);
            View.OnRefreshParticipants += () => RefreshParticipants(true);
            View.OnRefreshStations += () => RefreshStations(true);
            View.OnRefreshStationWorkers += () => RefreshStationWorkers(true);
            View.OnRefreshExperts += () => RefreshExperts(true);
            View.OnRefreshPlanning += () => RefreshPlanning(true);

            // The duplicate and auditorium dialogs and the template actions are also only reached
            // through these view events.
            View.ShowDuplicatesDialog += View_ShowDuplicatesDialog;
            View.ShowCorrectAuditoriumsDialog += ShowCorrectAuditoriumsDialog;

            View.OnSaveTemplateChanges += View_OnSaveTemplateChanges;
            View.OnSelectedTemplateChanged += View_OnSelectedTemplateChanged;
            View.OnSaveAsNewTemplate += View_OnSaveAsNewTemplate;
            View.OnEditImportTemplate += View_OnEditImportTemplate;
            View.OnDeleteImportTemplate += View_OnDeleteImportTemplate;
        }
    }
}
