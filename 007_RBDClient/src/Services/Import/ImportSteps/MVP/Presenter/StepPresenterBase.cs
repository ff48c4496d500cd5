using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.MVP;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Executors.Base;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Client.Services.Import.Messaging;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter
{
    /// <summary>
    /// Base of the import wizard's steps: a presenter over a StepControlBase view. The wizard fills
    /// a step, checks IsValid (Validate, whose messages go to the wizard's message list, then
    /// PreValidate) and runs Execute on its worker; the base Execute runs the step's executors in
    /// order and then raises OnComplete.
    /// </summary>
    public abstract class StepPresenterBase<TView> : Presenter<TView, StepControlBase>, IStepPresenter
        where TView : class
    {
        private readonly List<string> _validationMessages = new List<string>();
        private readonly List<string> _questionMessages = new List<string>();
        private List<IStepExecutor> _executors = new List<IStepExecutor>();

        protected StepPresenterBase(Type view)
            : base(view)
        {
        }

        public abstract void Fill(bool restore);

        /// <summary>
        /// Checks the step's input; each problem is reported through AddValidationMessage.
        /// </summary>
        public virtual void Validate()
        {
        }

        /// <summary>
        /// Runs after Validate found nothing; returning false keeps the wizard on this step.
        /// </summary>
        public virtual bool PreValidate()
        {
            return true;
        }

        protected void AddValidationMessage(string message)
        {
            _validationMessages.Add(message);
        }

        /// <summary>
        /// A warning that does not block: when Validate found nothing blocking, the collected
        /// questions are shown together and the wizard goes on only if the user agrees.
        /// </summary>
        protected void AddQuestionMessage(string message)
        {
            _questionMessages.Add(message);
        }

        public bool IsValid
        {
            get
            {
                _validationMessages.Clear();
                _questionMessages.Clear();
                Validate();
                foreach (var message in _validationMessages)
                    MessageManager.SendWarningMessage(message);
                if (_validationMessages.Count == 0 && _questionMessages.Count > 0 &&
                    XtraMessageBox.Show(string.Join("\n", _questionMessages.ToArray()) + "\n\nПродолжить?", "Внимание!",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return false;
                return _validationMessages.Count == 0 && PreValidate();
            }
        }

        public virtual void Execute()
        {
            foreach (var executor in _executors)
            {
                if (CancellationEventRaised)
                    return;
                executor.Execute();
            }
            OnComplete();
        }

        public List<IStepExecutor> Executors
        {
            set { _executors = value ?? new List<IStepExecutor>(); }
        }

        public bool HasExecutor
        {
            get { return _executors.Count > 0; }
        }

        public StepControlBase ControlView
        {
            get { return CurrentView; }
        }

        public ImportDataSource DataSource
        {
            get { return DataSourceManager.DataSource; }
        }

        public int StepNumber { get; set; }

        public string StepName { get; set; }

        public event Action OnComplete = () => { };

        public bool CancellationEventRaised { get; set; }

        public bool IsSkipped { get; set; }

        public static WizardDataSourceManager DataSourceManager
        {
            get { return WizardManagers.GetManager.Resolve<WizardDataSourceManager>(); }
        }

        public static WizardSettingsManager WizardSettings
        {
            get { return WizardManagers.GetManager.Resolve<WizardSettingsManager>(); }
        }

        public static WizardMessageManager MessageManager
        {
            get { return WizardManagers.GetManager.Resolve<WizardMessageManager>(); }
        }
    }
}
