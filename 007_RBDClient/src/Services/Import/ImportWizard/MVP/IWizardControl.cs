/*
 * View contract for the wizard frame. Navigation arrives as four events without arguments, and the
 * presenter drives step display, progress and button states through the remaining members.
 */
using System;
using System.Collections.Generic;
using RBD.Client.MVP;
using RBD.Client.Services.Import.ImportSteps.Base;

namespace RBD.Client.Services.Import.ImportWizard.MVP
{
    public interface IWizardControl : IView
    {
        event Action OnNext;
        event Action OnPrevious;
        event Action OnCancel;
        event Action OnFinish;

        void ShowHideProgress(bool show);

        void DoProgressStep();

        /// <summary>
        /// DoProgressStep takes no amount, so the step size is left to the implementation, and
        /// SetProgress supplies only the maximum.
        /// </summary>
        void SetProgress(int maxValue);

        void ResetDisablings();
        string StepName { set; }
        int StepNumber { set; }

        string ImportLog { get; }

        IStepPresenter ActualStep { get; }
        IStepPresenter GetNextStep();
        IStepPresenter GetPreviousStep();
        void ShowStepByNumber(int number);

        bool WizardButtonsDisable { set; }
        void DisableCancelButton();

        void ShowWizardStep(IStepPresenter ctrl);
        List<IStepPresenter> WizardSteps { set; }
    }
}
