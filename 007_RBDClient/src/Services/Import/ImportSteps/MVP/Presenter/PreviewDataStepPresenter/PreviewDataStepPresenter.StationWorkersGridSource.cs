/*
 * Builds the rows for the station-worker preview grid. Workers that pass the ready filter are
 * split into the view's category lists, and planning trees are refreshed for excluded workers and
 * for workers no longer in the working list. The remaining importable workers are then grouped
 * under schools or governments. GetStationWorkersSource is the entry point: it calls
 * GetSeparatedStationWorkersCollection and then one of the two grouping methods, picked by the
 * wizard's sender type. Both grouping methods share InsertStationWorker, which appends groups to a
 * list passed by ref.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Common.Enums;
using RBD.Resources;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter
{
    public partial class PreviewDataStepPresenter : StepPresenterBase<IPreviewDataStep>
    {
        #region PreviewData

        /// <summary>
        /// Returns the workers left for the main grid, or null when force is set, this is not the
        /// first call and no planning tree needed a refresh.
        /// </summary>
        private IEnumerable<ImportStationWorkerEntity> GetSeparatedStationWorkersCollection(Boolean force, Boolean firstcall)
        {
            // The working list starts as every ready-filtered worker, and each separation call
            // below receives it by ref.
            var result = DataSourceManager.DataSource.StationWorkers.Where(c => c.IsReadyFiltered).ToList();
            RefreshStationWorkersTemplate();

            // The set of ids is threaded through every SeparateCollection call: each call gets the
            // set returned by the one before it. Reordering these calls changes what each one
            // receives.
            HashSet<Guid> found = new HashSet<Guid>();

            #region Separation

            found = SeparateCollection<ImportStationWorkerEntity, StationWorkersDto>(ref result, View.StationWorkerNew, c => c.IsNew, c => !c.IsNew, DataSourceManager.DataSource.StationWorkers, found);
            found = SeparateCollection<ImportStationWorkerEntity, StationWorkersDto>(ref result, View.WorkerChanged, c => c.IsChanged, c => !c.IsChanged, DataSourceManager.DataSource.StationWorkers, found);
            found = SeparateCollection<ImportStationWorkerEntity, StationWorkersDto>(ref result, View.StationWorkerObsolete, c => c.IsObsolete, c => !c.IsObsolete, DataSourceManager.DataSource.StationWorkers, found);
            found = SeparateCollection<ImportStationWorkerEntity, StationWorkersDto>(ref result, View.WorkerDeleted, c => c.IsDeleted, c => !c.IsDeleted, DataSourceManager.DataSource.StationWorkers, found);
            found = SeparateCollection<ImportStationWorkerEntity, StationWorkersDto>(ref result, View.StationWorkerCryticalFormat, c => c.IsCryticalFormat, c => !c.IsCryticalFormat, DataSourceManager.DataSource.StationWorkers, found);
            found = SeparateCollection<ImportStationWorkerEntity, StationWorkersDto>(ref result, View.WorkerWithoutSpec, c => c.WorkerWithoutSpec, c => !c.WorkerWithoutSpec, DataSourceManager.DataSource.StationWorkers, found);
            found = SeparateCollection<ImportStationWorkerEntity, StationWorkersDto>(ref result, View.WorkerWithChangedPersData, c => c.WorkerWithChangedPersData, c => !c.WorkerWithChangedPersData, DataSourceManager.DataSource.StationWorkers, found);
            found = SeparateCollection<ImportStationWorkerEntity, StationWorkersDto>(ref result, View.WorkerCodeChanged, c => c.IsCodeChanged, c => !c.IsCodeChanged, DataSourceManager.DataSource.StationWorkers, found);
            found = SeparateCollection<ImportStationWorkerEntity, StationWorkersDto>(ref result, View.WorkerCodeNonUnique, c => c.IsCodeNonUnique, c => !c.IsCodeNonUnique, DataSourceManager.DataSource.StationWorkers, found);
            found = SeparateCollection<ImportStationWorkerEntity, StationWorkersDto>(ref result, View.DeletedWorkerPlannedInPPE, c => c.DeletedPlannedInPPE, c => !c.DeletedPlannedInPPE, DataSourceManager.DataSource.StationWorkers, found);
            found = SeparateCollection<ImportStationWorkerEntity, StationWorkersDto>(ref result, View.WorkerCryticalPlanningChanges, c => c.CryticalPlanningChanges, c => !c.CryticalPlanningChanges, DataSourceManager.DataSource.StationWorkers, found);

            #endregion

            // Planning trees are only refreshed on a forced rebuild.
            if (force)
            {
                var isExecuted = false;
                // Excluded workers still in the list are refreshed with false, and workers
                // excluded through a parent are skipped.
                foreach (var entity in result.Where(c => !c.IsDeletedByParent && c.IsExcluded)) //По другим исключенным чистим планирование отдельно
                {
                    isExecuted = true;
                    ObjectsTreeRefreshers.RefreshPlanningTree(entity, false);
                }

                // Ready-filtered workers that are no longer in the working list are refreshed with
                // true.
                foreach (var entity in DataSourceManager.DataSource.StationWorkers.Where(c => c.IsReadyFiltered).Except(result))
                {
                    isExecuted = true;
                    ObjectsTreeRefreshers.RefreshPlanningTree(entity, true);
                }

                // With nothing refreshed, a repeated forced call returns null so the caller can
                // skip rebuilding the grid. A first call still goes on to build it.
                if (!isExecuted && !firstcall) return null;
            }

            // Adds workers that are ready to process and not excluded, and that are also either
            // marked to be loaded or locked in the interface.
            result.AddRange(DataSourceManager.DataSource.StationWorkers.Where(c => ((c.ReadyToProcess && c.IsMustBeLoad && !c.IsExcluded) || (c.ReadyToProcess && c.IsLockedInInterface && !c.IsExcluded))));

            // Only entities flagged ReadyToImport reach the grid, whichever path added them.
            return result.Where(c => c.ReadyToImport).ToList();
        }

        /// <summary>
        /// Non-main duplicates have their planning trees refreshed with true on every call, before
        /// the forced-rebuild check can return null.
        /// </summary>
        private IEnumerable<ImportEntityGridItem> GetStationWorkersSource(Boolean force, Boolean firstcall)
        {
            IEnumerable<ImportStationWorkerEntity> duplicated = DataSource.StationWorkers.Where(c => c.IsDuplicate && !c.IsMainEntity);
            foreach (var entity in duplicated)
                ObjectsTreeRefreshers.RefreshPlanningTree(entity, true);

            var result = GetSeparatedStationWorkersCollection(force, firstcall);

            // A null from the separation step is returned unchanged, so callers must handle null
            // as well as an empty list.
            if (result == null)
                return null;

            // A Pfrf sender groups rows by school, and any other sender groups them by government.
            return WizardSettings.Sender == ImportSenderType.Pfrf ? StationWorkersGrouppedByOY(result.ToList()) : StationWorkersGrouppedByGovernments(result.ToList());
        }

        /// <summary>
        /// Creates one grid group per school from filteredStationWorkers. A last "---" group with
        /// Guid.Empty holds workers that have no school.
        /// </summary>
        private IEnumerable<ImportEntityGridItem> StationWorkersGrouppedByOY(IEnumerable<ImportStationWorkerEntity> filteredStationWorkers)
        {
            var schools = DataSourceManager.DataSource.Schools.ToList();

            // The progress bar is set up only when the data source holds more than 500 workers,
            // for example 501. Its step count is the number of schools.
            if (DataSourceManager.DataSource.StationWorkers.Count > 500)
                MessageManager.SetUpProgress(schools.Count);
            // Lets the view process pending events before the loop starts.
            View.ProcessEvents();

            var result = new List<ImportEntityGridItem>();
            foreach (var school in schools)
            {
                // The flag passed is true for a school that is new but not ready to import. The
                // predicate matches workers whose School equals this school's DtoId.
                InsertStationWorker(ref result, filteredStationWorkers, school.DtoId, !school.ReadyToImport && school.IsNew, school.Item.SchoolCode.ToString(), school.Item.SchoolName, c => c.Item.School == school.DtoId);
            }
            //Если у пользователя нет прав на то что бы видеть школу то добавляем к результату не распарсенные записи
            if (DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToProcess && !c.Item.School.HasValue) > 0)
                InsertStationWorker(ref result, filteredStationWorkers, Guid.Empty, false, "---", "---", c => !c.Item.School.HasValue);

            // The fallback group is added when any ready-to-process worker in the whole data
            // source lacks a school, not only when one appears in filteredStationWorkers.
            return result;
        }

        /// <summary>
        /// Works like StationWorkersGrouppedByOY but keys the groups on each worker's Government
        /// instead of its School.
        /// </summary>
        private IEnumerable<ImportEntityGridItem> StationWorkersGrouppedByGovernments(IEnumerable<ImportStationWorkerEntity> filteredStationWorkers)
        {
            var governments = DataSourceManager.DataSource.Governments.ToList<ImportEntity<GovernmentsDto>>();

            if (DataSourceManager.DataSource.StationWorkers.Count > 500)
                MessageManager.SetUpProgress(governments.Count);
            View.ProcessEvents();

            var result = new List<ImportEntityGridItem>();
            foreach (var government in governments)
            {
                // The flag passed is true for a government that is new but not ready to import.
                InsertStationWorker(ref result, filteredStationWorkers, government.DtoId, !government.ReadyToImport && government.IsNew,
                                    government.Item.GovernmentCode.ToString(), government.Item.GovernmentName,
                                    c => c.Item.Government == government.DtoId);
            }

            //Если у пользователя нет прав на то что бы видеть орган управления то добавляем к результату не распарсенные записи
            if (DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToProcess && !c.Item.Government.HasValue) > 0)
                InsertStationWorker(ref result, filteredStationWorkers, Guid.Empty, false, "---", "---", c => !c.Item.Government.HasValue);

            // The groups come in government order, and any "---" group comes last.
            return result;
        }

        #endregion
    }
}
