/*
 * Refreshes the station-related tabs of the import preview (stations, OY, station workers,
 * planning) and their filter panels, and shows the stations duplicate dialog. RefreshStations is
 * the hub: it recomputes the filter panels and then asks each Get*Source method for a new grid
 * source, passing only non-null results to the view. RefreshStationsAfterGridCheck updates the
 * planning tree for the checked stations and then calls RefreshStations without force.
 * RefreshStationsFilter writes every check state while View.DisableCheckEvents is true, then
 * resets it and updates the stations template. RefreshOyTemplate copies the OY filter flags from
 * the view into CurrentImportTemplate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Entities;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Common.Enums;
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Client.Services.Import.Common.MVP.Duplicates;
using RBD.Client.Services.Import.Common.Controls;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.ImportSteps.PreviewDataStep;
namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter
{
    #region PreviewDataStepPresenter

    public partial class PreviewDataStepPresenter
    {
        /// <summary>
        /// Обновление данных на вкладке "Станции"
        /// </summary>
        private void RefreshStations(bool force)
        {
            // When there are more than 5000 participants, the tab is disabled for the whole
            // refresh and enabled again by the call near the end of the method.
            if (DataSourceManager.DataSource.Participants.Count > 5000) View.EnableDisableTab(false);
            // Only the stations filter is skipped on a forced refresh. The OY, station workers and
            // planning filters are recomputed in every case.
            if (!force) RefreshStationsFilter();
            // A null result leaves the view's current stations source in place. The same applies
            // to the OY, workers and planning sources below.
            var newStationsSource = GetStationsSource(force, firstcall: false);
            if (newStationsSource != null)
            {
                View.SetStationSource(newStationsSource);
                // ProcessEvents runs after the stations, OY and planning sources are set, but not
                // after the station workers source.
                View.ProcessEvents();
            }
            RefreshOYFilter();
            var newOYSource = GetOYSource(force, firstcall: false);
            if (newOYSource != null)
            {
                View.SetOYSource(newOYSource);
                View.ProcessEvents();
            }

            RefreshStationWorkersFilter();
            var newStationWorkersSource = GetStationWorkersSource(force, firstcall: false);
            if (newStationWorkersSource != null)
            {
                // The workers tab is shown only if at least one worker is ReadyToProcess. For
                // example, three workers with none ready turn the tab off. The tab state is only
                // recomputed when a new workers source was returned.
                var stationWorkersTabEnabled = DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToProcess) > 0;
                View.OnOffTab(stationWorkersTabEnabled, PreviewDataStep.PreviewDataStep.TabPages.StationWorkers);
                View.SetStationWorkersSource(newStationWorkersSource);
            }

            RefreshPlanningFilter();
            // Unlike the other Get*Source calls, GetPlanningSource takes no firstcall argument.
            var newPlanningSource = GetPlanningSource(force);
            if (newPlanningSource != null)
            {
                View.SetPlanningSource(newPlanningSource);
                // Exam counts and conflicts are recalculated only when a new planning source has
                // been set.
                UpdatePlanningExamsCount();
                UpdatePlanningConflicts();
                View.ProcessEvents();
            }

            View.EnableDisableTab(true);
            // Runs after the tab has been enabled again.
            ShowHideCorrection();
        }
        /// <summary>
        /// Обновление данных на вкладке "Станции" после переноса объектов по ППЭ с/в резерв
        /// </summary>
        private void RefreshStationsAfterGridCheck(IEnumerable<Guid> ids, bool excluded)
        {
            if (DataSourceManager.DataSource.Participants.Count > 5000) View.EnableDisableTab(false);
            var affectedStationsIds = new HashSet<Guid>();
            Func<ImportStationEntity, bool> filter;
            // The filter depends only on whether ids contains Guid.Empty, not on which ids are
            // passed. Non-General senders always select every ReadyToProcess station.
            if (WizardSettings.Sender == ImportSenderType.General)
            {
                //В индексном наборчике может быть пустой id для всех ППЭ(итоговый столбец)
                if (ids.Any(x => x == Guid.Empty))
                    filter = (c => c.ReadyToProcess && !c.Item.School.HasValue);
                else
                    filter = (c => c.ReadyToProcess);
            }
            else
                filter = c => c.ReadyToProcess;

            // Stations locked in the interface are skipped. The query is lazy, so it is evaluated
            // once for the union and again for the foreach.
            var checkedStations = DataSourceManager.DataSource.Stations.Where(c => !c.IsLockedInInterface).Where(filter);
            affectedStationsIds.UnionWith(checkedStations.Select(c => c.DtoId));

            //Пересчет состояния дерева выбранных узлов
            foreach (ImportStationEntity station in checkedStations)
                ObjectsTreeRefreshers.RefreshPlanningTree(station, excluded);

            // Passing force: false makes RefreshStations also recompute the stations filter panel
            // after the tree changes.
            RefreshStations(force: false);
        }

        /// <summary>
        /// Обновление данных на панели фильтра вкладки "Станции"
        /// </summary>
        private void RefreshStationsFilter()
        {
            // Every check state below is assigned while this flag is true. It is set back to false
            // before the template update.
            View.DisableCheckEvents = true;

            // When the stations tab is not active, each flag is simply set to true. Otherwise
            // GetCheckState gets three values: the count of ready stations with the flag, the
            // count of those that are not excluded, and the current state. For example, 10 ready
            // new stations with 3 excluded pass (10, 7, current). The other eight flags follow the
            // same pattern.
            View.StationNew = !View.IsStationsActive ? true :
                                                       CommonHelper.GetCheckState(DataSourceManager.DataSource.Stations.Count(c => c.ReadyToProcess && c.IsNew), DataSourceManager.DataSource.Stations.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsNew), View.StationNew);
            View.PPEChanged = !View.IsStationsActive ? true :
                                                       CommonHelper.GetCheckState(DataSourceManager.DataSource.Stations.Count(c => c.ReadyToProcess && c.IsChanged), DataSourceManager.DataSource.Stations.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsChanged), View.PPEChanged);
            View.StationObsolete = !View.IsStationsActive ? true :
                                                            CommonHelper.GetCheckState(DataSourceManager.DataSource.Stations.Count(c => c.ReadyToProcess && c.IsObsolete), DataSourceManager.DataSource.Stations.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsObsolete), View.StationObsolete);
            View.PPEDeleted = !View.IsStationsActive ? true :
                                                       CommonHelper.GetCheckState(DataSourceManager.DataSource.Stations.Count(c => c.ReadyToProcess && c.IsDeleted), DataSourceManager.DataSource.Stations.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsDeleted), View.PPEDeleted);
            View.StationCodeChanged = !View.IsStationsActive ? true :
                                                               CommonHelper.GetCheckState(DataSourceManager.DataSource.Stations.Count(c => c.ReadyToProcess && c.IsCodeChanged), DataSourceManager.DataSource.Stations.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsCodeChanged), View.StationCodeChanged);
            View.StationCryticalFormat = !View.IsStationsActive ? true :
                                                                  CommonHelper.GetCheckState(DataSourceManager.DataSource.Stations.Count(c => c.ReadyToProcess && c.IsCryticalFormat), DataSourceManager.DataSource.Stations.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsCryticalFormat), View.StationCryticalFormat);
            View.PPEWithDeletedAuditoriums = !View.IsStationsActive ? true :
                                                                      CommonHelper.GetCheckState(DataSourceManager.DataSource.Stations.Count(c => c.ReadyToProcess && c.PPEWithDeletedAuditoriums), DataSourceManager.DataSource.Stations.Count(c => c.ReadyToProcess && !c.IsExcluded && c.PPEWithDeletedAuditoriums), View.PPEWithDeletedAuditoriums);
            View.PPEWithIncorrectedAuditoriums = !View.IsStationsActive ? true :
                                                                         CommonHelper.GetCheckState(DataSourceManager.DataSource.Stations.Count(c => c.ReadyToProcess && c.WithIncorrectedAuditoriums), DataSourceManager.DataSource.Stations.Count(c => c.ReadyToProcess && !c.IsExcluded && c.WithIncorrectedAuditoriums), View.PPEWithIncorrectedAuditoriums);
            View.PPEWithoutAuditoriums = !View.IsStationsActive ? true :
                                                                  CommonHelper.GetCheckState(DataSourceManager.DataSource.Stations.Count(c => c.ReadyToProcess && c.PPEWithoutAuditoriums), DataSourceManager.DataSource.Stations.Count(c => c.ReadyToProcess && !c.IsExcluded && c.PPEWithoutAuditoriums), View.PPEWithoutAuditoriums);
            View.PPECryticalPlanningChanges = !View.IsStationsActive ? true :
                                                                       CommonHelper.GetCheckState(DataSourceManager.DataSource.Stations.Count(c => c.ReadyToProcess && c.CryticalPlanningChanges), DataSourceManager.DataSource.Stations.Count(c => c.ReadyToProcess && !c.IsExcluded && c.CryticalPlanningChanges), View.PPECryticalPlanningChanges);

            // The flag is reset before RefreshStationsTemplate runs.
            View.DisableCheckEvents = false;
            RefreshStationsTemplate();
        }

        /// <summary>
        /// Функция показа диалога дубликатов для объектов
        /// </summary>
        /// <param name="parms"></param>
        private void ShowStationsDuplicatesDialog(ViewObjectsParamsEntity parms)
        {
            // The duplicates presenter is created with the dialog type it should open.
            var duplicatesPresenter = new ImportStationsDuplicatesPresenter(typeof(ImportObjectsDuplicatesDialog));
            // All stations marked IsDuplicate are passed, including locked ones, as a lazy query.
            IEnumerable<ImportStationEntity> duplicates = DataSourceManager.DataSource.Stations.Where(c => c.IsDuplicate);
            if (duplicatesPresenter.ShowDialog(duplicates, parms) == System.Windows.Forms.DialogResult.OK)
            {
                // The data sources are refilled only when the dialog returns OK. Any other result
                // leaves the preview as it was.
                FillDataSources();
            }
        }

        /// <summary>
        /// Обновление шаблона на вкладке ОУ
        /// </summary>
        public void RefreshOyTemplate()
        {
            // Copies the nine OY flags from the view into the OY part of the current template.
            CurrentImportTemplate.OyTemplate.OYNew = View.OYNew;
            CurrentImportTemplate.OyTemplate.OYObsolete = View.OYObsolete;
            CurrentImportTemplate.OyTemplate.OYDeleted = View.OYDeleted;
            CurrentImportTemplate.OyTemplate.OYChanged = View.OYChanged;
            CurrentImportTemplate.OyTemplate.OYCryticalFormat = View.OYCryticalFormat;
            CurrentImportTemplate.OyTemplate.OYCodeChanged = View.OYCodeChanged;

            CurrentImportTemplate.OyTemplate.DeletedOYWithSbor = View.DeletedOYWithSbor;
            CurrentImportTemplate.OyTemplate.DeletedOYWithParticipants = View.DeletedOYWithParticipants;
            CurrentImportTemplate.OyTemplate.DeletedOYWithPlanning = View.DeletedOYWithPlanning;

            // The save-template button is shown or hidden from the template's IsChanged value,
            // which is read after all the copies above.
            View.ShowHideSaveChangesTemplateButton(CurrentImportTemplate.IsChanged);
        }
    }
    #endregion
}
