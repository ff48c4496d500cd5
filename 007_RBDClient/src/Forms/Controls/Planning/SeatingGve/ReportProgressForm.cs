/*
 * Modal progress window with a fixed caption and a bar from 0 to 100, moved by SetProgress while
 * GVE reports are generated.
 */
using System.Windows.Forms;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Controls.Planning.SeatingGve
{
    /// <summary>
    /// Окно хода формирования отчетов ГВЭ: процент готовности (0–100), который передает генератор отчетов.
    /// </summary>
    public class ReportProgressForm : RbdForm
    {
        private DevExpress.XtraEditors.LabelControl captionLabelControl;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl;

        public ReportProgressForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Values outside 0–100 are clamped; the form repaints at once, because generation runs on
        /// the UI thread.
        /// </summary>
        public void SetProgress(int percent)
        {
            // For example, 130 shows as 100 and -5 as 0.
            progressBarControl.Position = percent < 0 ? 0 : percent > 100 ? 100 : percent;
            progressBarControl.Refresh();
            Application.DoEvents();
        }

        private void InitializeComponent()
        {
            this.captionLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.progressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // captionLabelControl
            // 
            this.captionLabelControl.Location = new System.Drawing.Point(12, 12);
            this.captionLabelControl.Name = "captionLabelControl";
            this.captionLabelControl.Size = new System.Drawing.Size(200, 13);
            this.captionLabelControl.TabIndex = 0;
            this.captionLabelControl.Text = "Формирование отчетов ГВЭ...";
            // 
            // progressBarControl
            // 
            this.progressBarControl.Location = new System.Drawing.Point(12, 34);
            this.progressBarControl.Name = "progressBarControl";
            this.progressBarControl.Properties.Minimum = 0;
            this.progressBarControl.Properties.Maximum = 100;
            this.progressBarControl.Size = new System.Drawing.Size(360, 18);
            this.progressBarControl.TabIndex = 1;
            // 
            // ReportProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 66);
            this.ControlBox = false;
            this.Controls.Add(this.progressBarControl);
            this.Controls.Add(this.captionLabelControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ReportProgressForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Отчеты ГВЭ";
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
