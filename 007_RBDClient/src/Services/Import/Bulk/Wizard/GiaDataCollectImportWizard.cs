/*
 * Builds a two-step bulk import wizard: one step picks a zip archive of xml files and uploads it,
 * the next shows the load result and copies the imported files.
 */
using System.Collections.Generic;
using RBD.Client.Services.Import.Bulk.Executors;
using RBD.Client.Services.Import.Executors;
using RBD.Client.Services.Import.Executors.Base;
using RBD.Client.Services.Import.ImportWizard.Base;


namespace RBD.Client.Services.Import.Bulk.Wizard
{
    /// <summary>
    /// Мастер массового импорта данных из ГИА
    /// </summary>
    public class GiaDataCollectImportWizard : WizardBase
    {
        #region Constructor
        /// <summary>
        /// Мастер массового импорта
        /// </summary>
        public GiaDataCollectImportWizard()
        {
            // Insertion order sets numbering: InsertWizardStep assigns the current step count plus
            // one, so this step is 1.
            InsertWizardStep(new GiaDataCollectSourceSelectorStepPreserner(true), "Выбор zip архива с xml файлами импорта", new List<IStepExecutor> { new GiaDataBulkUploadExecutor() });
            // Becomes step 2.
            InsertWizardStep(new GiaDataCollectObjectsSelectorStepPresenter(), "Результат загрузки", new List<IStepExecutor> { new CopyImportedFilesExecutor() });
        }
        #endregion
    }
}
