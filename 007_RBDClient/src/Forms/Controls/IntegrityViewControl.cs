/*
 * Shows the progress of a database integrity check in a WinForms control. Callers of the view
 * interface report progress through OnBegin, OnResultDisplay for each step, and OnEnd. Each of
 * these marshals its changes onto the UI thread with Invoke, appending lines to the rich text box
 * and moving the progress bar. A static progress service can also drive the bar. The start and
 * restore buttons raise OnStart for subscribers, and restore first runs a database correction.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using DevExpress.XtraEditors;
using RBD.Common.Interfaces;
using RBD.Common.EventArgs;
using RBD.Client.Services;

namespace RBD.Client.Forms.Controls {
    public partial class IntegrityViewControl : UserControlBase, IIntegrityView {
        public IntegrityViewControl() {
            InitializeComponent();
            // The progress event is static and shared, so this handler filters incoming
            // notifications by type.
            ProgressBarService.OnProgressBarChange += new ProgressBarDelegate(ProgressBarService_OnProgressBarChange);

        }

        private void ProgressBarService_OnProgressBarChange(Type T, string controlId, CustomEventArgs<int> e) {
            // controlId is never compared, so every instance of this control type reacts to the
            // same notification.
            if (T != GetType()) return;
            var method = new EventHandler(delegate {
                pb_Result.Minimum = 0;
                pb_Result.Maximum = 100;
                pb_Result.Value = e.Argument;
            });
            // The bar changes only when this runs off the UI thread, because calls already on the
            // UI thread have InvokeRequired false and are skipped. For example, an argument of 40
            // shows the bar at 40 of 100.
            if (pb_Result.Value != e.Argument && !IsDisposed && InvokeRequired) Invoke(method);
        }

        #region IIntegrityView Members
        public IValidatorChecker ValidatorChecker {
            get {
                // The checker is resolved from the container on every read, so the restore handler
                // resolves it twice.
                return WinsdorContainer.GetContainer.Resolve<IValidatorChecker>();
            }
        }

        public event EventHandler OnStart;

        public void OnResultDisplay(string result, int currentStep, int allSteps, bool hasError) {
            MethodInvoker method = delegate {
                // Step 3 of 10 with result "ok" appends "> [3] ok" and sets the bar to 3 of 10.
                // Maximum is set before Value so that the current step stays within range.
                DisplayText(string.Format("[{0}] {1}", currentStep, result), hasError);
                pb_Result.Minimum = 0;
                pb_Result.Maximum = allSteps;
                pb_Result.Value = currentStep;
            };
            // Invoke blocks the calling thread until the UI thread has applied the update. The
            // update is dropped if the handle is gone, even when IsDisposed is false.
            if (IsDisposed || !IsHandleCreated) return;
            try { this.Invoke(method); } catch (ObjectDisposedException) { } catch (InvalidOperationException) { }
        }

        public void OnBegin(object sender, EventArgs e) {
            MethodInvoker method = delegate {
                ClearText();
                DisplaySystemText("Проверка целостности базы данных");
                pb_Result.Minimum = 0;
                // A maximum of 1 with value 0 shows an empty bar, and OnEnd fills it by setting
                // the value to 1.
                pb_Result.Maximum = 1;
                pb_Result.Value = 0;
                bt_Start.Text = "Выполняется проверка...";
                // Disabling the button keeps OnStart from being raised again until OnEnd
                // re-enables it.
                bt_Start.Enabled = false;
            };
            if (!IsDisposed) this.Invoke(method);
        }

        public void OnEnd(object sender, EventArgs e) {
            MethodInvoker method = delegate {
                DisplaySystemText("Проверка завершена");
                pb_Result.Minimum = 0;
                pb_Result.Maximum = 1;
                pb_Result.Value = 1;
                bt_Start.Text = "Начать проверку";
                bt_Start.Enabled = true;
            };
            if (!IsDisposed) this.Invoke(method);
        }

        public bool HasError {
            set {
                // Write-only: the restore button is enabled only while the last value set was
                // true.
                bt_restore.Enabled = value;
            }
        }

        #endregion

        #region Events Handlers

        private void bt_Start_Click(Object sender, EventArgs e) {
            // With no subscribers the click does nothing.
            if (OnStart != null) {
                OnStart(sender, e);
            }
        }

        #endregion

        #region Private Methods

        public void ClearText() {
            rtb_Result.Clear();
        }

        public void DisplayText(string text, bool hasError) {
            if (hasError) DisplayRedText(text);
            else DisplayText(text);
        }

        public void DisplayText(string text) {
            // Step lines get a "> " prefix, which separates them from the timestamped system
            // lines.
            rtb_Result.AppendText("> " + text + "\n");
        }


        /// <summary>
        /// Records the text length before and after appending and colours just that range red.
        /// The caret is then moved to the end with the default colour so the next append keeps it.
        /// </summary>
        public void DisplayRedText(string text) {
            int start=rtb_Result.TextLength;
            DisplayText(text);
            int end=rtb_Result.TextLength;
            rtb_Result.Select(start, end - start);
            rtb_Result.SelectionColor = System.Drawing.Color.Red;
            rtb_Result.Select(end, 0);
            rtb_Result.SelectionColor = rtb_Result.ForeColor;
        }

        public void DisplaySystemText(string text) {
            // DateTime.Now uses the current culture's default format.
            rtb_Result.AppendText(DateTime.Now + " " + text + "\n");
        }
        #endregion

        private void bt_restore_Click(object sender, EventArgs e) {
            // The correction runs first, then the OnStart subscribers, then a fresh check, all
            // synchronously in the click handler.
            ValidatorChecker.DoCorrectDB();
            if (OnStart != null) {
                OnStart(sender, e);
            }

            ValidatorChecker.CheckData();
        }
    }
}
