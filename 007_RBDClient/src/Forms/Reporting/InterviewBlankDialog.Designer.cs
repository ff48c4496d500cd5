namespace RBD.Client.Forms.Reporting
{
    partial class InterviewBlankDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.seBaseCount = new DevExpress.XtraEditors.SpinEdit();
            this.participantCalculateSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.seUsedCnt = new DevExpress.XtraEditors.SpinEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.remainingCodesSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.examDateSelector = new RBD.Client.Forms.Controls.Reporting.OpusExamDateSelectorControl();
            ((System.ComponentModel.ISupportInitialize)(this.seBaseCount.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seUsedCnt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.remainingCodesSpinEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Location = new System.Drawing.Point(388, 10);
            // 
            // showSimpleButton
            // 
            this.showSimpleButton.Location = new System.Drawing.Point(313, 10);
            // 
            // seBaseCount
            // 
            this.seBaseCount.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seBaseCount.Location = new System.Drawing.Point(327, 89);
            this.seBaseCount.Name = "seBaseCount";
            this.seBaseCount.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.seBaseCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seBaseCount.Properties.DisplayFormat.FormatString = "### ##0";
            this.seBaseCount.Properties.IsFloatValue = false;
            this.seBaseCount.Properties.Mask.EditMask = "N00";
            this.seBaseCount.Properties.MaxValue = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.seBaseCount.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seBaseCount.Size = new System.Drawing.Size(86, 22);
            this.seBaseCount.TabIndex = 6;
            // 
            // participantCalculateSelector
            // 
            this.participantCalculateSelector.AllowMultiselect = false;
            this.participantCalculateSelector.IsChanged = false;
            this.participantCalculateSelector.Location = new System.Drawing.Point(17, 39);
            this.participantCalculateSelector.Name = "participantCalculateSelector";
            this.participantCalculateSelector.Presenter = null;
            this.participantCalculateSelector.Selections = null;
            this.participantCalculateSelector.SingleSelection = null;
            this.participantCalculateSelector.Size = new System.Drawing.Size(399, 27);
            this.participantCalculateSelector.TabIndex = 9;
            this.participantCalculateSelector.Title = "Выбор распределенных участников";
            this.participantCalculateSelector.UndefinedText = null;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(201, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Подсчет распределенных участников";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 121);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(171, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Количество доступных номеров";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.examDateSelector);
            this.groupBox1.Location = new System.Drawing.Point(23, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(428, 112);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Фильтр";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.seUsedCnt);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.remainingCodesSpinEdit);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.seBaseCount);
            this.groupBox2.Controls.Add(this.participantCalculateSelector);
            this.groupBox2.Location = new System.Drawing.Point(23, 130);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(428, 186);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 93);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(134, 13);
            this.label4.TabIndex = 18;
            this.label4.Text = "Количество экземпляров";
            // 
            // seUsedCnt
            // 
            this.seUsedCnt.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seUsedCnt.Location = new System.Drawing.Point(327, 145);
            this.seUsedCnt.Name = "seUsedCnt";
            this.seUsedCnt.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.seUsedCnt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seUsedCnt.Properties.DisplayFormat.FormatString = "### ### ##0";
            this.seUsedCnt.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seUsedCnt.Properties.EditFormat.FormatString = "### ### ##0";
            this.seUsedCnt.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seUsedCnt.Properties.IsFloatValue = false;
            this.seUsedCnt.Properties.Mask.EditMask = "N00";
            this.seUsedCnt.Properties.ReadOnly = true;
            this.seUsedCnt.Size = new System.Drawing.Size(86, 22);
            this.seUsedCnt.TabIndex = 17;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 149);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(206, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "Количество израсходованных номеров";
            // 
            // remainingCodesSpinEdit
            // 
            this.remainingCodesSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.remainingCodesSpinEdit.Location = new System.Drawing.Point(327, 117);
            this.remainingCodesSpinEdit.Name = "remainingCodesSpinEdit";
            this.remainingCodesSpinEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.remainingCodesSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.remainingCodesSpinEdit.Properties.DisplayFormat.FormatString = "### ### ##0";
            this.remainingCodesSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.remainingCodesSpinEdit.Properties.EditFormat.FormatString = "### ### ##0";
            this.remainingCodesSpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.remainingCodesSpinEdit.Properties.IsFloatValue = false;
            this.remainingCodesSpinEdit.Properties.Mask.EditMask = "N00";
            this.remainingCodesSpinEdit.Properties.ReadOnly = true;
            this.remainingCodesSpinEdit.Size = new System.Drawing.Size(86, 22);
            this.remainingCodesSpinEdit.TabIndex = 13;
            // 
            // examDateSelector
            // 
            this.examDateSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.examDateSelector.Location = new System.Drawing.Point(23, 26);
            this.examDateSelector.Name = "examDateSelector";
            this.examDateSelector.SelectedWave = null;
            this.examDateSelector.Size = new System.Drawing.Size(383, 60);
            this.examDateSelector.TabIndex = 105;
            // 
            // InterviewBlankDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(473, 359);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "InterviewBlankDialog";
            this.Text = "ИС-10 Бланки для итогового собеседования";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.seBaseCount.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seUsedCnt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.remainingCodesSpinEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.SpinEdit seBaseCount;
        protected RBD.Client.Forms.Controls.ControlCommon.DictionarySelector participantCalculateSelector;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.SpinEdit remainingCodesSpinEdit;
        private DevExpress.XtraEditors.SpinEdit seUsedCnt;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private RBD.Client.Forms.Controls.Reporting.OpusExamDateSelectorControl examDateSelector;
    }
}
