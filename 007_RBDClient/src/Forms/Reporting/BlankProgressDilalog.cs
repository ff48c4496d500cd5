using System;
using System.Windows.Forms;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Reporting
{
    /// <summary>
    /// Modal progress of blank printing/export (BlankPresenter): Position is the percent done,
    /// set from the worker's ProgressChanged; "Отмена" (or Escape) raises OnCancel once, and the
    /// presenter closes the window when the worker has finished.
    /// </summary>
    public class BlankProgressDilalog : RbdForm
    {
        private readonly ProgressBar pb_progress;
        private readonly Label l_percent;
        private readonly DevExpress.XtraEditors.SimpleButton b_cancel;

        public BlankProgressDilalog()
        {
            pb_progress = new ProgressBar { Location = new System.Drawing.Point(25, 40), Size = new System.Drawing.Size(345, 23), Minimum = 0, Maximum = 100 };
            l_percent = new Label { Location = new System.Drawing.Point(25, 15), AutoSize = true, Text = "Выполнено: 0%" };
            b_cancel = new DevExpress.XtraEditors.SimpleButton { Location = new System.Drawing.Point(295, 80), Size = new System.Drawing.Size(75, 23), Text = "Отмена" };
            b_cancel.Click += (s, e) => CancelProgress();
            Controls.Add(pb_progress);
            Controls.Add(l_percent);
            Controls.Add(b_cancel);
            ClientSize = new System.Drawing.Size(400, 120);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Отмена печати
        /// </summary>
        public event EventHandler OnCancel;

        /// <summary>
        /// Процент выполнения (0..100)
        /// </summary>
        public int Position
        {
            get { return pb_progress.Value; }
            set
            {
                var value100 = Math.Max(pb_progress.Minimum, Math.Min(pb_progress.Maximum, value));
                pb_progress.Value = value100;
                l_percent.Text = string.Format("Выполнено: {0}%", value100);
            }
        }

        protected override void FormKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) CancelProgress();
        }

        private void CancelProgress()
        {
            if (!b_cancel.Enabled) return;
            b_cancel.Enabled = false;
            l_percent.Text = "Выполняется отмена операции...";
            if (OnCancel != null) OnCancel(this, EventArgs.Empty);
        }
    }
}
