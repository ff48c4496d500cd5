/*
 * Prepares and checks the first step of the GIA collection import, where the user picks one zip
 * file or a folder of zip files. The constructor fixes SingleFileMode; Fill reads that mode to
 * choose which saved path to prefill, after hiding the options that do not apply. Validate reports
 * at most one problem. Execute copies the choice into the static WizardSettings used by the load,
 * stores it for the next session, and only then calls base.Execute.
 */
using System.IO;
using System.Linq;
using RBD.Client.Services.Import.ImportSteps;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Client.Services.Import.ImportSteps.MVP.Presenter;
using RBD.Client.Services.Import.ImportWizard.Base;

namespace RBD.Client.Services.Import.Bulk.Wizard
{
    /// <summary>
    /// First step of the GIA data collection import: the zip archive (or the folder of archives)
    /// to load. Planning, exam dates, subfolders and auditorium correction do not apply and are
    /// hidden. On Execute the path is remembered and handed to the load (WizardSettings'
    /// ImportSourcePath and SingleFileMode), whose executor then runs.
    /// </summary>
    public class GiaDataCollectSourceSelectorStepPreserner : StepPresenterBase<IImportSourceSelectorStep>
    {
        /// <summary>
        /// In folder mode only zip files directly in the folder count; subfolders are switched off.
        /// </summary>
        private const string ArchivePattern = "*.zip";

        public GiaDataCollectSourceSelectorStepPreserner(bool singleFileMode)
            : base(typeof(ImportSourceSelectorStep))
        {
            // This must be set before Fill, which reads it to choose between the saved file path
            // and the saved folder path.
            View.SingleFileMode = singleFileMode;
        }

        public override void Fill(bool restore)
        {
            View.AllowImportPlanning = false;
            View.HideSelections();
            View.HideExamDates(true);
            View.IncludeSubfolders = false;
            View.HideIncludeSubfolders();
            View.AuditoriumsCorrection = false;
            View.HideAuditoriumCorrection();

            WizardSettings settings = WizardSettings.LoadSettings();
            View.ImportSourcePath = View.SingleFileMode ? settings.ImportFilePath : settings.ImportFolderPath;
            View.DeleteImportedFilesAfterComplete = settings.DeleteImportedFilesAfterComplete;
        }

        public override void Validate()
        {
            // The checks form one else-if chain, so only the first failing check adds a message.
            // In file mode only the file's existence is checked, not its extension. GetFiles with
            // a pattern searches the top folder only.
            if (View.SingleFileMode && !File.Exists(View.ImportSourcePath))
                AddValidationMessage("Указанный файл не найден");
            else if (!View.SingleFileMode && string.IsNullOrEmpty(View.ImportSourcePath))
                AddValidationMessage("Необходимо указать папку c файлами для импорта");
            else if (!View.SingleFileMode && !Directory.Exists(View.ImportSourcePath))
                AddValidationMessage("Указанная папка не найдена");
            else if (!View.SingleFileMode && !new DirectoryInfo(View.ImportSourcePath).GetFiles(ArchivePattern).Any())
                AddValidationMessage("Указанная папка не содержит файлов для импорта");
        }

        public override void Execute()
        {
            // All three values must be set before base.Execute, since the load reads them from
            // WizardSettings.
            WizardSettings.AllowImportPlanning = false;
            WizardSettings.SingleFileMode = View.SingleFileMode;
            WizardSettings.ImportSourcePath = View.ImportSourcePath;

            // Only the path for the current mode is overwritten, so the path remembered for the
            // other mode is kept.
            WizardSettings settings = WizardSettings.LoadSettings();
            if (View.SingleFileMode) settings.ImportFilePath = View.ImportSourcePath;
            else settings.ImportFolderPath = View.ImportSourcePath;
            settings.DeleteImportedFilesAfterComplete = View.DeleteImportedFilesAfterComplete;
            WizardSettings.SaveSettings(settings);

            // The message is sent before base.Execute starts the load.
            MessageManager.SendInfoMessage("Пожалуйста подождите, идет загрузка данных ...");
            base.Execute();
        }
    }
}
