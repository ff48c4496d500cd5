/*
 * Builds the station-worker part of the import preview: a summary grid row for each group of
 * workers, and the drill-down dialog opened from such a row. InsertStationWorker appends one
 * ImportEntityGridItem whose cells show counts as "all (ready)", where "ready" means workers with
 * ReadyToProcess set. StationWorkersDialogProcessing rebuilds the group filter from the clicked
 * row's Id, then either lists the group's station assignments or lets the user change which
 * workers are picked. Both read the shared DataSourceManager.DataSource collections, and a
 * confirmed pick change ends with RefreshStationWorkers(false).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Controls;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.Common.Enums;
using RBD.Client.Services.Import.Common.MVP;
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter
{
    public partial class PreviewDataStepPresenter
    {
        /// <summary>
        /// Appends one summary row for the workers matching filteredExpression; the caller supplies
        /// the row Id, code, name and an outer disabled flag.
        /// </summary>
        private static void InsertStationWorker(ref List<ImportEntityGridItem> result,
            IEnumerable<ImportStationWorkerEntity> filteredStationWorkers, Guid grouppedId, bool disabled, string code,
            string name, Func<ImportStationWorkerEntity, bool> filteredExpression)
        {
            // The "all" set comes from the passed collection, while the "ready" set is taken from
            // the whole data source; both are narrowed by the same filter.
            var filteredAll = filteredStationWorkers.Where(filteredExpression).ToList();
            var filteredAllWithoutDeleted =
                DataSourceManager.DataSource.StationWorkers.Where(c => c.ReadyToProcess).Where(filteredExpression).ToList();

            // Broken, excluded and critical figures cover every matching worker in the data
            // source, ready or not, so the row shows them as "0 (n)".
            var cntBroken = DataSourceManager.DataSource.StationWorkers.Where(filteredExpression).Count(c => c.IsAnyBroken);
            var cntExcluded =
                DataSourceManager.DataSource.StationWorkers.Where(filteredExpression).Count(c => c.IsAnyExcluded);
            var hasCrityical = DataSourceManager.DataSource.StationWorkers.Where(filteredExpression).Count(c =>c.HasCrytical) > 0;

            var allWithoutDeletedCount = filteredAllWithoutDeleted.Count;
            // The row is disabled when no ready worker is left unlocked, even if the caller passed
            // disabled as false.
            var nonLockedExists = filteredAllWithoutDeleted.Any(c => (!c.IsLockedInInterface));

            var allCount = filteredAll.Count;

            // Advances the shared progress indicator once per inserted row.
            MessageManager.DoProgressStep();

            // A hash set of ready worker ids keeps the assignment lookup below fast when there are
            // many assignments.
            var workersIds = new HashSet<Guid>();
            workersIds.UnionWith(filteredAllWithoutDeleted.Select(c => c.DtoId));

            // This query is lazy: it runs once for each of the two counts in SWOSCount.
            var swos = DataSourceManager.DataSource.StationWorkerOnStation.Where(c => workersIds.Contains(c.Item.StationWorker));

            // Each cell pairs the count in the passed set with the count among ready workers. For
            // example, with 10 matching workers of which 7 are ready, Count reads "10 (7)".
            // DbEqualented repeats the ready count in both places.
            result.Add(new ImportEntityGridItem
            {
                Id = grouppedId,
                Choose = CommonHelper.GetChooseState(allWithoutDeletedCount, allCount),
                IsDisabled = disabled || !nonLockedExists,
                HasCrytical = hasCrityical,
                ImportObjectType = MainTreeType.StationWorker,
                Code = code,
                Name = name,
                Count = string.Format("{0} ({1})", allCount, allWithoutDeletedCount),
                New = string.Format("{0} ({1})", filteredAll.Count(x => x.IsNew), filteredAllWithoutDeleted.Count(x => x.IsNew)),
                Changed = string.Format("{0} ({1})", filteredAll.Count(x => x.IsChanged), filteredAllWithoutDeleted.Count(x => x.IsChanged)),
                DbEqualented = string.Format("{0} ({0})", filteredAllWithoutDeleted.Count(x => x.DbEqualented)),
                Excluded = string.Format("0 ({0})", cntExcluded),
                Deleted = string.Format("{0} ({1})", filteredAll.Count(x => x.IsDeleted), filteredAllWithoutDeleted.Count(x => x.IsDeleted)),
                Broken = string.Format("0 ({0})", cntBroken),
                Format = string.Format("{0} ({1})", filteredAll.Count(x => x.IsCryticalFormat), filteredAllWithoutDeleted.Count(x => x.IsCryticalFormat)),
                Obsolete = string.Format("{0} ({1})", filteredAll.Count(x => x.IsObsolete), filteredAllWithoutDeleted.Count(x => x.IsObsolete)),
                CodeChanged = string.Format("{0} ({1})", filteredAll.Count(x => x.IsCodeChanged), filteredAllWithoutDeleted.Count(x => x.IsCodeChanged)),
                CodeNonUnique = string.Format("{0} ({1})", filteredAll.Count(x => x.IsCodeNonUnique), filteredAllWithoutDeleted.Count(x => x.IsCodeNonUnique)),
                WorkerWithoutSpec = string.Format("{0} ({1})", filteredAll.Count(x => x.WorkerWithoutSpec), filteredAllWithoutDeleted.Count(x => x.WorkerWithoutSpec)),
                WorkerWithChangedPersData = string.Format("{0} ({1})", filteredAll.Count(x => x.WorkerWithChangedPersData), filteredAllWithoutDeleted.Count(x => x.WorkerWithChangedPersData)),
                DeletedPlannedInPPE = string.Format("{0} ({1})", filteredAll.Count(x => x.DeletedPlannedInPPE), filteredAllWithoutDeleted.Count(x => x.DeletedPlannedInPPE)),
                CryticalPlanningChanges = string.Format("{0} ({1})", filteredAll.Count(x => x.CryticalPlanningChanges), filteredAllWithoutDeleted.Count(x => x.CryticalPlanningChanges)),
                SWOSCount = string.Format("{0} ({1})", swos.Count(c => c.ReadyToImport), swos.Count()),
            });
        }

        /// <summary>
        /// Opens the detail dialog for one grid cell. The category picks which workers are listed,
        /// or whether assignments are listed instead.
        /// </summary>
        private void StationWorkersDialogProcessing(ViewObjectsParamsEntity parms, ImportEntityGridItem entity,
            ImportObjectCategory category)
        {
            Func<ImportStationWorkerEntity, bool> filteredExpression;
            // Groups are keyed by School when the sender is Formirovanie and by Government
            // otherwise, so the filter has to match the key used when the rows were built.
            if (WizardSettings.Sender == ImportSenderType.Formirovanie)
            {
                // A row whose Id is Guid.Empty stands for workers with no school.
                filteredExpression = (Guid)entity.Id == Guid.Empty ? c => c.Item.School == null : (Func<ImportStationWorkerEntity, bool>)( c => c.Item.School == (Guid)entity.Id);
            }
            else
            {
                // Likewise, Guid.Empty selects workers with no Government.
                filteredExpression = (Guid)entity.Id == Guid.Empty ? (Func<ImportStationWorkerEntity, bool>) (c => c.Item.Government == null) : (c => c.Item.Government == (Guid)entity.Id);
            }

            // The assignment view is read-only, since the choose column is hidden. It lists
            // assignments for every filtered worker, not only ready ones, so its rows can
            // outnumber the grid's SWOSCount.
            if (category == ImportObjectCategory.SWOSCount)
            {
                parms.ChooseVisible = false;
                parms.GridInfoTitle = parms.ObjectsCategory + " назначения работников в ППЭ";

                var presenter = new CsvObjectsViewPresenter(typeof(ImportObjectsViewDialog));
                var workersIds = new HashSet<Guid>();
                workersIds.UnionWith(DataSourceManager.DataSource.StationWorkers.Where(filteredExpression).Select(c => c.DtoId));

                var swos = DataSourceManager.DataSource.StationWorkerOnStation.Where(c => workersIds.Contains(c.Item.StationWorker));
                presenter.ShowDialog(swos.OfType<IImportEntity>(), parms);
                
                return;
            }

            var dialog = new ImportCommonViewPresenter<ImportStationWorkerEntity>(typeof(ImportObjectsViewDialog));

            parms.GridInfoTitle = parms.ObjectsCategory + " работники ППЭ";

            var entities = DataSourceHelper.GetStationWorkersItems(DataSourceManager.DataSource.StationWorkers.Where(filteredExpression), category);
            
            // An empty category opens no dialog.
            if (!entities.Any()) return;

            var dr = dialog.ShowDialog(entities.OfType<ImportStationWorkerEntity>(), parms);

            // Picks take effect only when the dialog closes with OK and at least one worker was
            // selected or unselected.
            if (dr != DialogResult.OK) return;

            if (dialog.Unselections.Count == 0 && dialog.Selections.Count == 0) return;

            // Unselected workers get RefreshPlanningTree(true) and selected ones get
            // RefreshPlanningTree(false).
            foreach (var worker in DataSourceManager.DataSource.StationWorkers.Where(c => dialog.Unselections.Contains(c.DtoId)))
                worker.RefreshPlanningTree(true);

            foreach (var worker in DataSourceManager.DataSource.StationWorkers.Where(c => dialog.Selections.Contains(c.DtoId)))
                worker.RefreshPlanningTree(false);

            // The preview rows are rebuilt afterwards so the grid shows the changed picks.
            RefreshStationWorkers(false);
        }
    }
}
