/*
 * Hosts an import wizard: a top strip with the step number and name, a middle panel showing the
 * current step's view, a bottom row with navigation buttons and a progress bar, and a lower split
 * panel holding a progress control that supplies ImportLog. Navigation is delegated to the buttons
 * control, which holds the step list and the current step. Next and Finish clicks disable the step
 * panel and are re-raised as this control's events, and ShowWizardStep or ShowStepByNumber then
 * swaps in the new view and re-enables everything. Progress calls may come from other threads and
 * are marshalled to the UI thread; SetProgress must come before DoProgressStep. Size and splitter
 * position are read from stored settings, and the splitter position is written back when it
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RBD.Client.MVP;
using RBD.Client.Services.Import.Common.Controls;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Client.Services.Import.ImportWizard.MVP;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;

namespace RBD.Client.Services.Import.ImportWizard
{
    public partial class WizardControl : XtraUserControl, IWizardControl, IView
    {
        #region Поля

        /// <summary>
        /// Each event starts with an empty handler, so raising it never hits a null delegate, even
        /// with no outside subscribers.
        /// </summary>
        public event Action OnNext = () => { };
        public event Action OnPrevious = () => { };
        public event Action OnCancel = () => { };
        public event Action OnFinish = () => { };
        /// <summary>
        /// These two events are also the marshalling targets of SetProgress and DoProgressStep; the
        /// constructor subscribes the private handlers that do the work.
        /// </summary>
        public event Action<int> OnSetUpProgress = (maxValue) => { };
        public event Action OnDoProgressStep = () => { };
        
        /// <summary>
        /// Keeps a progress reset from interleaving with a progress step.
        /// </summary>
        private object locker = new object();
        /// <summary>
        /// StepNumber = 3 puts 3 in place of {0}.
        /// </summary>
        private const string NUMBER_TEXT = "Шаг №{0}.";
        #endregion Поля

        public WizardControl()
        {
            InitializeComponent();
            // InitializeComponent has already wired the splitter handler, so assigning the stored
            // splitter position here can also trigger a settings save.
            SetupForm();
            OnSetUpProgress += WizardControl_OnSetUpProgress;
            OnDoProgressStep += WizardControl_OnDoProgressStep;
        }

        private void SetupForm()
        {
            var settings = WizardSettings.LoadSettings();
            // The stored size is used only when both dimensions are positive; otherwise the
            // designer size 886x616 stays. The splitter falls back to 130 when the stored value is
            // zero or negative.
            if (settings.WizardWidth > 0 && settings.WizardHeight > 0)
                Size = new System.Drawing.Size(settings.WizardWidth, settings.WizardHeight);
            splitContainerControl1.SplitterPosition = settings.WizardSplitterPosition > 0
                                                          ? settings.WizardSplitterPosition
                                                          : 130;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Next and Finish go through local handlers that first disable the step panel;
            // Previous and Cancel are forwarded unchanged.
            ctrl_WizardButtons.OnNext += ctrl_WizardButtons_OnNext;
            ctrl_WizardButtons.OnPrevious += () => OnPrevious();
            ctrl_WizardButtons.OnCancel += () => OnCancel();
            ctrl_WizardButtons.OnFinish += ctrl_WizardButtons_OnFinish;
        }

        #region Реализация IWizardControl

        /// <summary>
        /// Устанавливает максимальное значение прогресса
        /// </summary>
        /// <param name="maxValue"></param>
        public void SetProgress(int maxValue)
        {
            // Off the UI thread, Invoke runs the whole OnSetUpProgress invocation list on the UI
            // thread and blocks the caller until it finishes.
            if(InvokeRequired) Invoke(OnSetUpProgress, maxValue);
            else WizardControl_OnSetUpProgress(maxValue);
        }

        /// <summary>
        /// Undoes what Next, Finish and the progress bar changed; ShowWizardStep calls it on every
        /// step change.
        /// </summary>
        public void ResetDisablings()
        {
            pnl_WizardStep.Enabled = true;
            WizardButtonsDisable = false;
            progressControl.Visible = false;
        }

        private void WizardControl_OnSetUpProgress(int maxValue)
        {
            lock (locker)
            {
                // The bar restarts at zero with step 1 over the range 0..maxValue and is shown.
                progressControl.Text = 0.ToString();
                progressControl.Properties.Step = 1;
                progressControl.Properties.Minimum = 0;
                progressControl.Properties.Maximum = maxValue;
                progressControl.Visible = true;
            }
        }

        /// <summary>
        /// Показывает/скрывает прогресс выполнения текущего шага
        /// </summary>
        /// <param name="show">Нужно ли отобразить прогресс выполнения</param>
        public void ShowHideProgress(bool show)
        {
            // Control.Invoke accepts an EventHandler and runs it on the UI thread; its arguments
            // are unused.
            if (InvokeRequired) Invoke(new EventHandler((a, b) => progressControl.Visible = show));
            else progressControl.Visible = show;
        }

        public void DisableCancelButton()
        {
            if (InvokeRequired) Invoke(new EventHandler((a, b) => ctrl_WizardButtons.WizardCancelButtonDisable = true));
            else ctrl_WizardButtons.WizardCancelButtonDisable = true;
        }

        public void DoProgressStep()
        {
            if(InvokeRequired) Invoke(OnDoProgressStep);
            else WizardControl_OnDoProgressStep();
        }

        /// <summary>
        /// Метод вызывается для отображения хода выполнения какого либо действия на форме.
        /// Вызывается у дочерних форм и отображается на панели у визарда.
        /// </summary>
        private void WizardControl_OnDoProgressStep()
        {
            lock(locker)
            {
                // Once Position reaches Maximum - 1, the bar is hidden instead of stepped: with
                // maxValue 5 the first four calls move it from 0 to 4 and the fifth hides it; with
                // maxValue 0 or 1 the first call hides it.
                if (progressControl.Position >= progressControl.Properties.Maximum - 1)
                {
                    progressControl.Visible = false;
                    return;
                }
                progressControl.PerformStep();
                // Repaints at once, so the step shows even while the UI thread stays busy.
                progressControl.Update();
            }
        }

        /// <summary>
        /// Включает/выключает кнопки визарда
        /// </summary>
        public bool WizardButtonsDisable
        {
            set { ctrl_WizardButtons.WizardButtonsDisable = value; }
        }

        /// <summary>
        /// Вызывает событие завершения визарда
        /// </summary>
        private void ctrl_WizardButtons_OnFinish()
        {
            pnl_WizardStep.Enabled = false;
            OnFinish();
        }

        private void ctrl_WizardButtons_OnNext()
        {
            // The step panel stays disabled while OnNext is handled, until ResetDisablings runs,
            // for example when the next step is shown.
            pnl_WizardStep.Enabled = false;
            OnNext();
        }

        /// <summary>
        /// Устанавливает список шагов визарда
        /// </summary>
        public List<IStepPresenter> WizardSteps
        {
            // The buttons control keeps the list that GetNextStep, GetPreviousStep and GetStep
            // work on.
            set { ctrl_WizardButtons.WizardSteps = value; }
        }

        /// <summary>
        /// Устанавливает номер текущего шага
        /// </summary>
        public int StepNumber
        {
            set { lbl_StepNumber.Text = string.Format(NUMBER_TEXT, value); }
        }

        /// <summary>
        /// Устанавливает название текущего шага
        /// </summary>
        public string StepName
        {
            set { lbl_StepName.Text = value; }
        }

        /// <summary>
        /// Возвращает текущий шаг
        /// </summary>
        public IStepPresenter ActualStep
        {
            get { return ctrl_WizardButtons.ActualStep; }
        }

        /// <summary>
        /// Возвращает следующий шаг визарда
        /// </summary>
        /// <returns>Следующий шаг</returns>
        public IStepPresenter GetNextStep()
        {
            return ctrl_WizardButtons.GetNextStep();
        }

        /// <summary>
        /// Возвращает предыдущий шаг
        /// </summary>
        /// <returns>Предыдущий шаг</returns>
        public IStepPresenter GetPreviousStep()
        {
            return ctrl_WizardButtons.GetPreviousStep();
        }

        /// <summary>
        /// Устанавливает на форме контрол шага визарда (делает его активным)
        /// </summary>
        /// <param name="number">Порядковый номер шага визарда</param>
        public void ShowStepByNumber(int number)
        {
            if (InvokeRequired) Invoke(new EventHandler((a, b) => ShowStep(number)));
            else ShowStep(number);
        }

        private void ShowStep(int number)
        {
            ResetDisablings();
            // The presenter for the number is looked up by the buttons control.
            var ctrl = ctrl_WizardButtons.GetStep(number);
            ShowWizardStep(ctrl);
        }

        /// <summary>
        /// Must run on the UI thread; only ShowStepByNumber marshals. Controls.Clear leaves one
        /// step view at a time and does not dispose the removed views, so a presenter's view can be
        /// added again later.
        /// </summary>
        public void ShowWizardStep(IStepPresenter ctrl)
        {
            StepName = ctrl.StepName;
            StepNumber = ctrl.StepNumber;
            ResetDisablings();
            pnl_WizardStep.Controls.Clear();
            pnl_WizardStep.Controls.Add(ctrl.ControlView);
        }

        public string ImportLog
        {
            get { return ctrl_WizardProgress.ImportLog; }
        }

        #endregion Реализация IWizardControl

        #region Реализация IView
        /// <summary>
        /// Both IView members map straight to the control's own Enabled and Load.
        /// </summary>
        bool IView.Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; } 
        }

        event EventHandler IView.Load
        {
            add { Load += value; }
            remove { Load -= value; }
        }
        #endregion Реализация IView

        #region Обработчики событий

        private void splitContainerControl1_SplitterPositionChanged(object sender, EventArgs e)
        {
            // Settings are reloaded first so that only the splitter position changes and other
            // stored values are kept; a save happens on every splitter move.
            var settings = WizardSettings.LoadSettings();
            settings.WizardSplitterPosition = splitContainerControl1.SplitterPosition;
            WizardSettings.SaveSettings(settings);
        }

        #endregion Обработчики событий

        #region Свойства

        public static WizardSettingsManager WizardSettings
        {
            get
            {
                // Resolved again on each access; nothing is cached here.
                return WizardManagers.GetManager.Resolve<WizardSettingsManager>();
            }
        }

        #endregion Свойства
    }
}
