namespace RBD.Client.Forms.Controls.Reporting
{
    partial class ExamDateSelectorControl
    {
        protected System.ComponentModel.IContainer components = null;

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
            this.cbWaves = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.subjectPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.subjectLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.examDatePanelControl = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.cbDates = new DevExpress.XtraEditors.LookUpEdit();
            this.lbl_Exams = new System.Windows.Forms.Label();
            this.giaFormPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.ddl_Gia = new DevExpress.XtraEditors.LookUpEdit();
            this.lbl_Gia = new System.Windows.Forms.Label();
            this.wavePanelControl = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.cbWaves.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.subjectPanelControl)).BeginInit();
            this.subjectPanelControl.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.subjectLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.examDatePanelControl)).BeginInit();
            this.examDatePanelControl.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.giaFormPanelControl)).BeginInit();
            this.giaFormPanelControl.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddl_Gia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wavePanelControl)).BeginInit();
            this.wavePanelControl.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbWaves
            // 
            this.cbWaves.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbWaves.Location = new System.Drawing.Point(103, 3);
            this.cbWaves.Name = "cbWaves";
            this.cbWaves.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cbWaves.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.cbWaves.Properties.Appearance.Options.UseBackColor = true;
            this.cbWaves.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbWaves.Properties.NullText = "Выберите из списка";
            this.cbWaves.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.cbWaves.Properties.ShowHeader = false;
            this.cbWaves.Size = new System.Drawing.Size(178, 20);
            this.cbWaves.TabIndex = 8;
            this.cbWaves.EditValueChanged += new System.EventHandler(this.cbSubjects_EditValueChanged);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 26);
            this.label1.TabIndex = 7;
            this.label1.Text = "Этап:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.subjectPanelControl);
            this.panelControl1.Controls.Add(this.examDatePanelControl);
            this.panelControl1.Controls.Add(this.giaFormPanelControl);
            this.panelControl1.Controls.Add(this.wavePanelControl);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.panelControl1.Size = new System.Drawing.Size(304, 114);
            this.panelControl1.TabIndex = 13;
            // 
            // subjectPanelControl
            // 
            this.subjectPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.subjectPanelControl.Controls.Add(this.tableLayoutPanel4);
            this.subjectPanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.subjectPanelControl.Location = new System.Drawing.Point(10, 83);
            this.subjectPanelControl.Name = "subjectPanelControl";
            this.subjectPanelControl.Size = new System.Drawing.Size(284, 26);
            this.subjectPanelControl.TabIndex = 31;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.subjectLookUpEdit, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(284, 26);
            this.tableLayoutPanel4.TabIndex = 9;
            // 
            // subjectLookUpEdit
            // 
            this.subjectLookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.subjectLookUpEdit.Location = new System.Drawing.Point(103, 3);
            this.subjectLookUpEdit.Name = "subjectLookUpEdit";
            this.subjectLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.subjectLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.subjectLookUpEdit.Properties.NullText = "Все предметы";
            this.subjectLookUpEdit.Properties.PopupWidth = 200;
            this.subjectLookUpEdit.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.subjectLookUpEdit.Properties.ShowHeader = false;
            this.subjectLookUpEdit.Size = new System.Drawing.Size(178, 20);
            this.subjectLookUpEdit.TabIndex = 13;
            this.subjectLookUpEdit.EditValueChanged += new System.EventHandler(this.subjectLookUpEdit_EditValueChanged);
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 26);
            this.label2.TabIndex = 7;
            this.label2.Text = "Предмет:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // examDatePanelControl
            // 
            this.examDatePanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.examDatePanelControl.Controls.Add(this.tableLayoutPanel3);
            this.examDatePanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.examDatePanelControl.Location = new System.Drawing.Point(10, 57);
            this.examDatePanelControl.Name = "examDatePanelControl";
            this.examDatePanelControl.Size = new System.Drawing.Size(284, 26);
            this.examDatePanelControl.TabIndex = 30;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.cbDates, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lbl_Exams, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(284, 26);
            this.tableLayoutPanel3.TabIndex = 9;
            // 
            // cbDates
            // 
            this.cbDates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDates.Location = new System.Drawing.Point(103, 3);
            this.cbDates.Name = "cbDates";
            this.cbDates.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cbDates.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbDates.Properties.NullText = "Выберите из списка";
            this.cbDates.Properties.PopupWidth = 200;
            this.cbDates.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.cbDates.Properties.ShowHeader = false;
            this.cbDates.Size = new System.Drawing.Size(178, 20);
            this.cbDates.TabIndex = 13;
            this.cbDates.EditValueChanged += new System.EventHandler(this.cbDates_EditValueChanged);
            // 
            // lbl_Exams
            // 
            this.lbl_Exams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_Exams.Location = new System.Drawing.Point(3, 0);
            this.lbl_Exams.Name = "lbl_Exams";
            this.lbl_Exams.Size = new System.Drawing.Size(94, 26);
            this.lbl_Exams.TabIndex = 7;
            this.lbl_Exams.Text = "Дата экзамена:";
            this.lbl_Exams.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // giaFormPanelControl
            // 
            this.giaFormPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.giaFormPanelControl.Controls.Add(this.tableLayoutPanel2);
            this.giaFormPanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.giaFormPanelControl.Location = new System.Drawing.Point(10, 31);
            this.giaFormPanelControl.Name = "giaFormPanelControl";
            this.giaFormPanelControl.Size = new System.Drawing.Size(284, 26);
            this.giaFormPanelControl.TabIndex = 29;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.ddl_Gia, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lbl_Gia, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(284, 26);
            this.tableLayoutPanel2.TabIndex = 9;
            // 
            // ddl_Gia
            // 
            this.ddl_Gia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ddl_Gia.Location = new System.Drawing.Point(103, 3);
            this.ddl_Gia.Name = "ddl_Gia";
            this.ddl_Gia.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ddl_Gia.Properties.NullText = "Выберите форму ГИА";
            this.ddl_Gia.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.ddl_Gia.Properties.ShowHeader = false;
            this.ddl_Gia.Size = new System.Drawing.Size(178, 20);
            this.ddl_Gia.TabIndex = 27;
            this.ddl_Gia.EditValueChanged += new System.EventHandler(this.ddl_Gia_EditValueChanged);
            // 
            // lbl_Gia
            // 
            this.lbl_Gia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_Gia.Location = new System.Drawing.Point(3, 0);
            this.lbl_Gia.Name = "lbl_Gia";
            this.lbl_Gia.Size = new System.Drawing.Size(94, 26);
            this.lbl_Gia.TabIndex = 7;
            this.lbl_Gia.Text = "Форма ГИА:";
            this.lbl_Gia.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // wavePanelControl
            // 
            this.wavePanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.wavePanelControl.Controls.Add(this.tableLayoutPanel1);
            this.wavePanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.wavePanelControl.Location = new System.Drawing.Point(10, 5);
            this.wavePanelControl.Name = "wavePanelControl";
            this.wavePanelControl.Size = new System.Drawing.Size(284, 26);
            this.wavePanelControl.TabIndex = 28;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbWaves, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(284, 26);
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // ExamDateSelectorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "ExamDateSelectorControl";
            this.Size = new System.Drawing.Size(304, 114);
            ((System.ComponentModel.ISupportInitialize)(this.cbWaves.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.subjectPanelControl)).EndInit();
            this.subjectPanelControl.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.subjectLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.examDatePanelControl)).EndInit();
            this.examDatePanelControl.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbDates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.giaFormPanelControl)).EndInit();
            this.giaFormPanelControl.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ddl_Gia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wavePanelControl)).EndInit();
            this.wavePanelControl.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected DevExpress.XtraEditors.LookUpEdit cbWaves;
        protected System.Windows.Forms.Label label1;
        protected DevExpress.XtraEditors.PanelControl panelControl1;
        protected DevExpress.XtraEditors.PanelControl examDatePanelControl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        protected DevExpress.XtraEditors.LookUpEdit cbDates;
        protected System.Windows.Forms.Label lbl_Exams;
        protected DevExpress.XtraEditors.PanelControl giaFormPanelControl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        protected DevExpress.XtraEditors.LookUpEdit ddl_Gia;
        protected System.Windows.Forms.Label lbl_Gia;
        protected DevExpress.XtraEditors.PanelControl wavePanelControl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        protected DevExpress.XtraEditors.PanelControl subjectPanelControl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        protected DevExpress.XtraEditors.LookUpEdit subjectLookUpEdit;
        protected System.Windows.Forms.Label label2;
    }
}
