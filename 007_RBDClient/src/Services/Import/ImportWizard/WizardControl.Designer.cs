namespace RBD.Client.Services.Import.ImportWizard
{
    partial class WizardControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.navBarGroup1 = new DevExpress.XtraNavBar.NavBarGroup();
            this.pnl_Progress = new System.Windows.Forms.Panel();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.pnl_WizardStep = new System.Windows.Forms.Panel();
            this.pnl_WizardButtons = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.progressControl = new DevExpress.XtraEditors.ProgressBarControl();
            this.ctrl_WizardButtons = new RBD.Client.Services.Import.Common.Controls.WizardButtonsControl();
            this.pnl_WizardInfo = new System.Windows.Forms.Panel();
            this.lbl_StepName = new System.Windows.Forms.Label();
            this.lbl_StepNumber = new System.Windows.Forms.Label();
            this.ctrl_WizardProgress = new RBD.Client.Services.Import.Common.Controls.WizardProgressControl();
            this.pnl_Progress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.pnl_WizardButtons.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressControl.Properties)).BeginInit();
            this.pnl_WizardInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // navBarGroup1
            // 
            this.navBarGroup1.Caption = "navBarGroup1";
            this.navBarGroup1.Expanded = true;
            this.navBarGroup1.Name = "navBarGroup1";
            // 
            // pnl_Progress
            // 
            this.pnl_Progress.Controls.Add(this.splitContainerControl1);
            this.pnl_Progress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Progress.Location = new System.Drawing.Point(0, 0);
            this.pnl_Progress.Margin = new System.Windows.Forms.Padding(0);
            this.pnl_Progress.Name = "pnl_Progress";
            this.pnl_Progress.Size = new System.Drawing.Size(886, 616);
            this.pnl_Progress.TabIndex = 37;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainerControl1.Appearance.Options.UseBackColor = true;
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.pnl_WizardStep);
            this.splitContainerControl1.Panel1.Controls.Add(this.pnl_WizardButtons);
            this.splitContainerControl1.Panel1.Controls.Add(this.pnl_WizardInfo);
            this.splitContainerControl1.Panel1.MinSize = 500;
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.ctrl_WizardProgress);
            this.splitContainerControl1.Panel2.MinSize = 100;
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(886, 616);
            this.splitContainerControl1.TabIndex = 1;
            this.splitContainerControl1.Text = "splitContainerControl1";
            this.splitContainerControl1.SplitterPositionChanged += new System.EventHandler(this.splitContainerControl1_SplitterPositionChanged);
            // 
            // pnl_WizardStep
            // 
            this.pnl_WizardStep.BackColor = System.Drawing.SystemColors.Control;
            this.pnl_WizardStep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_WizardStep.Location = new System.Drawing.Point(0, 43);
            this.pnl_WizardStep.Name = "pnl_WizardStep";
            this.pnl_WizardStep.Size = new System.Drawing.Size(886, 429);
            this.pnl_WizardStep.TabIndex = 1;
            // 
            // pnl_WizardButtons
            // 
            this.pnl_WizardButtons.BackColor = System.Drawing.SystemColors.Control;
            this.pnl_WizardButtons.Controls.Add(this.panel1);
            this.pnl_WizardButtons.Controls.Add(this.ctrl_WizardButtons);
            this.pnl_WizardButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_WizardButtons.Location = new System.Drawing.Point(0, 472);
            this.pnl_WizardButtons.Margin = new System.Windows.Forms.Padding(0);
            this.pnl_WizardButtons.Name = "pnl_WizardButtons";
            this.pnl_WizardButtons.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.pnl_WizardButtons.Size = new System.Drawing.Size(886, 38);
            this.pnl_WizardButtons.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.progressControl);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 5);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(10, 3, 5, 3);
            this.panel1.Size = new System.Drawing.Size(521, 28);
            this.panel1.TabIndex = 0;
            // 
            // progressControl
            // 
            this.progressControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressControl.EditValue = "0";
            this.progressControl.Location = new System.Drawing.Point(10, 3);
            this.progressControl.Name = "progressControl";
            this.progressControl.Properties.EndColor = System.Drawing.Color.Empty;
            this.progressControl.Properties.ShowTitle = true;
            this.progressControl.Properties.StartColor = System.Drawing.Color.Empty;
            this.progressControl.Size = new System.Drawing.Size(506, 22);
            this.progressControl.TabIndex = 0;
            this.progressControl.Visible = false;
            // 
            // ctrl_WizardButtons
            // 
            this.ctrl_WizardButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.ctrl_WizardButtons.Location = new System.Drawing.Point(521, 5);
            this.ctrl_WizardButtons.Margin = new System.Windows.Forms.Padding(0);
            this.ctrl_WizardButtons.Name = "ctrl_WizardButtons";
            this.ctrl_WizardButtons.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.ctrl_WizardButtons.Size = new System.Drawing.Size(365, 28);
            this.ctrl_WizardButtons.TabIndex = 1;
            this.ctrl_WizardButtons.WizardSteps = null;
            // 
            // pnl_WizardInfo
            // 
            this.pnl_WizardInfo.BackColor = System.Drawing.SystemColors.Control;
            this.pnl_WizardInfo.Controls.Add(this.lbl_StepName);
            this.pnl_WizardInfo.Controls.Add(this.lbl_StepNumber);
            this.pnl_WizardInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_WizardInfo.Location = new System.Drawing.Point(0, 0);
            this.pnl_WizardInfo.Name = "pnl_WizardInfo";
            this.pnl_WizardInfo.Padding = new System.Windows.Forms.Padding(10);
            this.pnl_WizardInfo.Size = new System.Drawing.Size(886, 43);
            this.pnl_WizardInfo.TabIndex = 0;
            // 
            // lbl_StepName
            // 
            this.lbl_StepName.AutoSize = true;
            this.lbl_StepName.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_StepName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)), true);
            this.lbl_StepName.Location = new System.Drawing.Point(90, 10);
            this.lbl_StepName.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_StepName.Name = "lbl_StepName";
            this.lbl_StepName.Size = new System.Drawing.Size(145, 24);
            this.lbl_StepName.TabIndex = 1;
            this.lbl_StepName.Text = "Название шага";
            // 
            // lbl_StepNumber
            // 
            this.lbl_StepNumber.AutoSize = true;
            this.lbl_StepNumber.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_StepNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)), true);
            this.lbl_StepNumber.Location = new System.Drawing.Point(10, 10);
            this.lbl_StepNumber.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_StepNumber.Name = "lbl_StepNumber";
            this.lbl_StepNumber.Size = new System.Drawing.Size(80, 24);
            this.lbl_StepNumber.TabIndex = 0;
            this.lbl_StepNumber.Text = "Шаг №*.";
            // 
            // ctrl_WizardProgress
            // 
            this.ctrl_WizardProgress.BackColor = System.Drawing.SystemColors.Control;
            this.ctrl_WizardProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrl_WizardProgress.Location = new System.Drawing.Point(0, 0);
            this.ctrl_WizardProgress.Name = "ctrl_WizardProgress";
            this.ctrl_WizardProgress.Padding = new System.Windows.Forms.Padding(10, 3, 10, 10);
            this.ctrl_WizardProgress.Size = new System.Drawing.Size(886, 100);
            this.ctrl_WizardProgress.TabIndex = 0;
            // 
            // WizardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnl_Progress);
            this.Name = "WizardControl";
            this.Size = new System.Drawing.Size(886, 616);
            this.pnl_Progress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.pnl_WizardButtons.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressControl.Properties)).EndInit();
            this.pnl_WizardInfo.ResumeLayout(false);
            this.pnl_WizardInfo.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraNavBar.NavBarGroup navBarGroup1;
        private System.Windows.Forms.Panel pnl_Progress;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private System.Windows.Forms.Panel pnl_WizardStep;
        private System.Windows.Forms.Panel pnl_WizardButtons;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.ProgressBarControl progressControl;
        private RBD.Client.Services.Import.Common.Controls.WizardButtonsControl ctrl_WizardButtons;
        private System.Windows.Forms.Panel pnl_WizardInfo;
        private System.Windows.Forms.Label lbl_StepName;
        private System.Windows.Forms.Label lbl_StepNumber;
        private RBD.Client.Services.Import.Common.Controls.WizardProgressControl ctrl_WizardProgress;
    }
}
