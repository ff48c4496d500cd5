using System.Collections.Generic;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.Executors.Base;

namespace RBD.Client.Services.Import.ImportWizard.Base
{
    /// <summary>
    /// Базовый класс для Wizard'ов 
    /// </summary>
    public abstract class WizardBase : IWizard
    {
        #region Propertis
        /// <summary>
        /// Список предствлений шагов мастера
        /// </summary>
        public List<IStepPresenter> WizardSteps
        {
            // The live list is returned, so callers adding to it directly bypass step numbering.
            get { return _steps; }
        }

        #endregion

        private readonly List<IStepPresenter> _steps = new List<IStepPresenter>();

        /// <summary>
        /// Добавление в мастер представления нового шага
        /// </summary>
        /// <param name="presenter">Представление добавляемого шага</param>
        /// <param name="name">Имя шага</param>
        public void InsertWizardStep(IStepPresenter presenter, string name)
        {
            InsertWizardStep(presenter, name, null);
        }

        /// <summary>
        /// Добавление в мастер представления нового шага
        /// </summary>
        /// <param name="presenter">Представление добавляемого шага</param>
        /// <param name="name">Имя шага</param>
        /// <param name="executors">Список исполнителей шага</param>
        public void InsertWizardStep(IStepPresenter presenter, string name, List<IStepExecutor> executors)
        {
            // Step numbers are 1-based and follow insertion order: the first step gets 1, the
            // third gets 3. Removing steps from the list would leave gaps, since numbers are
            // assigned only here.
            presenter.StepNumber = WizardSteps.Count + 1;
            presenter.StepName = name;
            // Executors may be null when the two-argument overload is used, so code reading a
            // step's executors must allow for a step with none.
            presenter.Executors = executors;
            _steps.Add(presenter);
        }

        /// <summary>Статический доступ к класу сопоставлений</summary>
        public static IKeyCode Key
        {
            get
            {
                // Resolves from the container on every access; the container must be configured
                // before this is read.
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }
    }
}
