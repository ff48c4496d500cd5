namespace RBD.Client.Forms.Reporting.Collect
{
    partial class StationExamsTechnologyReportDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.territoryFilterPanel = new DevExpress.XtraEditors.PanelControl();
            this.label4 = new System.Windows.Forms.Label();
            this.MoyoSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.radioButtonATE = new System.Windows.Forms.RadioButton();
            this.AteSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.radioButtonMOUO = new System.Windows.Forms.RadioButton();
            this.examDateSelector = new RBD.Client.Forms.Controls.Reporting.ExamDateSelectorControl();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.territoryFilterPanel)).BeginInit();
            this.territoryFilterPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Location = new System.Drawing.Point(333, 10);
            // 
            // showSimpleButton
            // 
            this.showSimpleButton.Location = new System.Drawing.Point(258, 10);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.territoryFilterPanel);
            this.groupBox1.Controls.Add(this.examDateSelector);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(394, 234);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Фильтр";
            // 
            // territoryFilterPanel
            // 
            this.territoryFilterPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.territoryFilterPanel.Controls.Add(this.label4);
            this.territoryFilterPanel.Controls.Add(this.MoyoSelector);
            this.territoryFilterPanel.Controls.Add(this.radioButtonATE);
            this.territoryFilterPanel.Controls.Add(this.AteSelector);
            this.territoryFilterPanel.Controls.Add(this.radioButtonMOUO);
            this.territoryFilterPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.territoryFilterPanel.Location = new System.Drawing.Point(3, 131);
            this.territoryFilterPanel.Name = "territoryFilterPanel";
            this.territoryFilterPanel.Size = new System.Drawing.Size(388, 100);
            this.territoryFilterPanel.TabIndex = 44;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(195, 13);
            this.label4.TabIndex = 43;
            this.label4.Text = "Формировать отчет по МСУ или АТЕ:";
            // 
            // MoyoSelector
            // 
            this.MoyoSelector.AllowMultiselect = false;
            this.MoyoSelector.IsChanged = false;
            this.MoyoSelector.Location = new System.Drawing.Point(117, 27);
            this.MoyoSelector.Name = "MoyoSelector";
            this.MoyoSelector.Presenter = null;
            this.MoyoSelector.Selections = null;
            this.MoyoSelector.SingleSelection = null;
            this.MoyoSelector.Size = new System.Drawing.Size(237, 27);
            this.MoyoSelector.TabIndex = 39;
            this.MoyoSelector.Title = null;
            this.MoyoSelector.UndefinedText = null;
            // 
            // radioButtonATE
            // 
            this.radioButtonATE.AutoSize = true;
            this.radioButtonATE.Location = new System.Drawing.Point(52, 54);
            this.radioButtonATE.Name = "radioButtonATE";
            this.radioButtonATE.Size = new System.Drawing.Size(44, 17);
            this.radioButtonATE.TabIndex = 42;
            this.radioButtonATE.Text = "АТЕ";
            this.radioButtonATE.UseVisualStyleBackColor = true;
            // 
            // AteSelector
            // 
            this.AteSelector.AllowMultiselect = false;
            this.AteSelector.IsChanged = false;
            this.AteSelector.Location = new System.Drawing.Point(117, 51);
            this.AteSelector.Name = "AteSelector";
            this.AteSelector.Presenter = null;
            this.AteSelector.Selections = null;
            this.AteSelector.SingleSelection = null;
            this.AteSelector.Size = new System.Drawing.Size(237, 27);
            this.AteSelector.TabIndex = 40;
            this.AteSelector.Title = null;
            this.AteSelector.UndefinedText = null;
            // 
            // radioButtonMOUO
            // 
            this.radioButtonMOUO.AutoSize = true;
            this.radioButtonMOUO.Location = new System.Drawing.Point(52, 30);
            this.radioButtonMOUO.Name = "radioButtonMOUO";
            this.radioButtonMOUO.Size = new System.Drawing.Size(47, 17);
            this.radioButtonMOUO.TabIndex = 41;
            this.radioButtonMOUO.Text = "МСУ";
            this.radioButtonMOUO.UseVisualStyleBackColor = true;
            // 
            // examDateSelector
            // 
            this.examDateSelector.Location = new System.Drawing.Point(25, 19);
            this.examDateSelector.Name = "examDateSelector";
            this.examDateSelector.SelectedWave = null;
            this.examDateSelector.Size = new System.Drawing.Size(349, 93);
            this.examDateSelector.TabIndex = 38;
            // 
            // StationExamsTechnologyReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(418, 291);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "StationExamsTechnologyReportDialog";
            this.Text = "К-01В Контроль назначения ППЭ (технологии проведения)";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.territoryFilterPanel)).EndInit();
            this.territoryFilterPanel.ResumeLayout(false);
            this.territoryFilterPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private RBD.Client.Forms.Controls.Reporting.ExamDateSelectorControl examDateSelector;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton radioButtonATE;
        private System.Windows.Forms.RadioButton radioButtonMOUO;
        private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector AteSelector;
        private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector MoyoSelector;
        private DevExpress.XtraEditors.PanelControl territoryFilterPanel;
    }
}
