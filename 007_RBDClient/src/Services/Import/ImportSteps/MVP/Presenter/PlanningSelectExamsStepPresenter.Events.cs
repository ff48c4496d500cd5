/*
 * Handles the two grid events of the exam-planning step: clicking a count cell opens a read-only
 * list of the matching import records, and choosing rows marks or unmarks their exams as excluded.
 * A choice updates the shared WizardSettings.ExcludedPlanningExamsIds set. It then flags
 * station-exam and expert-exam records and cascades to their dependent records through
 * ExcludeItem, and rebuilds the grid with SetSource. ExcludeItem branches on _dialogMode, which
 * ShowDialog sets. In dialog mode it touches only enabled records that are ready to process, and
 * it leaves info notes and IsExcludedByExams alone.
 */
namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Common.Controls;
    using Common.Entities.ImportEntities;
    using Common.Entities.UIEntities;
    using Common.MVP;
    using DataSource;
    using TORNETOR.Client.Dto;
    using RBD.Common.Enums;
    using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
    using Services.Import.ImportSteps.Base;

    public partial class PlanningSelectExamsStepPresenter : StepPresenterBase<IPlanningSelectExamsStep> {
        /// <summary>
        /// fieldName is the grid column name and picks which data source collection to list.
        /// Records are kept only when they are not broken or hidden and their exam is one of the
        /// clicked row's ExamsIds. Rows that are not PlanningExamsEntity are ignored, and an
        /// unmatched column leaves list null, so nothing opens.
        /// </summary>
        void View_OnCellClick(object entity, string fieldName) {
            PlanningExamsEntity source = entity as PlanningExamsEntity;
            if (source != null) {
                ViewObjectsParamsEntity dialogParams = new ViewObjectsParamsEntity() {
                    Title = "Просмотр экземпляров объектов",
                    ObjectsCategory = "Коллекция - ",
                    DialogInfoTitle = "Файл импорта",
                    ChooseVisible = false
                };

                IEnumerable<IImportEntity> list = null;
                switch (fieldName) {
                    case "ParticipantsVerbalExamPlacesOnStation":
                        list = _datasource.ParticipantsVerbalExamPlacesOnStation.Where(c => c.IsNotBrokenHidden && source.ExamsIds.Contains(c.Item.Exam)).OfType<IImportEntity>();
                        break;
                    case "ParticipantsExamPlacesOnStation":
                        list = _datasource.ParticipantsExamPlacesOnStation.Where(c => c.IsNotBrokenHidden && source.ExamsIds.Contains(c.Item.Exam)).OfType<IImportEntity>();
                        break;
                    case "ParticipantsExamsOnStation":
                        list = _datasource.ParticipantsExamsOnStation.Where(c => c.IsNotBrokenHidden && source.ExamsIds.Contains(c.Item.Exam)).OfType<IImportEntity>();
                        break;
                    case "StationWorkerOnExam":
                        list = _datasource.StationWorkerOnExam.Where(c => c.IsNotBrokenHidden && source.ExamsIds.Contains(c.Item.Exam)).OfType<IImportEntity>();
                        break;
                    case "ExpertsExams":
                        list = _datasource.ExpertsExams.Where(c => c.IsNotBrokenHidden && source.ExamsIds.Contains(c.Item.Exam)).OfType<IImportEntity>();
                        break;
                    case "StationExamAuditory":
                        list = _datasource.StationExamAuditory.Where(c => c.IsNotBrokenHidden && source.ExamsIds.Contains(c.Item.Exam)).OfType<IImportEntity>();
                        break;
                    case "StationsExams":
                        list = _datasource.StationsExams.Where(c => c.IsNotBrokenHidden && source.ExamsIds.Contains(c.Item.Exam)).OfType<IImportEntity>();
                        break;
                }
                // In dialog mode, records already excluded by exam or by type are also hidden.
                // ToList fixes the result so that Any and First below do not re-run the filter.
                if (_dialogMode && list != null)
                    list = list.Where(c => !c.IsExcludedByExams && !c.IsExcludedByType).ToList();

                // An empty result opens no dialog, which also keeps First below from throwing.
                if (list == null || !list.Any())
                    return;

                var presenter = new CsvObjectsViewPresenter(typeof(ImportObjectsViewDialog));
                // Every case draws from one collection, so the DtoName of the first record names
                // the whole list, giving a title of the form "Коллекция -  " followed by that
                // name.
                dialogParams.GridInfoTitle = string.Format("{0} {1}", dialogParams.ObjectsCategory, list.First().IItem.DtoName);
                presenter.ShowDialog(list, dialogParams);
            }
        }

        /// <summary>
        /// exclude true adds the ids to the excluded set and false removes them. Only station-exam
        /// and expert-exam records are toggled directly, and any that are locked in the interface,
        /// broken or hidden, or cross-municipal are skipped. Their dependents change through the
        /// ExcludeItem cascade.
        /// </summary>
        void View_OnChoose(HashSet<int> examsIds, bool exclude) {
            if (exclude)
                WizardSettings.ExcludedPlanningExamsIds.UnionWith(examsIds);
            else
                WizardSettings.ExcludedPlanningExamsIds.ExceptWith(examsIds);
            foreach (var item in _datasource.StationsExams.Where(c => !c.IsLockedInInterface && c.IsNotBrokenHidden && !c.IsCrossmunitipal && examsIds.Contains(c.Item.Exam))) {
                ExcludeItem(item, exclude);
            }
            foreach (var item in _datasource.ExpertsExams.Where(c => !c.IsLockedInInterface && c.IsNotBrokenHidden && !c.IsCrossmunitipal && examsIds.Contains(c.Item.Exam))) {
                ExcludeItem(item, exclude);
            }
            // Rebuilds the grid rows so that counts and choose states reflect the new flags.
            SetSource();
        }

        void ExcludeItem(IImportEntity item, bool exclude) {
            // Outside dialog mode, records deleted by the collection step or locked in the
            // interface are left unchanged. Otherwise IsExcluded and IsExcludedByExams are set
            // together and the exam note is added or removed.
            if (!_dialogMode) {
                if (item.IsDeletedBySbor || item.IsLockedInInterface)
                    return;

                item.IsExcluded = exclude;
                if (exclude)
                    item.AddInfo("Исключено по экзамену");
                else
                    item.RemoveInfo("Исключено по экзамену");
                item.IsExcludedByExams = exclude;

                // On exclude, only leaves not yet excluded by exam are cascaded to; on include,
                // only leaves that were. A leaf excluded for some other reason is therefore not
                // restored here.
                if (exclude)
                    item.ExcludeLeafs(ExclusionType.ExclusionByTypeOfExam, "Исключено по экзамену", false, true, c => !c.IsDeletedBySbor && c.IsNotBrokenHidden && !c.IsExcludedByExams && !c.IsLockedInInterface);
                else
                    item.ExcludeLeafs(~ExclusionType.ExclusionByTypeOfExam, "Исключено по экзамену", false, false, c => !c.IsDeletedBySbor && c.IsNotBrokenHidden && c.IsExcludedByExams && !c.IsLockedInInterface);
            }
            else {
                // In dialog mode only enabled records that are ready to process change. No info
                // note is written and IsExcludedByExams is not touched.
                if (!item.IsDisabled && item.ReadyToProcess) {
                    item.IsExcluded = exclude;
                    if (exclude) {
                        item.ExcludeLeafs(ExclusionType.None, null, false, true, c => c.ReadyToExclude && c.ReadyToProcess && !c.IsDisabled);
                        // When the excluded record was itself deleted because of its parent, its
                        // parents are processed too. This is limited to parents that are not
                        // excluded, are ready to exclude, are deleted and are enabled.
                        if (item.IsDeletedByParent)
                            item.ProcessParentsForced(ExclusionType.None, null, true, c => !c.IsExcluded && c.ReadyToExclude && c.IsDeleted && !c.IsDisabled);
                    }
                    else {
                        item.ExcludeLeafs(~ExclusionType.None, null, false, false, c => c.ReadyToExclude && c.ReadyToProcess && !c.IsDisabled);
                    }
                }
            }
        }
    }
}
