/*
 * Three parallel methods build the lists of planning records to import: worker-on-exam
 * assignments, station-exam links and expert-exam links. Each one takes the records that pass
 * IsReadyPlanningFiltered, calls RefreshPlanningTemplate, then runs the list through
 * SeparateCollection once per category, threading one Guid set through those calls and letting
 * each call replace the working list by reference. When force is set, excluded records still in
 * the list are re-included and filtered records missing from it are excluded, with the change
 * cascading to leaves and, for parent-deleted records, to parents. Disabled, non-excluded records
 * are then appended, and only ReadyToImport entries are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter
{
    public partial class PreviewDataStepPresenter : StepPresenterBase<IPreviewDataStep>
    {
        /// <summary>
        /// Returns the worker-on-exam records to import; force decides whether exclusion flags are
        /// rewritten to match what stays in swoe after separation.
        /// </summary>
        private List<ImportEntity<StationWorkerOnExamDto>> GetSeparatedSWOECollection(bool force)
        {
            List<ImportEntity<StationWorkerOnExamDto>> swoe = DataSourceManager.DataSource.StationWorkerOnExam.Where(c => c.IsReadyPlanningFiltered).ToList();

            // The filtered list is materialised before the template refresh, so its membership is
            // fixed before RefreshPlanningTemplate runs.
            RefreshPlanningTemplate();

            //делим на категории
            HashSet<Guid> separated = new HashSet<Guid>();
            // Order matters: each call gets the set returned by the previous one and may change
            // swoe through ref, so reordering deleted, new and changed can change what later calls
            // see.
            separated = SeparateCollection<ImportEntity<StationWorkerOnExamDto>, StationWorkerOnExamDto>(ref swoe, View.DeletedSWOE, c => c.IsDeleted, c => !c.IsDeleted, DataSourceManager.DataSource.StationWorkerOnExam, separated);
            separated = SeparateCollection<ImportEntity<StationWorkerOnExamDto>, StationWorkerOnExamDto>(ref swoe, View.PlanningNew, c => c.IsNew, c => !c.IsNew, DataSourceManager.DataSource.StationWorkerOnExam, separated);
            separated = SeparateCollection<ImportEntity<StationWorkerOnExamDto>, StationWorkerOnExamDto>(ref swoe, View.ChangedSWOE, c => c.IsChanged, c => !c.IsChanged, DataSourceManager.DataSource.StationWorkerOnExam, separated);

            if (force)
            {
                // Only enabled records still in swoe are re-included; disabled ones are skipped,
                // unlike GetSeparatedSECollection, which re-includes every excluded record.
                foreach (ImportEntity<StationWorkerOnExamDto> o in swoe.Where(c => !c.IsDisabled && c.IsExcluded))
                {
                    o.IsExcluded = false;
                    //помечаем все дочерние представления позиций как исключенные
                    o.ExcludeLeafs(ExclusionType.AutoIncludeBySWOE, "Исключено по назн. работников на экз.", false, false, c => c.ReadyToProcess && !c.IsDisabled);
                }

                // Except compares a fresh filtered query against swoe using ImportEntity's default
                // equality, so records that the separation calls removed from swoe end up here and
                // get excluded.
                IEnumerable<ImportEntity<StationWorkerOnExamDto>> nottoinclude = DataSourceManager.DataSource.StationWorkerOnExam.Where(c => c.IsReadyPlanningFiltered).Except(swoe);

                foreach (ImportEntity<StationWorkerOnExamDto> o in nottoinclude)
                {
                    o.IsExcluded = true;
                    //помечаем все дочерние представления позиций как исключенные
                    o.ExcludeLeafs(ExclusionType.AutoExcludeBySWOE, "Исключено по назн. работников на экз.", false, true, c => !c.IsDisabled && c.ReadyToProcess);
                    // Only records flagged IsDeletedByParent push the exclusion upward, and only
                    // to parents that are deleted, not excluded and ready to exclude.
                    if (o.IsDeletedByParent)
                        o.ProcessParentsForced(ExclusionType.AutoExcludeBySWOE, null, true, c => !c.IsExcluded && c.ReadyToExclude && c.IsDeleted);
                }
            }

            // Appended after the force passes, whether or not these records passed the planning
            // filter.
            swoe.AddRange(DataSourceManager.DataSource.StationWorkerOnExam.Where(c => c.IsDisabled && !c.IsExcluded));

            // Final gate: if swoe holds five records and two have ReadyToImport set, only those
            // two are returned.
            List<ImportEntity<StationWorkerOnExamDto>> toSave = swoe.Where(c => c.ReadyToImport).ToList();
            return toSave;
        }

        /// <summary>
        /// Station-exam variant: separates only the new category, with no deleted or changed pass.
        /// </summary>
        private List<ImportEntity<StationsExamsDto>> GetSeparatedSECollection(bool force)
        {
            List<ImportEntity<StationsExamsDto>> se = DataSourceManager.DataSource.StationsExams.Where(c => c.IsReadyPlanningFiltered).ToList();

            RefreshPlanningTemplate();

            //делим на категории
            HashSet<Guid> separated = new HashSet<Guid>();
            separated = SeparateCollection<ImportEntity<StationsExamsDto>, StationsExamsDto>(ref se, View.PlanningNew, c => c.IsNew, c => !c.IsNew, DataSourceManager.DataSource.StationsExams, separated);

            if (force)
            {
                // Unlike the other two methods, this re-includes excluded records even when they
                // are disabled.
                foreach (ImportEntity<StationsExamsDto> o in se.Where(c => c.IsExcluded))
                {
                    o.IsExcluded = false;
                    //помечаем все дочерние представления позиций как исключенные
                    o.ExcludeLeafs(ExclusionType.AutoIncludeBySWOE, "Исключено по назн. ППЭ", false, false, c => c.ReadyToProcess && !c.IsDisabled);
                }

                IEnumerable<ImportEntity<StationsExamsDto>> nottoinclude = DataSourceManager.DataSource.StationsExams.Where(c => c.IsReadyPlanningFiltered).Except(se);
                
                foreach (ImportEntity<StationsExamsDto> o in nottoinclude)
                {
                    o.IsExcluded = true;
                    //помечаем все дочерние представления позиций как исключенные
                    o.ExcludeLeafs(ExclusionType.AutoExcludeBySWOE, "Исключено по назн. ППЭ", false, true, c => !c.IsDisabled && c.ReadyToProcess);
                    if (o.IsDeletedByParent)
                        o.ProcessParentsForced(ExclusionType.AutoExcludeBySWOE, null, true, c => !c.IsExcluded && c.ReadyToExclude && c.IsDeleted);
                }
                // Pass found only in this method: deleted records that remain included get their
                // leaves excluded as AutoManuallyDeleteProcess, limited to leaves that are ready
                // to exclude and not new.
                foreach (ImportEntity<StationsExamsDto> o in se.Where(c => c.IsDeleted && !c.IsExcluded))
                {
                    //помечаем все дочерние представления позиций как исключенные
                    o.ExcludeLeafs(ExclusionType.AutoManuallyDeleteProcess, "Исключено по назн. ППЭ", false, false, c => c.ReadyToExclude && !c.IsNew);
                }
            }

            se.AddRange(DataSourceManager.DataSource.StationsExams.Where(c => c.IsDisabled && !c.IsExcluded));

            List<ImportEntity<StationsExamsDto>> toSave = se.Where(c => c.ReadyToImport).ToList();
            return toSave;
        }

        /// <summary>
        /// Expert-exam variant: separates deleted and then new records, with no changed pass, and
        /// otherwise follows the same steps as GetSeparatedSWOECollection.
        /// </summary>
        private List<ImportEntity<ExpertsExamsDto>> GetSeparatedEECollection(bool force)
        {
            List<ImportEntity<ExpertsExamsDto>> ee = DataSourceManager.DataSource.ExpertsExams.Where(c => c.IsReadyPlanningFiltered).ToList();

            RefreshPlanningTemplate();

            //делим на категории
            HashSet<Guid> separated = new HashSet<Guid>();
            separated = SeparateCollection<ImportEntity<ExpertsExamsDto>, ExpertsExamsDto>(ref ee, View.DeletedEE, c => c.IsDeleted, c => !c.IsDeleted, DataSourceManager.DataSource.ExpertsExams, separated);
            separated = SeparateCollection<ImportEntity<ExpertsExamsDto>, ExpertsExamsDto>(ref ee, View.PlanningNew, c => c.IsNew, c => !c.IsNew, DataSourceManager.DataSource.ExpertsExams, separated);

            if (force)
            {
                foreach (ImportEntity<ExpertsExamsDto> o in ee.Where(c => c.IsExcluded && !c.IsDisabled))
                {
                    o.IsExcluded = false;
                    //помечаем все дочерние представления позиций как исключенные
                    o.ExcludeLeafs(ExclusionType.AutoIncludeBySWOE, "Исключено по назн. эксперта", false, false, c => c.ReadyToProcess && !c.IsDisabled);
                }

                // As with worker-on-exam records, filtered records that separation removed from ee
                // are found here by default equality and excluded.
                IEnumerable<ImportEntity<ExpertsExamsDto>> nottoinclude = DataSourceManager.DataSource.ExpertsExams.Where(c => c.IsReadyPlanningFiltered).Except(ee);
                
                foreach (ImportEntity<ExpertsExamsDto> o in nottoinclude)
                {
                    o.IsExcluded = true;
                    //помечаем все дочерние представления позиций как исключенные
                    o.ExcludeLeafs(ExclusionType.AutoExcludeBySWOE, "Исключено по назн. эксперта", false, true, c => !c.IsDisabled && c.ReadyToProcess);
                    if (o.IsDeletedByParent)
                        o.ProcessParentsForced(ExclusionType.AutoExcludeBySWOE, null, true, c => !c.IsExcluded && c.ReadyToExclude && c.IsDeleted);
                }
            }

            // Disabled, non-excluded expert records are added after the force passes, so they
            // reach the ReadyToImport check even if they failed the planning filter.
            ee.AddRange(DataSourceManager.DataSource.ExpertsExams.Where(c => c.IsDisabled && !c.IsExcluded));

            // Only ReadyToImport entries leave the method; an empty ee yields an empty list, not
            // null.
            List<ImportEntity<ExpertsExamsDto>> toSave = ee.Where(c => c.ReadyToImport).ToList();
            return toSave;
        }
    }
}
