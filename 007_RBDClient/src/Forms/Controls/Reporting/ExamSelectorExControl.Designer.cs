namespace RBD.Client.Forms.Controls.Reporting
{
    partial class ExamSelectorExControl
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
            this.cb_dates = new DevExpress.XtraEditors.LookUpEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.cb_subjects = new DevExpress.XtraEditors.LookUpEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.cb_waves = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.cbGiaForm = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lbl_Gia = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cb_dates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_subjects.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_waves.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGiaForm.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cb_dates
            // 
            this.cb_dates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_dates.Location = new System.Drawing.Point(100, 58);
            this.cb_dates.Name = "cb_dates";
            this.cb_dates.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_dates.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_dates.Properties.NullText = "Выберите из списка";
            this.cb_dates.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.cb_dates.Properties.ShowHeader = false;
            this.cb_dates.Size = new System.Drawing.Size(189, 20);
            this.cb_dates.TabIndex = 12;
            this.cb_dates.EditValueChanged += new System.EventHandler(this.cb_dates_EditValueChanged);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Дата экзамена:";
            // 
            // cb_subjects
            // 
            this.cb_subjects.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_subjects.Location = new System.Drawing.Point(100, 87);
            this.cb_subjects.Name = "cb_subjects";
            this.cb_subjects.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_subjects.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_subjects.Properties.NullText = "Выберите из списка";
            this.cb_subjects.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.cb_subjects.Properties.ShowHeader = false;
            this.cb_subjects.Size = new System.Drawing.Size(189, 20);
            this.cb_subjects.TabIndex = 10;
            this.cb_subjects.EditValueChanged += new System.EventHandler(this.cb_subjects_EditValueChanged);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(41, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Предмет:";
            // 
            // cb_waves
            // 
            this.cb_waves.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_waves.Location = new System.Drawing.Point(100, 6);
            this.cb_waves.Name = "cb_waves";
            this.cb_waves.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_waves.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.cb_waves.Properties.Appearance.Options.UseBackColor = true;
            this.cb_waves.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_waves.Properties.NullText = "Выберите из списка";
            this.cb_waves.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.cb_waves.Properties.ShowHeader = false;
            this.cb_waves.Size = new System.Drawing.Size(189, 20);
            this.cb_waves.TabIndex = 8;
            this.cb_waves.EditValueChanged += new System.EventHandler(this.cb_waves_EditValueChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(60, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Этап:";
            // 
            // cbGiaForm
            // 
            this.cbGiaForm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbGiaForm.Location = new System.Drawing.Point(100, 32);
            this.cbGiaForm.Name = "cbGiaForm";
            this.cbGiaForm.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cbGiaForm.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.cbGiaForm.Properties.Appearance.Options.UseBackColor = true;
            this.cbGiaForm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbGiaForm.Properties.NullText = "Выберите из списка";
            this.cbGiaForm.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbGiaForm.Size = new System.Drawing.Size(189, 20);
            this.cbGiaForm.TabIndex = 28;
            this.cbGiaForm.EditValueChanged += new System.EventHandler(this.cb_waves_EditValueChanged);
            // 
            // lbl_Gia
            // 
            this.lbl_Gia.AutoSize = true;
            this.lbl_Gia.Location = new System.Drawing.Point(30, 35);
            this.lbl_Gia.Name = "lbl_Gia";
            this.lbl_Gia.Size = new System.Drawing.Size(66, 13);
            this.lbl_Gia.TabIndex = 29;
            this.lbl_Gia.Text = "Форма ГИА:";
            // 
            // ExamSelectorExControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbGiaForm);
            this.Controls.Add(this.lbl_Gia);
            this.Controls.Add(this.cb_dates);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cb_subjects);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cb_waves);
            this.Controls.Add(this.label1);
            this.Name = "ExamSelectorExControl";
            this.Size = new System.Drawing.Size(304, 116);
            ((System.ComponentModel.ISupportInitialize)(this.cb_dates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_subjects.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_waves.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGiaForm.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LookUpEdit cb_dates;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.LookUpEdit cb_subjects;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.LookUpEdit cb_waves;
        private System.Windows.Forms.Label label1;
        protected DevExpress.XtraEditors.ComboBoxEdit cbGiaForm;
        protected System.Windows.Forms.Label lbl_Gia;
    }
}
