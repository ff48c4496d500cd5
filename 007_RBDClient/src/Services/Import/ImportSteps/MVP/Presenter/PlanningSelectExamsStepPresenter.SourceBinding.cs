/*
 * Builds and shows the exam-planning grid, grouping each import record tied to an exam by its exam
 * date so that one row stands for one date. Fill is the wizard entry point: it can first restore
 * exam-based exclusions across the global data source's collections, then binds to that source.
 * ShowDialog instead binds a given data source in dialog mode and hosts the view in a modal
 * window. Both paths go through BindGrid, which builds the columns and calls SetSource;
 * View_OnChoose calls SetSource again after every choice.
 */
namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter {
    using System;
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
    using RBD.Common.Extensions;
    using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
    using Services.Import.Common;
    using Services.Import.ImportSteps.Base;

    public partial class PlanningSelectExamsStepPresenter : StepPresenterBase<IPlanningSelectExamsStep> {
        /// <summary>
        /// Dialog mode and the data source must be set before BindGrid, because SetSource reads
        /// both to pick records and filter exclusions.
        /// </summary>
        public DialogResult ShowDialog(ImportDataSource datasource, ViewObjectsParamsEntity parms) {
            _dialogMode = true;
            _datasource = datasource;

            BindGrid();

            // The window's minimum size is the view's current size, so it cannot shrink below the
            // grid.
            ImportObjectsViewDialog сheckFormsDialog = new ImportObjectsViewDialog() {
                ShowIcon = false, ShowInTaskbar = false,
                Width = 600, Height = 500,
                MinimumSize = new System.Drawing.Size(CurrentView.Width, CurrentView.Height),
                StartPosition = FormStartPosition.CenterScreen
            };
            сheckFormsDialog.Params = parms;
            // The panel is emptied first so that the moved view is its only child.
            сheckFormsDialog.GridPanel.Controls.Clear();
            сheckFormsDialog.GridPanel.Controls.Add(CurrentView);
            // The choose column is hidden unless parms.ChooseVisible is true.
            View.HideChooseColumn(!parms.ChooseVisible);
            return сheckFormsDialog.ShowDialog();
        }

        void BindGrid() {
            // The place columns appear when the wizard setting asks for them, or when either the
            // exam-place or verbal-exam-place collection has any record. Key.IsSchool is passed as
            // the second flag.
            View.PopulateColumns(GridColumnsBuilder.BuildPlanningSelectExamsStepColumns(
                WizardSettings.PepsIsVisible || _datasource.ParticipantsExamPlacesOnStation.Count > 0 || _datasource.ParticipantsVerbalExamPlacesOnStation.Count > 0,
                Key.IsSchool));
            SetSource();
        }

        public override void Fill(bool restore) {
            // Choosing is hidden when the sender is the mobile application.
            View.HideChooseColumn(WizardSettings.Sender == ImportSenderType.MobileApplication);
            if (restore) {
                // With restore set, exam-based exclusion relations are reset on each collection
                // below before binding, so the counts are built from the reset flags.
                DataSourceManager.DataSource.StationsExams.OfType<IImportEntity>().RestoreExcludedRelationByExams();
                DataSourceManager.DataSource.StationExamAuditory.OfType<IImportEntity>().RestoreExcludedRelationByExams();
                DataSourceManager.DataSource.ParticipantsExamsOnStation.OfType<IImportEntity>().RestoreExcludedRelationByExams();
                DataSourceManager.DataSource.ParticipantsExamPlacesOnStation.OfType<IImportEntity>().RestoreExcludedRelationByExams();
                DataSourceManager.DataSource.ParticipantsVerbalExamPlacesOnStation.OfType<IImportEntity>().RestoreExcludedRelationByExams();
                DataSourceManager.DataSource.ExpertsExams.OfType<IImportEntity>().RestoreExcludedRelationByExams();
                DataSourceManager.DataSource.StationWorkerOnExam.OfType<IImportEntity>().RestoreExcludedRelationByExams();
                DataSourceManager.DataSource.StationWorkerOnStation.OfType<IImportEntity>().RestoreExcludedRelationByExams();
                DataSourceManager.DataSource.Participants.OfType<IImportEntity>().RestoreExcludedRelationByExams();
                DataSourceManager.DataSource.Stations.OfType<IImportEntity>().RestoreExcludedRelationByExams();
                DataSourceManager.DataSource.Governments.OfType<IImportEntity>().RestoreExcludedRelationByExams();
                DataSourceManager.DataSource.Areas.OfType<IImportEntity>().RestoreExcludedRelationByExams();
                DataSourceManager.DataSource.StationWorkers.OfType<IImportEntity>().RestoreExcludedRelationByExams();
                DataSourceManager.DataSource.ParticipantsExams.OfType<IImportEntity>().RestoreExcludedRelationByExams();
                DataSourceManager.DataSource.Auditoriums.OfType<IImportEntity>().RestoreExcludedRelationByExams();
                DataSourceManager.DataSource.PCenters.OfType<IImportEntity>().RestoreExcludedRelationByExams();
                DataSourceManager.DataSource.Schools.OfType<IImportEntity>().RestoreExcludedRelationByExams();
            }

            // Fill always binds the global data source, replacing any source left by ShowDialog.
            _datasource = DataSourceManager.DataSource;
            BindGrid();
        }

        /// <summary>
        /// Collects exam ids from the sender's export settings plus the exams referenced by
        /// non-broken planning records. In dialog mode only records ready to process add exams. It
        /// then builds one row per distinct ExamDate string of those exams and passes all rows to
        /// the view.
        /// </summary>
        void SetSource() {
            List<PlanningExamsEntity> result = new List<PlanningExamsEntity>();
            // p holds only the planning records that are not broken or hidden; every count below
            // comes from it.
            PlanningSource p = _datasource.GetPlanningSource(c => c.IsNotBrokenHidden);

            HashSet<int> examsIds = new HashSet<int>();
            examsIds.UnionWith(_datasource.Sender.ExportSettings.ExportedExamsIds);
            HashSet<int> examsOnDatesIds = new HashSet<int>();
            if (!_dialogMode)
                examsIds.UnionWith(p.GetExams());
            else {
                examsIds.UnionWith(p.GetPlanningSource(c => c.ReadyToProcess).GetExams());
            }

            HashSet<string> datesInData = new HashSet<string>();
            // Exam dates come from the data source's own exams when dictionary import is allowed,
            // and otherwise from the global source's exams.
            var dataSource = WizardSettings.AllowImportDictionaries ? _datasource.Exams : DataSourceManager.DataSource.Exams;
            datesInData.UnionWith(dataSource.Where(c => examsIds.Contains(c.Item.ExamGlobalID)).Select(c => c.Item.ExamDate));
            // For each date, examsOnDatesIds is refilled with the ids of exams on that date. For
            // example, exams 5 and 7 sharing one date string give one row with ExamsIds [5, 7].
            foreach (string examDate in datesInData) {
                examsOnDatesIds.Clear();
                examsOnDatesIds.UnionWith(dataSource.Where(c => c.Item.ExamDate.Equals(examDate) && examsIds.Contains(c.Item.ExamGlobalID)).Select(c => c.Item.ExamGlobalID));

                // Copies, per collection, only the records whose exam falls on this date.
                PlanningSource entities = new PlanningSource();
                entities.PVEPS = p.PVEPS.Where(c => examsOnDatesIds.Contains(c.Item.Exam)).ToList();
                entities.PEPS = p.PEPS.Where(c => examsOnDatesIds.Contains(c.Item.Exam)).ToList();
                entities.PEOS = p.PEOS.Where(c => examsOnDatesIds.Contains(c.Item.Exam)).ToList();
                entities.SWOE = p.SWOE.Where(c => examsOnDatesIds.Contains(c.Item.Exam)).ToList();
                entities.SEA = p.SEA.Where(c => examsOnDatesIds.Contains(c.Item.Exam)).ToList();
                entities.EE = p.EE.Where(c => examsOnDatesIds.Contains(c.Item.Exam)).ToList();
                entities.SE = p.SE.Where(c => examsOnDatesIds.Contains(c.Item.Exam)).ToList();

                PlanningSource exceptEntities = entities;
                // In dialog mode, records excluded by exam or by type drop out of the counts and
                // the summary strings.
                if (_dialogMode)
                    exceptEntities = exceptEntities.GetPlanningSource(c => !c.IsExcludedByExams && !c.IsExcludedByType);

                var exams = dataSource.Where(c => examsOnDatesIds.Contains(c.Item.ExamGlobalID)).ToList();
                // A date with no matching exam produces no row.
                if (examsOnDatesIds.Count == 0)
                    continue;
                // Convert.ToDateTime parses with the current culture and throws FormatException on
                // a date string it cannot read.
                DateTime examDateTime = Convert.ToDateTime(examDate);
                var subjects = exams.Where(c => c.Item.SubjectDto != null).Select(c => c.Item.SubjectDto).Distinct();
                var waves = exams.Where(c => c.Item.WaveDto != null).Select(c => c.Item.WaveDto).Distinct();

                // total counts every record of the date across the seven collections, and selected
                // counts those not excluded by exam. When total is zero, selected is also zero, so
                // UncheckNeeded comes out true.
                int total = exceptEntities.SE.Count(c => examsOnDatesIds.Contains(c.Item.Exam)) +
                            exceptEntities.SEA.Count(c => examsOnDatesIds.Contains(c.Item.Exam)) +
                            exceptEntities.PEOS.Count(c => examsOnDatesIds.Contains(c.Item.Exam)) +
                            exceptEntities.PEPS.Count(c => examsOnDatesIds.Contains(c.Item.Exam)) +
                            exceptEntities.PVEPS.Count(c => examsOnDatesIds.Contains(c.Item.Exam)) +
                            exceptEntities.SWOE.Count(c => examsOnDatesIds.Contains(c.Item.Exam)) +
                            exceptEntities.EE.Count(c => examsOnDatesIds.Contains(c.Item.Exam));

                int selected = exceptEntities.SE.Count(c => !c.IsExcludedByExams && examsOnDatesIds.Contains(c.Item.Exam)) +
                                exceptEntities.SEA.Count(c => !c.IsExcludedByExams && examsOnDatesIds.Contains(c.Item.Exam)) +
                                exceptEntities.PEOS.Count(c => !c.IsExcludedByExams && examsOnDatesIds.Contains(c.Item.Exam)) +
                                exceptEntities.PEPS.Count(c => !c.IsExcludedByExams && examsOnDatesIds.Contains(c.Item.Exam)) +
                                exceptEntities.PVEPS.Count(c => !c.IsExcludedByExams && examsOnDatesIds.Contains(c.Item.Exam)) +
                                exceptEntities.SWOE.Count(c => !c.IsExcludedByExams && examsOnDatesIds.Contains(c.Item.Exam)) +
                                exceptEntities.EE.Count(c => !c.IsExcludedByExams && examsOnDatesIds.Contains(c.Item.Exam));

                // ready counts records flagged ReadyToImport; together with total it sets the
                // row's choose state through GetChooseState.
                int ready = exceptEntities.SE.Count(c => c.ReadyToImport && examsOnDatesIds.Contains(c.Item.Exam)) +
                            exceptEntities.SEA.Count(c => c.ReadyToImport && examsOnDatesIds.Contains(c.Item.Exam)) +
                            exceptEntities.PEOS.Count(c => c.ReadyToImport && examsOnDatesIds.Contains(c.Item.Exam)) +
                            exceptEntities.PEPS.Count(c => c.ReadyToImport && examsOnDatesIds.Contains(c.Item.Exam)) +
                            exceptEntities.PVEPS.Count(c => c.ReadyToImport && examsOnDatesIds.Contains(c.Item.Exam)) +
                            exceptEntities.SWOE.Count(c => c.ReadyToImport && examsOnDatesIds.Contains(c.Item.Exam)) +
                            exceptEntities.EE.Count(c => c.ReadyToImport && examsOnDatesIds.Contains(c.Item.Exam));

                // True when no record of the date is free, meaning none is undeleted by its
                // parent, non-broken, non-cross-municipal and unlocked all at once.
                bool nothingAvailable =
                    exceptEntities.PEOS.Count(c => !c.IsDeletedByParent && c.IsNotBrokenHidden && !c.IsCrossmunitipal && !c.IsLockedInInterface) +
                    exceptEntities.SWOE.Count(c => !c.IsDeletedByParent && c.IsNotBrokenHidden && !c.IsCrossmunitipal && !c.IsLockedInInterface) +
                    exceptEntities.PEPS.Count(c => !c.IsDeletedByParent && c.IsNotBrokenHidden && !c.IsCrossmunitipal && !c.IsLockedInInterface) +
                    exceptEntities.PVEPS.Count(c => !c.IsDeletedByParent && c.IsNotBrokenHidden && !c.IsCrossmunitipal && !c.IsLockedInInterface) +
                    exceptEntities.SEA.Count(c => !c.IsDeletedByParent && c.IsNotBrokenHidden && !c.IsCrossmunitipal && !c.IsLockedInInterface) +
                    exceptEntities.SE.Count(c => !c.IsDeletedByParent && c.IsNotBrokenHidden && !c.IsCrossmunitipal && !c.IsLockedInInterface) +
                    exceptEntities.EE.Count(c => !c.IsDeletedByParent && c.IsNotBrokenHidden && !c.IsCrossmunitipal && !c.IsLockedInInterface) == 0;

                result.Add(new PlanningExamsEntity() {
                    Id = examDate,
                    IsDisabled =
                    !((!(examDateTime.Date < DateTimeService.Now.Date) ||
                        exceptEntities.PEPS.Count != 0 || exceptEntities.PVEPS.Count != 0) &&
                        (!nothingAvailable && !Key.IsSchool)) ||
                        WizardSettings.BlockTypeSelections,

                    Choose = CommonHelper.GetChooseState(total, ready),
                    ExamsIds = examsOnDatesIds.ToList(),
                    Subjects = string.Join(", ", subjects.Select(x => string.Format("{0} - {1}", x.SubjectCode, x.SubjectName)).ToArray()),
                    WaveName = string.Join(", ", waves.Select(x => string.Format("{0} - {1}", x.WaveCode, x.WaveName)).ToArray()),
                    ExamDate = examDateTime.ToShortDate(),
                    ExpertsExams = exceptEntities.EE.ReturnImportAllString("---"),
                    StationExamAuditory = exceptEntities.SEA.ReturnImportAllString("---"),
                    ParticipantsExamsOnStation = exceptEntities.PEOS.ReturnImportAllString("---"),
                    ParticipantsExamPlacesOnStation = exceptEntities.PEPS.ReturnImportAllString("---"),
                    ParticipantsVerbalExamPlacesOnStation = exceptEntities.PVEPS.ReturnImportAllString("---"),
                    StationWorkerOnExam = exceptEntities.SWOE.ReturnImportAllString("---"),
                    StationsExams = exceptEntities.SE.ReturnImportAllString("---"),
                    UncheckNeeded = selected == total
                });
            }
            // Rows reach the view in the order the date set enumerates them.
            View.SetSource(result);
        }

        /// <summary>
        /// This step has nothing to validate, so no checks run.
        /// </summary>
        public override void Validate() { }
    }
}
