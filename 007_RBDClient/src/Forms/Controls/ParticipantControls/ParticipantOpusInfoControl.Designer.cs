namespace RBD.Client.Forms.Controls.ParticipantControls
{
    partial class ParticipantOpusInfoControl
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
            this.gcParticipantOnOpus = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colChoose = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colSubject = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOOCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOOName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ExamPassLastPrintDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ExamPassIssueDateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gcParticipantOnOpus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).BeginInit();
            this.SuspendLayout();
            // 
            // gcParticipantOnOpus
            // 
            this.gcParticipantOnOpus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcParticipantOnOpus.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gcParticipantOnOpus.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gcParticipantOnOpus.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gcParticipantOnOpus.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gcParticipantOnOpus.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gcParticipantOnOpus.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            this.gcParticipantOnOpus.Location = new System.Drawing.Point(0, 0);
            this.gcParticipantOnOpus.MainView = this.gridView2;
            this.gcParticipantOnOpus.Name = "gcParticipantOnOpus";
            this.gcParticipantOnOpus.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gcParticipantOnOpus.Size = new System.Drawing.Size(803, 242);
            this.gcParticipantOnOpus.TabIndex = 1;
            this.gcParticipantOnOpus.UseEmbeddedNavigator = true;
            this.gcParticipantOnOpus.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridView2.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridView2.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridView2.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridView2.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridView2.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridView2.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridView2.Appearance.OddRow.Options.UseBackColor = true;
            this.gridView2.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridView2.Appearance.OddRow.Options.UseImage = true;
            this.gridView2.Appearance.Row.Options.UseBackColor = true;
            this.gridView2.Appearance.Row.Options.UseBorderColor = true;
            this.gridView2.Appearance.Row.Options.UseImage = true;
            this.gridView2.Appearance.Row.Options.UseTextOptions = true;
            this.gridView2.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridView2.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridView2.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridView2.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridView2.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colChoose,
            this.colSubject,
            this.colDate,
            this.colOOCode,
            this.colOOName,
            this.ExamPassLastPrintDate,
            this.ExamPassIssueDateColumn});
            this.gridView2.GridControl = this.gcParticipantOnOpus;
            this.gridView2.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView2.OptionsView.EnableAppearanceOddRow = true;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridView2_CustomCellEdit);
            this.gridView2.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView2_FocusedRowChanged);
            // 
            // colChoose
            // 
            this.colChoose.Caption = "Выбор";
            this.colChoose.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colChoose.FieldName = "Choose";
            this.colChoose.Name = "colChoose";
            this.colChoose.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.colChoose.Visible = true;
            this.colChoose.VisibleIndex = 0;
            this.colChoose.Width = 57;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // colSubject
            // 
            this.colSubject.Caption = "Наименование";
            this.colSubject.FieldName = "SubjectName";
            this.colSubject.Name = "colSubject";
            this.colSubject.OptionsColumn.AllowEdit = false;
            this.colSubject.Visible = true;
            this.colSubject.VisibleIndex = 1;
            this.colSubject.Width = 203;
            // 
            // colDate
            // 
            this.colDate.Caption = "Дата";
            this.colDate.FieldName = "ExDate";
            this.colDate.Name = "colDate";
            this.colDate.OptionsColumn.AllowEdit = false;
            this.colDate.Visible = true;
            this.colDate.VisibleIndex = 2;
            this.colDate.Width = 203;
            // 
            // colOOCode
            // 
            this.colOOCode.Caption = "Код ОО";
            this.colOOCode.FieldName = "SchoolCode";
            this.colOOCode.Name = "colOOCode";
            this.colOOCode.OptionsColumn.AllowEdit = false;
            this.colOOCode.OptionsColumn.ReadOnly = true;
            this.colOOCode.Visible = true;
            this.colOOCode.VisibleIndex = 3;
            this.colOOCode.Width = 203;
            // 
            // colOOName
            // 
            this.colOOName.Caption = "Наименование ОО";
            this.colOOName.FieldName = "ShortName";
            this.colOOName.Name = "colOOName";
            this.colOOName.OptionsColumn.AllowEdit = false;
            this.colOOName.Visible = true;
            this.colOOName.VisibleIndex = 4;
            this.colOOName.Width = 204;
            // 
            // ExamPassLastPrintDate
            // 
            this.ExamPassLastPrintDate.Caption = "Уведомление напечатано";
            this.ExamPassLastPrintDate.FieldName = "ExamPassInfo";
            this.ExamPassLastPrintDate.Name = "ExamPassLastPrintDate";
            this.ExamPassLastPrintDate.OptionsColumn.AllowEdit = false;
            this.ExamPassLastPrintDate.OptionsColumn.AllowFocus = false;
            this.ExamPassLastPrintDate.OptionsColumn.ReadOnly = true;
            this.ExamPassLastPrintDate.Visible = true;
            this.ExamPassLastPrintDate.VisibleIndex = 5;
            this.ExamPassLastPrintDate.Width = 87;
            // 
            // ExamPassIssueDateColumn
            // 
            this.ExamPassIssueDateColumn.Caption = "Уведомление выдано";
            this.ExamPassIssueDateColumn.ColumnEdit = this.repositoryItemDateEdit1;
            this.ExamPassIssueDateColumn.FieldName = "ExamPassIssueDate";
            this.ExamPassIssueDateColumn.Name = "ExamPassIssueDateColumn";
            this.ExamPassIssueDateColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.ExamPassIssueDateColumn.Visible = true;
            this.ExamPassIssueDateColumn.VisibleIndex = 6;
            this.ExamPassIssueDateColumn.Width = 81;
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            this.repositoryItemDateEdit1.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // ParticipantOpusInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gcParticipantOnOpus);
            this.Name = "ParticipantOpusInfoControl";
            this.Size = new System.Drawing.Size(803, 242);
            ((System.ComponentModel.ISupportInitialize)(this.gcParticipantOnOpus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gcParticipantOnOpus;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn colChoose;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colSubject;
        private DevExpress.XtraGrid.Columns.GridColumn colDate;
        private DevExpress.XtraGrid.Columns.GridColumn colOOCode;
        private DevExpress.XtraGrid.Columns.GridColumn colOOName;
        private DevExpress.XtraGrid.Columns.GridColumn ExamPassLastPrintDate;
        private DevExpress.XtraGrid.Columns.GridColumn ExamPassIssueDateColumn;
    }
}
