/*
 * Builds a fixed four-step wizard for importing PPE export files. The steps are: pick the source
 * files; review them, with the executors that link objects, merge deserialized data and check
 * format; choose data types; then compare with the database and import. It takes no sender and
 * never reads Key, so every instance gets the same steps. Its final step carries only
 * ImportToDbExecutor, without the file copy executor that the inner wizard flows attach, and it
 * has no exam selection step.
 */
using System.Collections.Generic;
using RBD.Client.Services.Import.Executors;
using RBD.Client.Services.Import.ImportSteps.MVP.Presenter;
using RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter;
using RBD.Client.Services.Import.ImportWizard.Base;

namespace RBD.Client.Services.Import.ImportWizard.Wizards
{
    public class PPEImportWizard: WizardBase
    {
        public PPEImportWizard()
        {
            InsertWizardStep(new ImportSourceSelectorStepPreserner(false), "Выбор файлов экспорта из ППЭ", new List<Services.Import.Executors.Base.IStepExecutor>());
            InsertWizardStep(new FilesSelectorStepPresenter(), "Просмотр источников данных", new List<Services.Import.Executors.Base.IStepExecutor>
                                                                         {
                                                                             new ObjectsLinkerExecutor(),
                                                                             new MergeDeserializedExecutor(),
                                                                             new CheckFormatExecutor()
                                                                         });
            InsertWizardStep(new ObjectsSelectorStepPresenter(), "Выбор типов данных", new List<Services.Import.Executors.Base.IStepExecutor>());
            InsertWizardStep(new PreviewDataStepPresenter(), "Сравнение данных импорта с существующими в БД", new List<Services.Import.Executors.Base.IStepExecutor>
                                                                                          {
                                                                                              new ImportToDbExecutor()
                                                                                          });
        }
    }
}
