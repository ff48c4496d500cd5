/*
 * Runs a data-import wizard. It connects the view's navigation buttons and the wizard message
 * manager to step execution, and writes the outcome to an import journal. On load, the wizard's
 * steps go to the view and the current step is shown. Next and Finish validate the current step
 * and run it in a WizardProcessor; the processor's completion then shows the next step or the
 * final report. Cancel either breaks a running processor or asks to close the wizard. The
 * `_processor` and `_executionFailed` fields are shared by these handlers, and the managers are
 * looked up through the resolver on every access.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Interfaces;
using RBD.Client.MVP;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Client.Services.Import.ImportWizard.Wizards;
using RBD.Client.Services.Import.Messaging;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.ImportWizard.MVP
{
    public class WizardControlPresenter : Presenter<IWizardControl, UserControl>
    {
        private const string WELCOME_MSG = "Добро пожаловать в мастер по загрузке данных.";
        private const string EXECUTE_STEP_EXCEPTION = "Ошибка при выполнении шага '{0}'";
        private const string SHOW_STEP_EXCEPTION = "Ошибка при переходе на шаг '{0}'";
        private const string BREAK_PROCESS_MSG = "Выполнение процесса было остановлено.";
        private const string FINISH_PROCESS_MSG = "Внимание! Работа мастера будет завершена!";

        /// <summary>
        /// Set when a step fails, or when a failed event arrives that was not caused by a
        /// cancellation; reset at the start of each ExecuteStep. It chooses which text the finish
        /// report shows.
        /// </summary>
        private bool _executionFailed;
        /// <summary>
        /// Processor of the step last started; set to null after a break, so Cancel can tell
        /// whether work is still running.
        /// </summary>
        private WizardProcessor _processor;

        private static WizardMessageManager MessageManager
        {
            get { return WizardManagers.GetManager.Resolve<WizardMessageManager>(); }
        }

        private static WizardDataSourceManager DataSourceManager
        {
            get { return WizardManagers.GetManager.Resolve<WizardDataSourceManager>(); }
        }

        public static WizardSettingsManager WizardSettings
        {
            get { return WizardManagers.GetManager.Resolve<WizardSettingsManager>(); }
        }

        public IWizard Wizard { get; set; }

        private static ISerializer Serializer
        {
            get { return WinsdorContainer.GetContainer.Resolve<ISerializer>(); }
        }

        /// <summary>
        /// The sender type is stored in the settings and also selects the wizard; after that, the
        /// view and message-manager events are subscribed.
        /// </summary>
        public WizardControlPresenter(Type form, ImportSenderType senderType)
            : base(form)
        {
            WizardSettings.Sender = senderType;
            Wizard = WizardFactory.GetWizard(senderType);
            View.Load += View_Load;
            View.OnFinish += View_Finish;
            View.OnCancel += View_Cancel;
            View.OnNext += View_OnNext;
            View.OnPrevious += View_OnPrevious;
            MessageManager.OnSetUpProgress += MessageManager_OnSetUpProgress;
            MessageManager.OnDoProgressStep += MessageManager_OnDoProgressStep;
            MessageManager.OnSuccesfullyEvent += MessageManager_OnSuccesfullyEvent;
            MessageManager.OnFailedEvent += MessageManager_OnFailedEvent;
            MessageManager.OnOpenWizardStep += MessageManager_OnOpenWizardStep;
        }

        ~WizardControlPresenter()
        {
        }

        /// <summary>
        /// The current step is marked as cancelled before the view switches steps, so a failure
        /// raised by breaking the processor is ignored by MessageManager_OnFailedEvent instead of
        /// being journaled.
        /// </summary>
        private void MessageManager_OnOpenWizardStep(int number)
        {
            View.ActualStep.CancellationEventRaised = true;
            View.ShowStepByNumber(number);
            if (_processor != null)
            {
                _processor.BreakProcess();
                _processor = null;
            }
        }

        private void View_OnPrevious()
        {
            // Passing restore = true asks the previous step to refill itself from its stored state
            // rather than fresh.
            var step = View.GetPreviousStep();
            ShowWizardStep(step, true);
        }

        private void MessageManager_OnFailedEvent()
        {
            // Failures reported after the user cancelled are neither counted nor written to the
            // journal.
            if (View.ActualStep.CancellationEventRaised)
                return;
            _executionFailed = true;
            LogToJournal(JournalResultEnum.Failed);
        }

        private void MessageManager_OnSuccesfullyEvent()
        {
            LogToJournal(JournalResultEnum.Success);
        }

        private void View_Load(object sender, EventArgs e)
        {
            MessageManager.SendInfoMessage(WELCOME_MSG);
            // Steps must be assigned before ActualStep is shown; the first step is filled with
            // restore = false.
            View.WizardSteps = Wizard.WizardSteps;
            ShowWizardStep(View.ActualStep, false);
        }

        private void View_OnNext()
        {
            // The next step is computed and shown only when the processor raises OnComplete, not
            // right after Run returns.
            ExecuteStep(() => ShowWizardStep(View.GetNextStep(), false));
        }

        private void View_Finish()
        {
            // For file imports the cancel button is disabled before the final step runs.
            if (WizardSettings.Sender == ImportSenderType.File)
                View.DisableCancelButton();
            // The same report is used for both completion and failure, so a failed import still
            // shows its result and closes the dialog; passing a failedAction also suppresses the
            // generic step exception message.
            ExecuteStep(ShowImportFinishReport, ShowImportFinishReport);
        }

        private void View_Cancel()
        {
            // A running processor is broken after the step is flagged as cancelled, so its
            // resulting failure is ignored. The view's disabled controls are then restored.
            if (_processor != null && _processor.InProgress)
            {
                View.ActualStep.CancellationEventRaised = true;
                _processor.BreakProcess();
                _processor = null;
                XtraMessageBox.Show(CurrentView, BREAK_PROCESS_MSG, "Процесс остановлен");
                View.ResetDisablings();
            }
            else
            {
                // With nothing running, the user confirms closing, and the close event is sent
                // with false; after a finished import it is sent with true.
                if (XtraMessageBox.Show(FINISH_PROCESS_MSG, "Завершение работы мастера", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    MessageManager.SendCloseDialogEvent(false);
                }
            }
        }

        /// <summary>
        /// Runs the current step in a new WizardProcessor and calls completeAction when it
        /// completes. A step that throws does not go on: failedAction is called, or, without one,
        /// its error is shown as an exception of the step. Flags are reset first so a
        /// cancellation or failure from the previous step does not carry over.
        /// </summary>
        private void ExecuteStep(Action completeAction, Action failedAction = null)
        {
            View.ActualStep.CancellationEventRaised = false;
            _executionFailed = false;
            // An invalid step is not run: controls are re-enabled and no processor is created.
            if (!View.ActualStep.IsValid)
            {
                View.ResetDisablings();
                return;
            }
            _processor = new WizardProcessor();
            if (completeAction != null)
                _processor.OnComplete += completeAction;
            // Failure from the processor marks the run as failed, then either hands off to
            // failedAction or reports the step name and restores the controls.
            _processor.OnFailed += e =>
            {
                _executionFailed = true;
                if (failedAction != null)
                    failedAction();
                else
                {
                    MessageManager.SendExceptionMessage(string.Format(EXECUTE_STEP_EXCEPTION, View.ActualStep.StepName), e);
                    View.ResetDisablings();
                }
            };
            try
            {
                _processor.Run(View.ActualStep);
            }
            catch (Exception e)
            {
                MessageManager.SendExceptionMessage(string.Format(EXECUTE_STEP_EXCEPTION, View.ActualStep.StepName), e);
                View.ResetDisablings();
                throw;
            }
        }

        private void ShowWizardStep(IStepPresenter step, bool restore)
        {
            try
            {
                // The step is filled before being shown, and DoEvents lets the UI process pending
                // messages between filling and display.
                step.Fill(restore);
                Application.DoEvents();
                View.ShowWizardStep(step);
            }
            catch (Exception e)
            {
                MessageManager.SendExceptionMessage(string.Format(SHOW_STEP_EXCEPTION, step.StepName), e);
                throw;
            }
            finally
            {
                View.ResetDisablings();
                Application.DoEvents();
            }
        }

        private void ShowImportFinishReport()
        {
            // The title and the outcome text depend on _executionFailed, which the failure handler
            // sets before this runs as failedAction.
            XtraMessageBox.Show(CurrentView, _executionFailed ? "Импорт завершен с ошибками" : "Импорт завершен",
                                "Результат импорта");
            MessageManager.SendCloseDialogEvent(true);
        }

        private void LogToJournal(JournalResultEnum result)
        {
            // Progress is hidden and cancel disabled before journaling, because the journal is
            // written after the import result is known.
            View.DisableCancelButton();
            View.ShowHideProgress(false);
            MessageManager.SendInfoMessage("Логирование результатов импорта ...");
            // The sender codes of valid, non-excluded sources are joined with ';', using "---" as
            // the fallback given to Return.
            var senderCode = string.Join(";",
                                         DataSourceManager.DeserializedSources.Where(
                                             c => c.IsValid && !c.IsExcluded)
                                             .Select(c => c.With(x => x.Sender).Return(x => x.SenderCode, "---")).
                                             ToArray());
            // Values longer than 1024 characters are cut to their first 1023; for example, a
            // 1500-character string becomes 1023 characters, while one of exactly 1024 is kept.
            if (senderCode.Length > 1024)
                senderCode = senderCode.Substring(0, 1023);
            // Sender names are built like the codes, from the same filtered sources.
            var senderName = string.Join(";",
                                         DataSourceManager.DeserializedSources.Where(
                                             c => c.IsValid && !c.IsExcluded)
                                             .Select(
                                                 c => c.With(x => x.Sender).Return(x => x.SenderName, "---")).
                                             ToArray());
            if (senderName.Length > 1024)
                senderName = senderName.Substring(0, 1023);
            // File names come from each filtered source's Source.Name, joined and capped the same
            // way.
            var importFileName = string.Join(";",
                                             DataSourceManager.DeserializedSources.Where(
                                                 c => c.IsValid && !c.IsExcluded)
                                                 .Select(c => c.Source.Name).ToArray());
            if (importFileName.Length > 1024)
                importFileName = importFileName.Substring(0, 1023);
            // CreatorFIO falls back to "---" without a current user; for the Valnoren sender type
            // a fixed name replaces the joined sender names.
            var journal = new ImportJournal
                              {
                                  CreatorFIO = UserPrincipal.User != null
                                                   ? UserPrincipal.User.UserName
                                                   : "---",
                                  ImportDate = DateTimeService.Now,
                                  ImportFileSize = 0,
                                  SenderType = WizardSettings.Sender,
                                  SenderCode = senderCode,
                                  SenderName =
                                      WizardSettings.Sender == ImportSenderType.Valnoren
                                          ? "РЦОИ"
                                          : senderName,
                                  ImportFileName = importFileName
                              };
            // The import log is serialized into the journal only when it is non-empty.
            if (!string.IsNullOrEmpty(View.ImportLog))
                journal.ImportFile = Serializer.Serialize(View.ImportLog);
            // Each count includes only records marked ReadyToImport.
            journal.ParticipantsCount = DataSourceManager.DataSource.Participants.Count(c => c.ReadyToImport);
            journal.StationsCount = DataSourceManager.DataSource.Stations.Count(c => c.ReadyToImport);
            journal.YOCount = DataSourceManager.DataSource.Schools.Count(c => c.ReadyToImport);
            journal.StationWorkersCount = DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToImport);
            journal.MOYOCount = DataSourceManager.DataSource.Governments.Count(c => c.ReadyToImport);
            journal.ImportResult = result;
            // The journal record is saved and flushed as soon as it is built.
            journal.SaveAndFlush();
        }

        /// <summary>
        /// Progress events from the message manager are passed straight to the view: this one sets
        /// the maximum, and the next advances one step.
        /// </summary>
        private void MessageManager_OnSetUpProgress(int maxValue)
        {
            View.SetProgress(maxValue);
        }

        private void MessageManager_OnDoProgressStep()
        {
            View.DoProgressStep();
        }

        /// <summary>
        /// Rolls back pending data-source changes when the owner closes the wizard.
        /// </summary>
        public void OnClose()
        {
            DataSourceManager.RollbackChanges();
        }
    }
}
