/*
 * Builds the CSV import wizard as four steps registered in order: choosing the folder with CSV
 * files, viewing the sources, choosing data types, and comparing import data with the database.
 * Each step gets a caption and a list of executors.
 */
using System.Collections.Generic;
using RBD.Client.Services.Import.Executors;
using RBD.Client.Services.Import.Executors.Base;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Presenter;
using RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter;
using RBD.Client.Services.Import.ImportWizard.Base;

namespace RBD.Client.Services.Import.ImportWizard.Wizards
{
    public class CSVImportWizard : WizardBase
    {
        public CSVImportWizard()
        {
            // Only this step and the last one get executors; this one links objects, merges
            // deserialized data and checks the format.
            InsertWizardStep(new ImportSourceSelectorStepPreserner(false), "Выбор папки с файлами CSV",
                             new List<IStepExecutor>
                                 {
                                     new ObjectsLinkerExecutor(),
                                     new MergeDeserializedExecutor(),
                                     new CheckFormatExecutor()
                                 });

            InsertWizardStep(new CSVFilesViewStepPresenter(), "Просмотр источников данных",
                             new List<IStepExecutor>());

            InsertWizardStep(new ObjectsSelectorStepPresenter(), "Выбор типов данных", new List<IStepExecutor>());
           
            // The final step alone carries ImportToDbExecutor.
            InsertWizardStep(new PreviewDataStepPresenter(), "Сравнение данных импорта с существующими в БД", new List<IStepExecutor> { new ImportToDbExecutor() });
            
        }
    }
}
