/*
 * Prints or exports to PDF numbered sets of blank forms on a background worker, taking one code
 * per base set from a code range service. A show or export event from the view first checks that
 * enough codes remain, then asks for a printer or a folder, and starts a BackgroundWorker whose
 * DoWork handler builds pages through abstract methods that subclasses supply. Progress counts are
 * kept in a WorkerResult and turned into a percentage for a modal progress dialog. When the run
 * completes, any stored error is shown as a summary message. Printing throttles itself by polling
 * the spooler status of each job until fewer jobs than a configured pool size remain unfinished.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Components;
using RBD.Client.Domain.CodeRanges;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Services;
using RBD.Client.Services.CodeRanges;
using RBD.Client.Services.PrintingServices;
using RBD.Client.Services.Reporting;
using ReportingService = RBD.Client.Services.Reporting.ReportingService;

// ReSharper disable once CheckNamespace
namespace RBD.Client.Forms.Reporting.MVP
{
    /// <summary>
    /// Subclasses supply the code range summary and the page images for each kind of blank, and
    /// this base class owns the dialogs, the worker and the print and export flow.
    /// </summary>
    public abstract class BlankPresenter : ReportPresenter<IOpusBlank, Form>
    {
        /// <summary>
        /// Additional sets are printed in batches of up to this many per print job, and each
        /// additional set weighs one fifth of a base set in the progress bar.
        /// </summary>
        private const int PrintAdditionalStep = 5;
        
        /// <summary>
        /// Source of blank codes: GetRemainingCodes gates each start, and each base set consumes
        /// one code through GetNextBlankCode.
        /// </summary>
        protected ICodeRangeService CodeRange;
        /// <summary>
        /// Recreated on every start; the DoWork handlers read it to poll for cancellation and to
        /// report progress.
        /// </summary>
        private BackgroundWorker _worker;
        /// <summary>
        /// Null until the first start, and the worker callbacks return early while it is null.
        /// </summary>
        private BlankProgressDilalog _blankProgressDilalog;
        /// <summary>
        /// Its PrinterSettings are handed to every print job and checked for duplex support before
        /// printing.
        /// </summary>
        protected PrintDialog Dialog;
        /// <summary>
        /// Folder chosen in the export dialog; output file names are joined to it with a backslash.
        /// </summary>
        protected string ExportPath;

        /// <summary>
        /// Called from the constructor and again after each worker run completes, by which point
        /// codes have been consumed.
        /// </summary>
        protected abstract void SetCodeRangeInfo();
        /// <summary>
        /// Pages for one base set, keyed by its code; in each set the registration pages come
        /// before the writing pages.
        /// </summary>
        protected abstract IEnumerable<PrintPageContent> GetRegistrationBlanks(string workCode);
        protected abstract IEnumerable<PrintPageContent> GetWritingBlanks(string workCode);
        /// <summary>
        /// Takes no code; the print path calls it once per additional set.
        /// </summary>
        protected abstract IEnumerable<PrintPageContent> GetManualWritingBlanks();

        /// <summary>
        /// SetCodeRangeInfo is a virtual call made from the base constructor, so the subclass
        /// override runs before the subclass constructor body does.
        /// </summary>
        public BlankPresenter(Type form) : base(form)
        {
            View.OnShowReport += PrintBlank;
            View.OnExportReport += PdfExportBlank;
            SetCodeRangeInfo();
            Dialog = new PrintDialog();
        }

        /// <summary>
        /// Raised on the UI thread. An exception that escapes DoWork arrives in e.Error and is only
        /// logged, while errors caught inside DoWork arrive as a WorkerResult and are shown to the
        /// user.
        /// </summary>
        private void WorkerOnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_blankProgressDilalog == null) return;
            if (e != null && e.Error != null)
                Logger.GetLogger().Error(e.Error);
            else if (e != null && e.Result != null)
            {
                var res = (WorkerResult)e.Result;
                // Logging the result writes its ToString, which is the stored error message.
                Logger.GetLogger().Error(e.Result);
                View.ShowInfoMessage(res.QuasiReport);
            }
            // Closing the dialog ends the modal ShowDialog call that StartBackgroundWorker is
            // blocked in.
            _blankProgressDilalog.Close();
            SetCodeRangeInfo();
        }

        private void WorkerOnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (_blankProgressDilalog == null) return;
            // The value is a 0 to 100 percentage computed by RefreshProgress.
            _blankProgressDilalog.Position = e.ProgressPercentage;
        }

        protected override string ReportName
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Output is built in the worker handlers rather than through a reporting service, so these
        /// overrides return empty values.
        /// </summary>
        protected override ReportingService Prepare()
        {
            return null;
        }

        /// <summary>
        /// Passes when the printer reports duplex support or duplex was not requested. Otherwise a
        /// config flag decides whether the user may confirm continuing (Yes) or printing is refused
        /// with an info message.
        /// </summary>
        protected virtual bool CanPrint()
        {
            if (Dialog.PrinterSettings.CanDuplex || !View.DuplexPrint) return true;
            if (ServicesPresenter.ConfigService.NotDuplexPrintCheck)
            {
                System.Windows.Forms.DialogResult answer = XtraMessageBox.Show(CurrentView, "Была выбрана двусторонняя печать бланков.\nДрайвер принтера не подтвердил возможность двусторонней печати.\nПродолжить двустороннюю печать?", "Внимание", MessageBoxButtons.YesNo); 
                return answer == DialogResult.Yes;
            }
            View.ShowInfoMessage("Была выбрана двусторонняя печать бланков.\nДрайвер принтера не подтвердил возможность двусторонней печати.\nПечать будет остановлена.");
            return false;
        }

        private void StartBackgroundWorker(bool exportMode)
        {
            _worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            // exportMode picks the handler: PDF files for export, print jobs otherwise.
            if(exportMode)
                _worker.DoWork += worker_DoExportWork;
            else
                _worker.DoWork += worker_DoWork;
            _worker.ProgressChanged += WorkerOnProgressChanged;
            _worker.RunWorkerCompleted += WorkerOnRunWorkerCompleted;
            _blankProgressDilalog = new BlankProgressDilalog { Text = "Прогресс печати бланков" };
            _blankProgressDilalog.OnCancel += BlankProgressDilalogOnOnCancel;
            // The worker starts before ShowDialog blocks the UI; the dialog's modal loop keeps
            // pumping messages, so progress and completion events still arrive.
            _worker.RunWorkerAsync();
            _blankProgressDilalog.ShowDialog(CurrentView);
        }
        
        private void PdfExportBlank(object sender, EventArgs eventArgs)
        {
            // Codes are checked before the folder dialog, and cancelling the folder dialog returns
            // before any code is consumed.
            if (NotEnoughCodes()) return;
            using (var saveFileDialog = new FolderBrowserDialog())
            {
                if (saveFileDialog.ShowDialog(CurrentView) != DialogResult.OK) return;
                ExportPath = saveFileDialog.SelectedPath;
            }
            StartBackgroundWorker(true);
        }

        private void PrintBlank(object sender, EventArgs e)
        {
            // Order: code count, printer choice, then the duplex check, which needs the chosen
            // printer's settings.
            if (NotEnoughCodes()) return;
            if (Dialog.ShowDialog() != DialogResult.OK) return;
            if (!CanPrint()) return;
            StartBackgroundWorker(false);
        }

        private bool NotEnoughCodes()
        {
            // Example: with 3 codes remaining and 5 base sets selected, a message is shown and
            // true returned, so the caller aborts; equal counts pass.
            long remainingCounds = CodeRange.GetRemainingCodes();
            if (remainingCounds < View.SelectedBaseCount)
            {
                XtraMessageBox.Show(string.Format("Количество доступных номеров({0}) меньше заданого количества основных экземпляров({1}).\n Печать отменена.", remainingCounds,
                                                  View.SelectedBaseCount));
                return true;
            }
            return false;
        }

        private void BlankProgressDilalogOnOnCancel(object sender, EventArgs eventArgs)
        {
            // CancelAsync only sets CancellationPending, which the handlers poll between sets and
            // while waiting on the spooler.
            _worker.CancelAsync();
        }

        private void RefreshProgress(WorkerResult workerResult)
        {
            // Example: 10 base and 7 additional sets give a maximum of 10 + 7/5 = 11.4. After 4
            // base sets the progress is 4/11.4, which rounds to 35%. After all base sets and one
            // batch of 5 it is 11/11.4, or 96%.
            decimal progress = workerResult.BasePostCount + (decimal)workerResult.AdditionalPostCount / PrintAdditionalStep;
            decimal maxProgress = View.SelectedBaseCount + (decimal)View.SelectedAdditionalCount / PrintAdditionalStep;
            _worker.ReportProgress((int)Math.Round(progress / maxProgress * 100));
        }
        
        private void worker_DoExportWork(object sender, DoWorkEventArgs e)
        {
            // Export never uses duplex, so the report states single-sided output.
            var res = new WorkerResult {DuplexPrint = false};
            var tupList = new List<RBD.Client.Common.Entity.Tuple<string, int>>();
            try
            {
                res.LastInstanceIsBase = View.SelectedBaseCount > 0;
                for (int i = 0; i < View.SelectedBaseCount; i++)
                {
                    // Cancellation is checked before a code is taken, so a cancel does not consume
                    // another code.
                    if (_worker.CancellationPending) break;
                    var workCode = CodeRange.GetNextBlankCode();
                    var pages = new List<PrintPageContent>();
                    pages.AddRange(GetRegistrationBlanks(workCode));
                    pages.AddRange(GetWritingBlanks(workCode));
                    var filename = string.Format("{0}blank{1}.pdf", ServicesPresenter.FolderService.TempFolderPath, workCode);
                    PdfHelper.CreateFromBitmap(filename, pages.Select(x => x.Image));
                    // The code is parsed as an int to label the merged file; a non-numeric code
                    // throws, and the catch below turns that into an error result.
                    tupList.Add(new RBD.Client.Common.Entity.Tuple<string, int> {X1 = filename, X2 = int.Parse(workCode)});
                    res.BasePostCount = i + 1;
                    RefreshProgress(res);
                }
            }
            catch (NotFindRangeException baseException)
            {
                e.Result = res.SetError(baseException);
            }
            catch (Exception baseException)
            {
                e.Result = res.SetError(baseException);
            }
            // The merge and the manual-blank export still run after an error, so the sets made
            // before the failure are kept. After a cancel only the sets already made are merged.
            if (tupList.Any())
            {
                // Example: codes 1001, 1002 and 1003 give GveBlank_1001-1003.pdf, and a single set
                // 1001 gives GveBlank_1001.pdf. First and last follow the order in which codes
                // were taken.
                var filename = string.Format("{0}\\GveBlank_{1}.pdf", ExportPath, tupList.Count == 1 ? tupList.First().X2.ToString() : string.Format("{0}-{1}",tupList.First().X2,tupList.Last().X2));
                PdfHelper.ConcatenatePdfs(tupList.Select(x => x.X1).ToArray(), filename);
                // The per-set temporary PDFs are removed once merged.
                ServicesPresenter.FolderService.ClearTempFolder();
            }
            // Runs even after an error was stored, and writes the pages of one
            // GetManualWritingBlanks call whatever the additional count is.
            if (View.SelectedAdditionalCount>0 && !_worker.CancellationPending)
            {
                var filename = string.Format("{0}\\GveManualBlank.pdf", ExportPath);
                PdfHelper.CreateFromBitmap(filename, GetManualWritingBlanks().Select(x => x.Image));
            }
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Records whether duplex was requested so the summary can name the print type.
            var res = new WorkerResult { DuplexPrint = View.DuplexPrint};
            try
            {
                var maxPullSize = ServicesPresenter.ConfigService.PrintPullValue;
                var printStatusList = new List<PrintingDocWithStatus>();
                res.LastInstanceIsBase = View.SelectedBaseCount > 0;
                for (int i = 0; i < View.SelectedBaseCount; i++)
                {
                    var workCode = CodeRange.GetNextBlankCode();
                    var pages = new List<PrintPageContent>();
                    pages.AddRange(GetRegistrationBlanks(workCode));
                    pages.AddRange(GetWritingBlanks(workCode));
                    // A unique document name lets the spooler job be found again when its status
                    // is polled.
                    var printingDoc = new PrintingDocWithStatus(string.Format("document{0}", Guid.NewGuid()));
                    var printingService = new PrintingService(printingDoc.DocName, pages, Dialog.PrinterSettings, View.DuplexPrint ? Duplex.Vertical : Duplex.Simplex, ServicesPresenter.ConfigService.PrintOpusBlankWithScale);
                    printingService.PrintImagesWithoutRectangle();
                    // A cancel after sending returns before the new job is tracked.
                    if (_worker.CancellationPending) return;
                    printingDoc.GetActualStatus();
                    printStatusList.Add(printingDoc);
                    // Throttle: while every tracked job is still unfinished and fault-free and the
                    // list has reached the pool size, poll every 100 ms. Example: with a pool of
                    // 3, after the third job it waits until one job prints or shows a fault flag.
                    while (NoExceptrStatuses(printStatusList) && printStatusList.Count >= maxPullSize)
                    {
                        Thread.Sleep(100);
                        if (_worker.CancellationPending) return;
                        foreach (var printStatus in printStatusList.ToArray())
                            printStatus.GetActualStatus();
                    }
                    // Printed jobs are dropped, and the first remaining job with a fault flag
                    // stops printing with its status as the message.
                    printStatusList.RemoveAll(printStatus => printStatus.DocStatus.ContainsFlag(WmiPrintJobStatusMask.Printed));
                    var errorstatus = printStatusList.Any() ? printStatusList.FirstOrDefault(x => !NoExceptrStatus(x.DocStatus)) : null;
                    if (errorstatus != null)
                    {
                        e.Result = res.SetError(errorstatus.DocStatus);
                        return;
                    }
                    res.BasePostCount = i + 1;
                    RefreshProgress(res);
                }
                // Additional sets follow the base sets; a true result becomes an exception that
                // the catch below turns into a generic error message.
                if (PrintManualBlank(Dialog, res)) throw new Exception("Ошибка печати.");
            }
            catch (NotFindRangeException baseException)
            {
                e.Result = res.SetError(baseException);
            }
            catch (Exception baseException)
            {
                e.Result = res.SetError(baseException);
            }
        }

        /// <summary>
        /// True for an empty list; otherwise each job must pass NoExceptrStatus.
        /// </summary>
        private static bool NoExceptrStatuses(IEnumerable<PrintingDocWithStatus> printStatuses)
        {
            var res = true;
            foreach (var printStatus in printStatuses)
            {
                res = res && NoExceptrStatus(printStatus.DocStatus);
            }
            return res;
        }

        /// <summary>
        /// True while a job has none of these flags. Printed is among them, so a finished job also
        /// ends the throttle wait above.
        /// </summary>
        private static bool NoExceptrStatus(WmiPrintJobStatusMask docStatus)
        {
            return
                !docStatus.ContainsFlag(WmiPrintJobStatusMask.Printed) &&
                !docStatus.ContainsFlag(WmiPrintJobStatusMask.Error) &&
                !docStatus.ContainsFlag(WmiPrintJobStatusMask.Deleted) &&
                !docStatus.ContainsFlag(WmiPrintJobStatusMask.Offline) &&
                !docStatus.ContainsFlag(WmiPrintJobStatusMask.Paperout) &&
                !docStatus.ContainsFlag(WmiPrintJobStatusMask.Restart) &&
                !docStatus.ContainsFlag(WmiPrintJobStatusMask.BlockedDevQ) &&
                !docStatus.ContainsFlag(WmiPrintJobStatusMask.UserInterventionReq) && 
                !docStatus.ContainsFlag(WmiPrintJobStatusMask.Deleting);
        }

        /// <summary>
        /// Batches the additional sets: 12 sets print as jobs of 5, 5 and 2, and
        /// AdditionalPostCount becomes 5, 10 and then 12. Returns true on cancel or on a faulted
        /// job.
        /// </summary>
        private bool PrintManualBlank(PrintDialog printDialog, WorkerResult workerResult)
        {
            var additionalCommunalCounnt = View.SelectedAdditionalCount;
            var maxPullSize = ServicesPresenter.ConfigService.PrintPullValue;
            var printStatusList = new List<PrintingDocWithStatus>();
            // With any additional sets the summary reports the additional count as the stopping
            // point.
            workerResult.LastInstanceIsBase = additionalCommunalCounnt <= 0;
            while (additionalCommunalCounnt > 0)
            {
                var additionalPages = new List<PrintPageContent>();
                int setCount;
                if (additionalCommunalCounnt > PrintAdditionalStep)
                {
                    setCount = PrintAdditionalStep;
                    additionalCommunalCounnt -= PrintAdditionalStep;
                }
                else
                {
                    setCount = additionalCommunalCounnt;
                    additionalCommunalCounnt = 0;
                }
                for (int j = 0; j < setCount; j++)
                    additionalPages.AddRange(GetManualWritingBlanks());
                var printingDoc1 = new PrintingDocWithStatus(string.Format("document{0}", Guid.NewGuid()));
                var printingService1 = new PrintingService(printingDoc1.DocName, additionalPages, printDialog.PrinterSettings, View.DuplexPrint ? Duplex.Vertical : Duplex.Simplex, ServicesPresenter.ConfigService.PrintOpusBlankWithScale);
                printingService1.PrintImagesWithoutRectangle();
                if (_worker.CancellationPending) return true;
                printingDoc1.GetActualStatus();
                printStatusList.Add(printingDoc1);
                while (NoExceptrStatuses(printStatusList) && printStatusList.Count >= maxPullSize)
                {
                    Thread.Sleep(100);
                    if (_worker.CancellationPending) return true;
                    foreach (var printStatus in printStatusList.ToArray())
                        printStatus.GetActualStatus();
                }
                printStatusList.RemoveAll(printStatus => printStatus.DocStatus.ContainsFlag(WmiPrintJobStatusMask.Printed));
                var errorstatus = printStatusList.Any() ? printStatusList.FirstOrDefault(x => !NoExceptrStatus(x.DocStatus)) : null;
                // Sets sent so far, which is the selected total minus those still left.
                workerResult.AdditionalPostCount = View.SelectedAdditionalCount - additionalCommunalCounnt;
                // Progress and the count are updated before the error check, so the summary
                // includes the batch whose job faulted.
                RefreshProgress(workerResult);
                if (errorstatus != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Accumulates counts and the error message on the worker thread and reaches the completion
        /// handler through e.Result.
        /// </summary>
        private class WorkerResult
        {
            public WorkerResult()
            {
                _message = "";
                DuplexPrint = false;
                BasePostCount = 0;
                AdditionalPostCount = 0;
                LastInstanceIsBase = true;
            }

            private string _message;

            public WorkerResult SetError(Exception rangeException)
            {
                _message = rangeException.Message;
                return this;
            }

            public WorkerResult SetError(WmiPrintJobStatusMask statusMask)
            {
                var message = statusMask.GetDescription();
                // Falls back to the numeric status value when the mask has no description.
                _message = string.IsNullOrEmpty(message) ? string.Format("[status {0}]", (int)statusMask) : message;
                return this;
            }

            public bool DuplexPrint { get; set; }

            public int BasePostCount { get; set; }

            public int AdditionalPostCount { get; set; }

            /// <summary>
            /// Picks the count of whichever phase ran last, base or additional.
            /// </summary>
            private int LastNum { get { return LastInstanceIsBase ? BasePostCount : AdditionalPostCount; } }
            public bool LastInstanceIsBase { get; set; }

            public override string ToString()
            {
                return _message;
            }

            public string QuasiReport
            {
                get
                {
                    // Builds the summary line by line: the stop reason, the print type, the counts
                    // sent (counts of zero are left out) and the instance where printing stopped.
                    var sb = new MessageList();
                    sb.Add("Печать остановлена - {0}", _message);
                    sb.Add(DuplexPrint ? "Тип печати: двусторонняя." : "Тип печати: односторонняя.");
                    sb.Add("На печать было отправлено:");
                    if (BasePostCount > 0)
                        sb.Add("{0} Основных комплектов", BasePostCount);
                    if(AdditionalPostCount>0)
                        sb.Add("{0} Дополнительных комплектов", AdditionalPostCount);
                    sb.Add("Печать остановлена на {0} экземпляре {1}", LastNum, LastInstanceIsBase ? "основных бланков" : "дополнительных бланков.");
                    return sb.ToString();
                }
            }
        }
    }
}
