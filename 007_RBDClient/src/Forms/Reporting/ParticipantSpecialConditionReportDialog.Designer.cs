namespace RBD.Client.Forms.Reporting
{
    partial class ParticipantSpecialConditionReportDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up all used resources.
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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.ovzLookupEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.cb_Limit = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new System.Windows.Forms.Label();
            this.selSchool = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.selArea = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.selGovernment = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.examSelectorSeControl = new RBD.Client.Forms.Controls.Reporting.ExamSelectorSeControl();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ovzLookupEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Limit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Location = new System.Drawing.Point(351, 10);
            // 
            // showSimpleButton
            // 
            this.showSimpleButton.Location = new System.Drawing.Point(276, 10);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.labelControl1);
            this.groupBox1.Controls.Add(this.ovzLookupEdit);
            this.groupBox1.Controls.Add(this.cb_Limit);
            this.groupBox1.Controls.Add(this.labelControl9);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.selSchool);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.selArea);
            this.groupBox1.Controls.Add(this.selGovernment);
            this.groupBox1.Controls.Add(this.examSelectorSeControl);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(412, 378);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Фильтр";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl1.Location = new System.Drawing.Point(41, 315);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(69, 13);
            this.labelControl1.TabIndex = 78;
            this.labelControl1.Text = "Признак ОВЗ:";
            // 
            // ovzLookupEdit
            // 
            this.ovzLookupEdit.Location = new System.Drawing.Point(116, 312);
            this.ovzLookupEdit.Name = "ovzLookupEdit";
            this.ovzLookupEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.ovzLookupEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ovzLookupEdit.Properties.DropDownRows = 2;
            this.ovzLookupEdit.Properties.NullText = "";
            this.ovzLookupEdit.Properties.ShowHeader = false;
            this.ovzLookupEdit.Size = new System.Drawing.Size(52, 20);
            this.ovzLookupEdit.TabIndex = 77;
            // 
            // cb_Limit
            // 
            this.cb_Limit.Location = new System.Drawing.Point(116, 286);
            this.cb_Limit.Name = "cb_Limit";
            this.cb_Limit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_Limit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_Limit.Properties.DropDownRows = 3;
            this.cb_Limit.Properties.NullText = "";
            this.cb_Limit.Properties.ShowHeader = false;
            this.cb_Limit.Size = new System.Drawing.Size(233, 20);
            this.cb_Limit.TabIndex = 75;
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Options.UseTextOptions = true;
            this.labelControl9.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl9.Location = new System.Drawing.Point(13, 289);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(97, 13);
            this.labelControl9.TabIndex = 76;
            this.labelControl9.Text = "Принцип рассадки:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(44, 99);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 13);
            this.label3.TabIndex = 41;
            this.label3.Text = "ОО:";
            // 
            // selSchool
            // 
            this.selSchool.AllowMultiselect = false;
            this.selSchool.IsChanged = false;
            this.selSchool.Location = new System.Drawing.Point(78, 92);
            this.selSchool.Name = "selSchool";
            this.selSchool.Presenter = null;
            this.selSchool.Selections = null;
            this.selSchool.SingleSelection = null;
            this.selSchool.Size = new System.Drawing.Size(297, 27);
            this.selSchool.TabIndex = 40;
            this.selSchool.Title = null;
            this.selSchool.UndefinedText = null;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(41, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 39;
            this.label2.Text = "АТЕ:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 38;
            this.label1.Text = "МСУ:";
            // 
            // selArea
            // 
            this.selArea.AllowMultiselect = false;
            this.selArea.IsChanged = false;
            this.selArea.Location = new System.Drawing.Point(78, 59);
            this.selArea.Name = "selArea";
            this.selArea.Presenter = null;
            this.selArea.Selections = null;
            this.selArea.SingleSelection = null;
            this.selArea.Size = new System.Drawing.Size(297, 27);
            this.selArea.TabIndex = 33;
            this.selArea.Title = null;
            this.selArea.UndefinedText = null;
            // 
            // selGovernment
            // 
            this.selGovernment.AllowMultiselect = false;
            this.selGovernment.IsChanged = false;
            this.selGovernment.Location = new System.Drawing.Point(78, 26);
            this.selGovernment.Name = "selGovernment";
            this.selGovernment.Presenter = null;
            this.selGovernment.Selections = null;
            this.selGovernment.SingleSelection = null;
            this.selGovernment.Size = new System.Drawing.Size(297, 27);
            this.selGovernment.TabIndex = 32;
            this.selGovernment.Title = null;
            this.selGovernment.UndefinedText = null;
            // 
            // examSelectorSeControl
            // 
            this.examSelectorSeControl.Location = new System.Drawing.Point(16, 136);
            this.examSelectorSeControl.Name = "examSelectorSeControl";
            this.examSelectorSeControl.SelectedWave = null;
            this.examSelectorSeControl.Size = new System.Drawing.Size(348, 109);
            this.examSelectorSeControl.TabIndex = 27;
            // 
            // ParticipantSpecialConditionReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(436, 445);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ParticipantSpecialConditionReportDialog";
            this.Text = "К-12 Необходимость обеспечения специальных условий для участников";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ovzLookupEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Limit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Controls.ControlCommon.DictionarySelector selArea;
        private Controls.ControlCommon.DictionarySelector selGovernment;
        private System.Windows.Forms.Label label3;
        private Controls.ControlCommon.DictionarySelector selSchool;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.LookUpEdit cb_Limit;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private Controls.Reporting.ExamSelectorSeControl examSelectorSeControl;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LookUpEdit ovzLookupEdit;
    }
}
