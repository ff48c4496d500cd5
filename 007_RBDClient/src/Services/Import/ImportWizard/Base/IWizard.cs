/*
 * Exposes a wizard as an ordered list of step presenters.
 */
using System.Collections.Generic;
using RBD.Client.Services.Import.ImportSteps.Base;


namespace RBD.Client.Services.Import.ImportWizard.Base
{
    public interface IWizard
    {
        List<IStepPresenter> WizardSteps { get; }
    }
}
