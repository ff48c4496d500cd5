/*
 * Drives the first import-wizard step, where the user picks a file or folder to import and sets
 * planning, exam-date and duplicate-check options. Fill sets up the view for the current sender
 * and key, and loads the saved paths. Validate checks the user's choices. Execute writes them into
 * WizardSettings, saves the paths and opens a DataSourceManager transaction. It then hands the
 * files to the extractor chosen for the sender, and advances only if extraction succeeds. Fill
 * must run before Validate and Execute, because it creates _dataExtractor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Extractors.Base;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter
{
    public class ImportSourceSelectorStepPreserner: StepPresenterBase<IImportSourceSelectorStep>
    {
        /// <summary>
        /// This constructor leaves View.SingleFileMode unset.
        /// </summary>
        protected ImportSourceSelectorStepPreserner(): base(typeof(ImportSourceSelectorStep)){}

        /// <summary>
        /// Chosen by sender in Fill. Validate and Execute both call it to list or extract files.
        /// </summary>
        private IDataExtractor _dataExtractor;

        #region Impementation of StepPresenterBase

        public ImportSourceSelectorStepPreserner(bool singleFileMode) : base(typeof(ImportSourceSelectorStep))
        {
         
            // Fixed at construction. Fill, Validate and Execute all branch on this flag to treat
            // the source path as one file or as a folder.
            View.SingleFileMode = singleFileMode;
        }

        public override void Fill(bool restore)
        {
            // Restoring discards any pending data-source changes before the view is filled again.
            if(restore)
                DataSourceManager.RollbackChanges();

            // Exam dates start hidden and are shown again only for RegistratorTest further down.
            View.HideExamDates(true);

            // The second planning block runs after this one and overrides it. For example, a
            // school key with sender Valnoren first gets planning set to true here, then false
            // below.
            if (WizardSettings.Sender == ImportSenderType.Vtkt || WizardSettings.Sender == ImportSenderType.RegistratorTest || Key.IsSchool)
            {
                View.AllowImportPlanning = true;
                View.HideSelections();
            }
            // && binds tighter than ||, so Valnoren always matches here, while the Chsi form matches
            // only under a Moyo key.
            if (WizardSettings.Sender == ImportSenderType.Valnoren || WizardSettings.Sender == ImportSenderType.RegistratorChsi_FormaVpn11_2013 && Key.IsMoyo)
            {
                View.AllowImportPlanning = false;
                View.HideSelections();
            }

            // Both single-file mode and the Chsi form read exactly one source, so subfolder search
            // is forced off and hidden.
            if (View.SingleFileMode || WizardSettings.Sender == ImportSenderType.RegistratorChsi_FormaVpn11_2013)
            {
                View.IncludeSubfolders = false;
                View.HideIncludeSubfolders();
            }

            if (WizardSettings.Sender == ImportSenderType.RegistratorTest)
            {
                // Execute filters exams with the same TestTypeCode, so the dates shown here match
                // the exams collected there.
                View.SetExamDatesSource(DatExams.FindDates(c => c.TestTypeCode == 4));
                View.HideExamDates(false);
            }
            
           View.BindWaves(DatWaves.FindNameEntityAll().ToList<INameEntity<int>>());
            _dataExtractor = DataExtractorFactory.GetDataExtractor(WizardSettings.Sender);

            WizardSettings settings = WizardSettings.LoadSettings();
            // Each mode remembers its own last path.
            View.ImportSourcePath = View.SingleFileMode ? settings.ImportFilePath : settings.ImportFolderPath;
            View.DeleteImportedFilesAfterComplete = settings.DeleteImportedFilesAfterComplete;
            
            // Correction is preselected only for a Valnoren key, and never for the Chsi form or
            // RegistratorTest.
            View.AuditoriumsCorrection = Key.IsValnoren && WizardSettings.Sender != ImportSenderType.RegistratorChsi_FormaVpn11_2013 &&
                !(WizardSettings.Sender == ImportSenderType.RegistratorTest);

            if (WizardSettings.Sender == ImportSenderType.RegistratorTest)
                View.HideAuditoriumCorrection();

            // Data left over from an earlier pass is dropped before a new extraction.
            DataSourceManager.DeserializedSources.Clear();
            DataSourceManager.DataSource.ClearAll();

            View.SelectedDuplicateCheckType = ConfigService.DuplicateCheck;
            // The handler writes every change of the duplicate-check choice straight back to
            // ConfigService.
            View.OnSelectDoubleCheckType += ViewOnOnSelectDoubleCheckType;
        }

        private void ViewOnOnSelectDoubleCheckType()
        {
            ConfigService.DuplicateCheck = View.SelectedDuplicateCheckType;
        }

        public override void Execute()
        {
            // Valnoren is excluded again even if the view flag was set, so that sender never gets
            // planning.
            WizardSettings.AllowImportPlanning = View.AllowImportPlanning && WizardSettings.Sender != ImportSenderType.Valnoren;
            // Correction also needs a Valnoren key, whatever the view flag says.
            WizardSettings.AllowAuditoriumsCorrection = View.AuditoriumsCorrection && Key.IsValnoren;

            if (WizardSettings.Sender == ImportSenderType.RegistratorTest)
            {
                WizardSettings.ImportPlanningExamsIds.Clear();
                // An exam is kept when its ExamDate equals the selected date converted by
                // ToExamDateString.
                var exams = DatExams.FindAll().Where(c => c.TestTypeCode == 4  && c.ExamDate.Equals(View.SelectedExamDate.ToExamDateString()));
                WizardSettings.ImportPlanningExamsIds.UnionWith(exams.Select(c => c.ExamGlobalID));
            }

            // Waves are cleared every time, so turning planning off leaves no stale selection.
            WizardSettings.ImportPlanningWavesIds.Clear();
            if (WizardSettings.AllowImportPlanning)
                WizardSettings.ImportPlanningWavesIds.UnionWith(View.SelectedWaves);
              
            // Passes the negation of the planning flag for the planning exam-selection step.
            MessageManager.OnOffWizardStep(typeof(PlanningSelectExamsStepPresenter), !WizardSettings.AllowImportPlanning);  

            MessageManager.SendInfoMessage("Пожалуйста подождите, идет извлечение данных ..."); 

            // Settings are loaded again and only the current mode's path is replaced, so the other
            // mode's saved path is kept.
            WizardSettings settings = WizardSettings.LoadSettings();

            if (View.SingleFileMode) settings.ImportFilePath = View.ImportSourcePath;
            else settings.ImportFolderPath = View.ImportSourcePath;

            settings.DeleteImportedFilesAfterComplete = View.DeleteImportedFilesAfterComplete;

            WizardSettings.SaveSettings(settings);

            DataSourceManager.DeserializedSources.Clear();
            // The transaction is opened before extraction fills DataSourceManager.
            DataSourceManager.OpenTransaction(true);

            if (View.SingleFileMode)
            {
                List<FileInfo> fileList = new List<FileInfo>();
                FileInfo fileInfo = new FileInfo(View.ImportSourcePath);

                // A file that has vanished since validation ends the step without advancing.
                if (!fileInfo.Exists) return;

                fileList.Add(fileInfo);

                // base.Execute runs only when the extractor reports success.
                if (_dataExtractor.ExtractDataAndFillDataSource(fileList)) base.Execute();
            }
            else
            {
                List<FileInfo> fileList = _dataExtractor.FindAllFilesForImport(View.ImportSourcePath, View.IncludeSubfolders);

                if (_dataExtractor.ExtractDataAndFillDataSource(fileList)) base.Execute();
            }
        }

        public override void Validate()
        {
            // This check stands alone; the folder checks below form an else-if chain that reports
            // only the first failure.
            if (View.SingleFileMode && !File.Exists(View.ImportSourcePath))
                AddValidationMessage("Указанный файл не найден");

            // In single-file mode the three folder conditions are false, so the chain falls
            // through to the wave check.
            if (!View.SingleFileMode && string.IsNullOrEmpty(View.ImportSourcePath))
                AddValidationMessage("Необходимо указать папку c файлами для импорта");
            else if (!View.SingleFileMode && !Directory.Exists(View.ImportSourcePath))
                AddValidationMessage("Указанная папка не найдена");
            else if (!View.SingleFileMode && _dataExtractor.FindAllFilesForImport(View.ImportSourcePath, View.IncludeSubfolders).Count == 0)
                AddValidationMessage("Указанная папка не содержит файлов для импорта");
            else if (View.AllowImportPlanning && View.SelectedWaves.Count() == 0 && (WizardSettings.Sender != ImportSenderType.Vtkt))
                AddValidationMessage("Необходимо выбрать один из этапов планирования");

            // Checked on its own, so this message can appear alongside one from the chain.
            if (WizardSettings.Sender == ImportSenderType.RegistratorTest && string.IsNullOrEmpty(View.SelectedExamDate)) 
            {
                AddValidationMessage("Необходимо выбрать дату экзамена для импорта");
            }
        }

        #endregion
    }
}
