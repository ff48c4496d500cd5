/*
 * Keeps the import preview step's expert filter and its station-worker template in step with the
 * loaded data and the view. RefreshExpertsFilter recounts the loaded experts for each flag, writes
 * a check state into each expert checkbox, and then hands off to RefreshExpertsTemplate.
 * ShowExpertsDuplicatesDialog passes the experts marked as duplicates to a separate dialog
 * presenter, and reloads the data sources only when that dialog is confirmed.
 * RefreshStationWorkersTemplate copies the view's worker checkbox values into the current template
 * and updates the save button from the template's changed state.
 */
namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter
{
    using System.Collections.Generic;
    using System.Linq;
    using Base;
    using Common.Controls;
    using Common.Entities.ImportEntities;
    using Common.Entities.UIEntities;
    using Common.MVP.Duplicates;
    using Interface;
    using Common;

    /// <summary>
    /// Презентер шага просмотра данных для импорта
    /// </summary>
    public partial class PreviewDataStepPresenter : StepPresenterBase<IPreviewDataStep>
    {
        /// <summary>
        /// Обновление фильтра узлов для шаблона "Эксперты"
        /// </summary>
        private void RefreshExpertsFilter()
        {
            // Suppression is switched on for all nine checkbox writes below and switched off again
            // before RefreshExpertsTemplate runs, so that call sees the view with events enabled
            // and every state already recalculated.
            View.DisableCheckEvents = true;

            // This pattern repeats for each flag. When the experts tab is inactive, the box is
            // forced to true. Otherwise GetCheckState receives three values: the number of ready
            // experts with the flag, the number of those that are also not excluded, and the box's
            // current value. For example, 5 ready new experts of which 2 are excluded gives (5, 3,
            // current). Each call enumerates Experts twice, so one refresh makes eighteen passes
            // over the collection.
            View.ExpertNew = (!View.IsExpertsActive
                                  ? (bool?) true
                                  : CommonHelper.GetCheckState(
                                      DataSourceManager.DataSource.Experts.Count(c => c.ReadyToProcess && c.IsNew),
                                      DataSourceManager.DataSource.Experts.Count(
                                          c => c.ReadyToProcess && !c.IsExcluded && c.IsNew), View.ExpertNew));
            // Same counts as above, for ready experts whose IsChanged is set.
            View.ExpertChanged = (!View.IsExpertsActive
                                      ? (bool?) true
                                      : CommonHelper.GetCheckState(
                                          DataSourceManager.DataSource.Experts.Count(c => c.ReadyToProcess && c.IsChanged),
                                          DataSourceManager.DataSource.Experts.Count(
                                              c => c.ReadyToProcess && !c.IsExcluded && c.IsChanged), View.ExpertChanged));
            // Same counts for ready experts marked obsolete.
            View.ExpertObsolete = (!View.IsExpertsActive
                                       ? (bool?) true
                                       : CommonHelper.GetCheckState(
                                           DataSourceManager.DataSource.Experts.Count(
                                               c => c.ReadyToProcess && c.IsObsolete),
                                           DataSourceManager.DataSource.Experts.Count(
                                               c => c.ReadyToProcess && !c.IsExcluded && c.IsObsolete),
                                           View.ExpertObsolete));
            // Same counts for ready experts marked deleted.
            View.ExpertDeleted = (!View.IsExpertsActive
                                      ? (bool?) true
                                      : CommonHelper.GetCheckState(
                                          DataSourceManager.DataSource.Experts.Count(
                                              c => c.ReadyToProcess && c.IsDeleted),
                                          DataSourceManager.DataSource.Experts.Count(
                                              c => c.ReadyToProcess && !c.IsExcluded && c.IsDeleted),
                                          View.ExpertDeleted));
            // Counts ready experts with the ExpertWithoutSpec flag, and those of them not
            // excluded.
            View.ExpertWithoutSpec = (!View.IsExpertsActive
                                          ? (bool?) true
                                          : CommonHelper.GetCheckState(
                                              DataSourceManager.DataSource.Experts.Count(
                                                  c => c.ReadyToProcess && c.ExpertWithoutSpec),
                                              DataSourceManager.DataSource.Experts.Count(
                                                  c => c.ReadyToProcess && !c.IsExcluded && c.ExpertWithoutSpec),
                                              View.ExpertWithoutSpec));
            // Counts ready experts whose ExpertWithChangedPersData flag is set, and those of them
            // not excluded.
            View.ExpertWithChangedPersData = (!View.IsExpertsActive
                                                  ? (bool?) true
                                                  : CommonHelper.GetCheckState(
                                                      DataSourceManager.DataSource.Experts.Count(
                                                          c => c.ReadyToProcess && c.ExpertWithChangedPersData),
                                                      DataSourceManager.DataSource.Experts.Count(
                                                          c => c.ReadyToProcess && !c.IsExcluded && c.ExpertWithChangedPersData),
                                                      View.ExpertWithChangedPersData));
            // Same counts for ready experts with a critical format flag.
            View.ExpertCryticalFormat = (!View.IsExpertsActive
                                             ? (bool?) true
                                             : CommonHelper.GetCheckState(
                                                 DataSourceManager.DataSource.Experts.Count(
                                                     c => c.ReadyToProcess && c.IsCryticalFormat),
                                                 DataSourceManager.DataSource.Experts.Count(
                                                     c => c.ReadyToProcess && !c.IsExcluded && c.IsCryticalFormat),
                                                 View.ExpertCryticalFormat));
            // Same counts for ready experts whose code changed.
            View.ExpertCodeChanged = (!View.IsExpertsActive
                                          ? (bool?) true
                                          : CommonHelper.GetCheckState(
                                              DataSourceManager.DataSource.Experts.Count(
                                                  c => c.ReadyToProcess && c.IsCodeChanged),
                                              DataSourceManager.DataSource.Experts.Count(
                                                  c => c.ReadyToProcess && !c.IsExcluded && c.IsCodeChanged),
                                              View.ExpertCodeChanged));
            // Same counts for ready experts whose code is not unique.
            View.ExpertCodeNonUnique = (!View.IsExpertsActive
                                            ? (bool?) true
                                            : CommonHelper.GetCheckState(
                                                DataSourceManager.DataSource.Experts.Count(
                                                    c => c.ReadyToProcess && c.IsCodeNonUnique),
                                                DataSourceManager.DataSource.Experts.Count(
                                                    c => c.ReadyToProcess && !c.IsExcluded && c.IsCodeNonUnique),
                                                View.ExpertCodeNonUnique));

            // Events are switched back on here, after all states are written, so any handlers that
            // fire later see a consistent set of boxes.
            View.DisableCheckEvents = false;

            // Runs last, after the view holds the recalculated filter states for every expert
            // flag.
            RefreshExpertsTemplate();
        }

        /// <summary>
        /// Дубликаты сотрудников для эксперта
        /// </summary>
        /// <param name="parms">Параметры для отображения диалога</param>
        private void ShowExpertsDuplicatesDialog(ViewObjectsParamsEntity parms)
        {
            // The dialog type is passed in, and the experts duplicate presenter creates and shows
            // it.
            var presenter = new ImportExpertsDuplicatesPresenter(typeof(ImportObjectsDuplicatesDialog));

            // Where is deferred, so the duplicate filter runs only when the presenter enumerates
            // the sequence, against whatever Experts holds at that moment.
            IEnumerable<ImportExpertEntity> experts =
                DataSourceManager.DataSource.Experts.Where(c => c.IsDuplicate);

            // Only an OK result reloads the data sources. Any other result leaves the preview data
            // exactly as it was before the dialog opened.
            if (presenter.ShowDialog(experts, parms) == System.Windows.Forms.DialogResult.OK)
            {
                FillDataSources();
            }
        }

        /// <summary>
        /// Обновление интерфейса шаблона "Персонал рабочей станции"
        /// </summary>
        public void RefreshStationWorkersTemplate()
        {
            // This runs in the opposite direction from RefreshExpertsFilter: eleven worker
            // checkbox values are read from the view and stored into the station-workers part of
            // the current template.
            CurrentImportTemplate.StationWorkersTemplate.StationWorkerNew = View.StationWorkerNew;
            CurrentImportTemplate.StationWorkersTemplate.WorkerChanged = View.WorkerChanged;
            CurrentImportTemplate.StationWorkersTemplate.StationWorkerObsolete = View.StationWorkerObsolete;
            CurrentImportTemplate.StationWorkersTemplate.WorkerDeleted = View.WorkerDeleted;
            CurrentImportTemplate.StationWorkersTemplate.StationWorkerCryticalFormat = View.StationWorkerCryticalFormat;
            CurrentImportTemplate.StationWorkersTemplate.WorkerWithoutSpec = View.WorkerWithoutSpec;
            CurrentImportTemplate.StationWorkersTemplate.WorkerWithChangedPersData = View.WorkerWithChangedPersData;
            CurrentImportTemplate.StationWorkersTemplate.WorkerCodeChanged = View.WorkerCodeChanged;
            CurrentImportTemplate.StationWorkersTemplate.WorkerCodeNonUnique = View.WorkerCodeNonUnique;
            // Besides the flags shared with experts, workers also carry the planned-in-PPE
            // deletion flag and the critical planning changes flag below.
            CurrentImportTemplate.StationWorkersTemplate.DeletedWorkerPlannedInPPE = View.DeletedWorkerPlannedInPPE;
            CurrentImportTemplate.StationWorkersTemplate.WorkerCryticalPlanningChanges =
                View.WorkerCryticalPlanningChanges;

            // IsChanged is read only after all eleven copies, so the save button's visibility
            // reflects the template as just updated from the view.
            View.ShowHideSaveChangesTemplateButton(CurrentImportTemplate.IsChanged);
        }
    }
}
