namespace RBD.Client.Forms.Controls.ExpertControls
{
    public partial class ExpertSubjectInfoControl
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

        #region Component Designer generated code
	
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridViewSubjects = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colChoose = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colSubjectCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubjectName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colThirdCheck = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCheckVoiceAllowed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSubjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridViewSubjects;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemLookUpEdit1});
            this.gridControl1.Size = new System.Drawing.Size(587, 312);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSubjects});
            // 
            // gridViewSubjects
            // 
            this.gridViewSubjects.Appearance.ColumnFilterButton.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewSubjects.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewSubjects.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewSubjects.Appearance.EvenRow.BorderColor = System.Drawing.Color.Gainsboro;
            this.gridViewSubjects.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewSubjects.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewSubjects.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.gridViewSubjects.Appearance.OddRow.BackColor2 = System.Drawing.Color.Gainsboro;
            this.gridViewSubjects.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewSubjects.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colChoose,
            this.colSubjectCode,
            this.colSubjectName,
            this.colCategory,
            this.colThirdCheck,
            this.colCheckVoiceAllowed});
            this.gridViewSubjects.GridControl = this.gridControl1;
            this.gridViewSubjects.Name = "gridViewSubjects";
            this.gridViewSubjects.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewSubjects.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewSubjects.OptionsBehavior.SummariesIgnoreNullValues = true;
            this.gridViewSubjects.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewSubjects.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewSubjects.OptionsFilter.AllowFilterEditor = false;
            this.gridViewSubjects.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.gridViewSubjects.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewSubjects.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewSubjects.OptionsView.ShowDetailButtons = false;
            this.gridViewSubjects.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridViewSubjects.OptionsView.ShowGroupPanel = false;
            this.gridViewSubjects.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            // 
            // colChoose
            // 
            this.colChoose.Caption = "Выбор";
            this.colChoose.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colChoose.FieldName = "Choose";
            this.colChoose.Name = "colChoose";
            this.colChoose.OptionsColumn.AllowSize = false;
            this.colChoose.Visible = true;
            this.colChoose.VisibleIndex = 0;
            this.colChoose.Width = 60;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // colSubjectCode
            // 
            this.colSubjectCode.Caption = "Код";
            this.colSubjectCode.FieldName = "SubjectCode";
            this.colSubjectCode.Name = "colSubjectCode";
            // 
            // colSubjectName
            // 
            this.colSubjectName.Caption = "Предмет";
            this.colSubjectName.FieldName = "SubjectName";
            this.colSubjectName.Name = "colSubjectName";
            this.colSubjectName.OptionsColumn.AllowEdit = false;
            this.colSubjectName.Visible = true;
            this.colSubjectName.VisibleIndex = 1;
            this.colSubjectName.Width = 167;
            // 
            // colCategory
            // 
            this.colCategory.Caption = "Категория";
            this.colCategory.FieldName = "ExpertCategoryId";
            this.colCategory.Name = "colCategory";
            this.colCategory.Visible = true;
            this.colCategory.VisibleIndex = 2;
            this.colCategory.Width = 167;
            // 
            // colThirdCheck
            // 
            this.colThirdCheck.Caption = "Допуск к третьей проверке";
            this.colThirdCheck.FieldName = "ThirdCheckAcc";
            this.colThirdCheck.Name = "colThirdCheck";
            this.colThirdCheck.OptionsColumn.AllowSize = false;
            this.colThirdCheck.Visible = true;
            this.colThirdCheck.VisibleIndex = 3;
            this.colThirdCheck.Width = 60;
            // 
            // colCheckVoiceAllowed
            // 
            this.colCheckVoiceAllowed.Caption = "Проверка устной части";
            this.colCheckVoiceAllowed.FieldName = "CheckVoiceAllowed";
            this.colCheckVoiceAllowed.Name = "colCheckVoiceAllowed";
            this.colCheckVoiceAllowed.Visible = true;
            this.colCheckVoiceAllowed.VisibleIndex = 4;
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.ShowHeader = false;
            this.repositoryItemLookUpEdit1.EditValueChanged += new System.EventHandler(this.repositoryItemLookUpEdit1_EditValueChanged);
            // 
            // ExpertSubjectInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Name = "ExpertSubjectInfoControl";
            this.Size = new System.Drawing.Size(587, 312);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSubjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSubjects;
        private DevExpress.XtraGrid.Columns.GridColumn colSubjectCode;
        private DevExpress.XtraGrid.Columns.GridColumn colSubjectName;
        private DevExpress.XtraGrid.Columns.GridColumn colCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colThirdCheck;
        private DevExpress.XtraGrid.Columns.GridColumn colChoose;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colCheckVoiceAllowed;

    }
}
