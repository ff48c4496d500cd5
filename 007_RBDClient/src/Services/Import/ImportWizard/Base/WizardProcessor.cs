using System;
using System.ComponentModel;
using System.Threading;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.Messaging;

namespace RBD.Client.Services.Import.ImportWizard.Base
{
    /// <summary>
    /// Runs a wizard step on a BackgroundWorker and lets it be stopped by aborting the worker
    /// thread.
    /// </summary>
    public class WizardProcessor : IMessageSender
    {
        /// <summary>
        /// Static, so it is shared by all processors; BreakProcess aborts whichever thread is
        /// still running DoWork, from any instance.
        /// </summary>
        private static Thread _thread;

        private BackgroundWorker _worker;


        public WizardProcessor()
        {
            InitializeBackgroundWorker();
        }

        private void InitializeBackgroundWorker()
        {
            _worker = new BackgroundWorker();
            _worker.WorkerSupportsCancellation = true;
            _worker.DoWork += DoWork;
            _worker.RunWorkerCompleted += ProcessCompleted;
        }

        public event Action OnComplete = () => {};

        public event Action<Exception> OnFailed = a => {};

        public event Action<WizardMessage> OnMessage = a => {};

        public bool InProgress
        {
            get { return _worker != null ? _worker.IsBusy : false; }
        }

        /// <summary>
        /// OnComplete is raised only when the run was not cancelled and did not fail; a failed run
        /// raises OnFailed with its error instead; an aborted step sets Cancel in DoWork and skips
        /// both.
        /// </summary>
        private void ProcessCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                OnFailed(e.Error);
            else if (!e.Cancelled)
                OnComplete();
        }

        public void BreakProcess()
        {
            var thread = _thread;
            if (thread != null)
            {
                MessageManager.SendCancellationEvent();
                thread.Abort();
                Interlocked.CompareExchange(ref _thread, null, thread);
            }
        }

        /// <summary>
        /// The worker thread is recorded so BreakProcess can abort it. The abort is caught here and
        /// ResetAbort is called so the thread survives and the worker can report completion as
        /// cancelled.
        /// </summary>
        private void DoWork(object sender, DoWorkEventArgs e)
        {
            _thread = Thread.CurrentThread;
            try
            {
                var presenter = e.Argument as IStepPresenter;
                if (presenter != null)
                    presenter.Execute();
            }
            catch (ThreadAbortException)
            {
                e.Cancel = true;
                Thread.ResetAbort();
                MessageManager.SendInfoMessage("Процесс остановлен.");
            }
            finally
            {
                Interlocked.CompareExchange(ref _thread, null, Thread.CurrentThread);
            }
        }

        public void SendMessage(WizardMessage message)
        {
            OnMessage(message);
        }

        /// <summary>
        /// RunWorkerAsync throws if the worker is still busy, so check InProgress before starting
        /// another step.
        /// </summary>
        public void Run(IStepPresenter step)
        {
            _worker.RunWorkerAsync(step);
        }

        public static WizardMessageManager MessageManager
        {
            get { return WizardManagers.GetManager.Resolve<WizardMessageManager>(); }
        }
    }
}
