namespace RBD.Client.Forms.Controls.Planning
{
    partial class ParticipantDistributionPlanControl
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.School = new DevExpress.XtraPivotGrid.PivotGridField();
            this.ClassDesign = new DevExpress.XtraPivotGrid.PivotGridField();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.pn_info = new RBD.Client.Forms.Controls.ControlCommon.TransparentPanel();
            this.l_info = new DevExpress.XtraEditors.LabelControl();
            this.pivotMatrix = new DevExpress.XtraPivotGrid.PivotGridControl();
            this.ExamDateField = new DevExpress.XtraPivotGrid.PivotGridField();
            this.SubjectName = new DevExpress.XtraPivotGrid.PivotGridField();
            this.Key1 = new DevExpress.XtraPivotGrid.PivotGridField();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.cb_speicialSeats = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.panel7.SuspendLayout();
            this.panel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.pn_info.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pivotMatrix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // School
            // 
            this.School.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea;
            this.School.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.School.AreaIndex = 0;
            this.School.Caption = "ОО";
            this.School.FieldName = "SchoolID";
            this.School.GrandTotalCellFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.School.Name = "School";
            this.School.Options.AllowDrag = DevExpress.Utils.DefaultBoolean.False;
            this.School.Options.AllowEdit = false;
            this.School.Options.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.School.Options.ReadOnly = true;
            this.School.Options.ShowGrandTotal = false;
            this.School.SortMode = DevExpress.XtraPivotGrid.PivotSortMode.Custom;
            // 
            // ClassDesign
            // 
            this.ClassDesign.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea;
            this.ClassDesign.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.ClassDesign.AreaIndex = 1;
            this.ClassDesign.Caption = "Класс";
            this.ClassDesign.ExpandedInFieldsGroup = false;
            this.ClassDesign.FieldName = "Class";
            this.ClassDesign.Name = "ClassDesign";
            this.ClassDesign.Options.AllowDrag = DevExpress.Utils.DefaultBoolean.False;
            this.ClassDesign.Options.AllowEdit = false;
            this.ClassDesign.Options.ReadOnly = true;
            this.ClassDesign.Options.ShowGrandTotal = false;
            this.ClassDesign.Tag = "";
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.panel9);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(803, 707);
            this.panel7.TabIndex = 5;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.panelControl1);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel9.Location = new System.Drawing.Point(0, 0);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(803, 707);
            this.panel9.TabIndex = 6;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.xtraTabControl1);
            this.panelControl1.Controls.Add(this.linkLabel1);
            this.panelControl1.Controls.Add(this.cb_speicialSeats);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(803, 707);
            this.panelControl1.TabIndex = 6;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 17);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage2;
            this.xtraTabControl1.Size = new System.Drawing.Size(803, 690);
            this.xtraTabControl1.TabIndex = 4;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage2});
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.pn_info);
            this.xtraTabPage2.Controls.Add(this.pivotMatrix);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(794, 659);
            this.xtraTabPage2.Text = "Участники распределенные по ППЭ";
            // 
            // pn_info
            // 
            this.pn_info.Alpha = 20;
            this.pn_info.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pn_info.Controls.Add(this.l_info);
            this.pn_info.Location = new System.Drawing.Point(312, 296);
            this.pn_info.Name = "pn_info";
            this.pn_info.Size = new System.Drawing.Size(112, 66);
            this.pn_info.TabIndex = 7;
            this.pn_info.Visible = false;
            // 
            // l_info
            // 
            this.l_info.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.l_info.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.l_info.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.l_info.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.l_info.Appearance.Options.UseBackColor = true;
            this.l_info.Appearance.Options.UseFont = true;
            this.l_info.Appearance.Options.UseForeColor = true;
            this.l_info.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.l_info.Location = new System.Drawing.Point(38, 25);
            this.l_info.Name = "l_info";
            this.l_info.Size = new System.Drawing.Size(31, 14);
            this.l_info.TabIndex = 1;
            this.l_info.Text = "текст";
            // 
            // pivotMatrix
            // 
            this.pivotMatrix.Appearance.Cell.Options.UseTextOptions = true;
            this.pivotMatrix.Appearance.Cell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.pivotMatrix.Appearance.GrandTotalCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.pivotMatrix.Appearance.GrandTotalCell.Options.UseBackColor = true;
            this.pivotMatrix.Appearance.TotalCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pivotMatrix.Appearance.TotalCell.Options.UseBackColor = true;
            this.pivotMatrix.Cursor = System.Windows.Forms.Cursors.Default;
            this.pivotMatrix.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pivotMatrix.Fields.AddRange(new DevExpress.XtraPivotGrid.PivotGridField[] {
            this.ClassDesign,
            this.ExamDateField,
            this.SubjectName,
            this.School,
            this.Key1});
            this.pivotMatrix.Location = new System.Drawing.Point(0, 0);
            this.pivotMatrix.Name = "pivotMatrix";
            this.pivotMatrix.OptionsSelection.CellSelection = false;
            this.pivotMatrix.OptionsSelection.EnableAppearanceFocusedCell = true;
            this.pivotMatrix.OptionsSelection.MultiSelect = false;
            this.pivotMatrix.OptionsView.ShowColumnGrandTotals = false;
            this.pivotMatrix.OptionsView.ShowDataHeaders = false;
            this.pivotMatrix.OptionsView.ShowFilterHeaders = false;
            this.pivotMatrix.OptionsView.ShowRowGrandTotals = false;
            this.pivotMatrix.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit2,
            this.repositoryItemTextEdit1});
            this.pivotMatrix.Size = new System.Drawing.Size(794, 659);
            this.pivotMatrix.TabIndex = 4;
            this.pivotMatrix.ToolTipController = this.toolTipController1;
            this.pivotMatrix.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pivotMatrix_MouseMove);
            this.pivotMatrix.CustomFieldSort += new DevExpress.XtraPivotGrid.PivotGridCustomFieldSortEventHandler(this.pivotMatrix_CustomFieldSort);
            this.pivotMatrix.CustomCellDisplayText += new DevExpress.XtraPivotGrid.PivotCellDisplayTextEventHandler(this.pivotMatrix_CustomCellDisplayText);
            // 
            // ExamDateField
            // 
            this.ExamDateField.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea;
            this.ExamDateField.Area = DevExpress.XtraPivotGrid.PivotArea.ColumnArea;
            this.ExamDateField.AreaIndex = 0;
            this.ExamDateField.Caption = "Дата экзамена";
            this.ExamDateField.CellFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.ExamDateField.FieldName = "ExamDate";
            this.ExamDateField.Name = "ExamDateField";
            this.ExamDateField.Options.AllowDrag = DevExpress.Utils.DefaultBoolean.False;
            this.ExamDateField.Options.AllowEdit = false;
            this.ExamDateField.Options.ReadOnly = true;
            this.ExamDateField.Options.ShowGrandTotal = false;
            this.ExamDateField.Options.ShowTotals = false;
            this.ExamDateField.SummaryType = DevExpress.Data.PivotGrid.PivotSummaryType.Custom;
            this.ExamDateField.TotalsVisibility = DevExpress.XtraPivotGrid.PivotTotalsVisibility.None;
            // 
            // SubjectName
            // 
            this.SubjectName.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea;
            this.SubjectName.Area = DevExpress.XtraPivotGrid.PivotArea.ColumnArea;
            this.SubjectName.AreaIndex = 1;
            this.SubjectName.Caption = "Предмет";
            this.SubjectName.ExpandedInFieldsGroup = false;
            this.SubjectName.FieldName = "ExamGlobalID";
            this.SubjectName.Name = "SubjectName";
            this.SubjectName.Options.AllowDrag = DevExpress.Utils.DefaultBoolean.False;
            this.SubjectName.Options.AllowEdit = false;
            this.SubjectName.Options.ReadOnly = true;
            this.SubjectName.Options.ShowGrandTotal = false;
            this.SubjectName.Options.ShowTotals = false;
            this.SubjectName.TotalsVisibility = DevExpress.XtraPivotGrid.PivotTotalsVisibility.None;
            // 
            // Key1
            // 
            this.Key1.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.Key1.AreaIndex = 0;
            this.Key1.FieldName = "Key";
            this.Key1.Name = "Key1";
            this.Key1.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // toolTipController1
            // 
            this.toolTipController1.AllowHtmlText = true;
            this.toolTipController1.AutoPopDelay = 2000;
            this.toolTipController1.Rounded = true;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(339, 4);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(19, 13);
            this.linkLabel1.TabIndex = 5;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "xls";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // cb_speicialSeats
            // 
            this.cb_speicialSeats.AutoSize = true;
            this.cb_speicialSeats.Dock = System.Windows.Forms.DockStyle.Top;
            this.cb_speicialSeats.Location = new System.Drawing.Point(0, 0);
            this.cb_speicialSeats.Name = "cb_speicialSeats";
            this.cb_speicialSeats.Size = new System.Drawing.Size(803, 17);
            this.cb_speicialSeats.TabIndex = 2;
            this.cb_speicialSeats.Text = "Показывать данные только по специальной рассадке";
            this.cb_speicialSeats.UseVisualStyleBackColor = true;
            // 
            // ParticipantDistributionPlanControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel7);
            this.Name = "ParticipantDistributionPlanControl";
            this.Size = new System.Drawing.Size(803, 707);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.panel7.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.pn_info.ResumeLayout(false);
            this.pn_info.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pivotMatrix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel9;
        private DevExpress.XtraPivotGrid.PivotGridControl pivotMatrix;
        private DevExpress.XtraPivotGrid.PivotGridField School;
        private DevExpress.XtraPivotGrid.PivotGridField ClassDesign;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraPivotGrid.PivotGridField ExamDateField;
        private DevExpress.XtraPivotGrid.PivotGridField SubjectName;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.CheckBox cb_speicialSeats;
        private RBD.Client.Forms.Controls.ControlCommon.TransparentPanel pn_info;
        private DevExpress.XtraEditors.LabelControl l_info;
        private DevExpress.XtraPivotGrid.PivotGridField Key1;
    }
}
