/*
 * For a correction import, calls OnOffWizardStep with true for the exam planning and object
 * selection steps, named by their presenter types; for other imports it does nothing.
 */
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Client.Services.Import.Executors.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Presenter;

namespace RBD.Client.Services.Import.Executors
{
    public class SetupWizardStepExecutor : StepExecutorBase
    {
        public override void Execute()
        {
            if (DataSourceManager.DataSource.IsCorrectionImport())
            {
                MessageManager.OnOffWizardStep(typeof(PlanningSelectExamsStepPresenter),true);
                MessageManager.OnOffWizardStep(typeof(ObjectsSelectorStepPresenter),true);
            }
        }
    }
}
