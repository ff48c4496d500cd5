namespace RBD.Client.Forms.Dialogs
{
    partial class UnseatedParticipantsDialog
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
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlpart = new DevExpress.XtraGrid.GridControl();
            this.gridViewpart = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ParticipatFio = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocument = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ExamName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnStationCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.сolumnReason = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnNotRespectfulMark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnDecision = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnPermissionCause = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnDelete = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemRadioGroup1 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.FPPEPosition = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btSave = new DevExpress.XtraEditors.SimpleButton();
            this.bt_Delete = new DevExpress.XtraEditors.SimpleButton();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlpart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewpart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // simpleButton1
            // 
            this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.simpleButton1.Location = new System.Drawing.Point(705, 2);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 31);
            this.simpleButton1.TabIndex = 2;
            this.simpleButton1.Text = "Закрыть";
            // 
            // gridControlpart
            // 
            this.gridControlpart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlpart.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlpart.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControlpart.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlpart.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlpart.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlpart.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            gridLevelNode1.RelationName = "Level1";
            this.gridControlpart.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridControlpart.Location = new System.Drawing.Point(0, 0);
            this.gridControlpart.MainView = this.gridViewpart;
            this.gridControlpart.Name = "gridControlpart";
            this.gridControlpart.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemRadioGroup1,
            this.repositoryItemCheckEdit1});
            this.gridControlpart.Size = new System.Drawing.Size(784, 312);
            this.gridControlpart.TabIndex = 5;
            this.gridControlpart.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewpart,
            this.gridView7});
            // 
            // gridViewpart
            // 
            this.gridViewpart.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewpart.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewpart.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewpart.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewpart.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewpart.Appearance.FixedLine.Options.UseTextOptions = true;
            this.gridViewpart.Appearance.FixedLine.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridViewpart.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewpart.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewpart.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewpart.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewpart.Appearance.OddRow.Options.UseImage = true;
            this.gridViewpart.Appearance.Row.Options.UseBackColor = true;
            this.gridViewpart.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewpart.Appearance.Row.Options.UseImage = true;
            this.gridViewpart.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewpart.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewpart.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewpart.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewpart.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewpart.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewpart.ColumnPanelRowHeight = 40;
            this.gridViewpart.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ParticipatFio,
            this.colDocument,
            this.ExamName,
            this.columnStationCode,
            this.сolumnReason,
            this.columnNotRespectfulMark,
            this.columnDecision,
            this.columnPermissionCause,
            this.columnDelete});
            this.gridViewpart.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewpart.DetailHeight = 390;
            this.gridViewpart.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gridViewpart.GridControl = this.gridControlpart;
            this.gridViewpart.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewpart.Name = "gridViewpart";
            this.gridViewpart.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewpart.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewpart.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewpart.OptionsFilter.AllowFilterEditor = false;
            this.gridViewpart.OptionsMenu.EnableColumnMenu = false;
            this.gridViewpart.OptionsMenu.EnableFooterMenu = false;
            this.gridViewpart.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewpart.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewpart.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewpart.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewpart.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.gridViewpart.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewpart.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewpart.OptionsView.ShowDetailButtons = false;
            this.gridViewpart.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridViewpart.OptionsView.ShowGroupPanel = false;
            this.gridViewpart.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // ParticipatFio
            // 
            this.ParticipatFio.Caption = "Участник";
            this.ParticipatFio.FieldName = "FIO";
            this.ParticipatFio.Name = "ParticipatFio";
            this.ParticipatFio.OptionsColumn.AllowEdit = false;
            this.ParticipatFio.OptionsColumn.AllowFocus = false;
            this.ParticipatFio.OptionsColumn.ReadOnly = true;
            this.ParticipatFio.Visible = true;
            this.ParticipatFio.VisibleIndex = 0;
            this.ParticipatFio.Width = 144;
            // 
            // colDocument
            // 
            this.colDocument.Caption = "Документ";
            this.colDocument.FieldName = "Document";
            this.colDocument.Name = "colDocument";
            this.colDocument.Visible = true;
            this.colDocument.VisibleIndex = 1;
            this.colDocument.Width = 55;
            // 
            // ExamName
            // 
            this.ExamName.Caption = "Предмет";
            this.ExamName.FieldName = "SubjName";
            this.ExamName.Name = "ExamName";
            this.ExamName.OptionsColumn.AllowEdit = false;
            this.ExamName.OptionsColumn.AllowFocus = false;
            this.ExamName.OptionsColumn.ReadOnly = true;
            this.ExamName.Visible = true;
            this.ExamName.VisibleIndex = 2;
            this.ExamName.Width = 117;
            // 
            // columnStationCode
            // 
            this.columnStationCode.Caption = "ППЭ";
            this.columnStationCode.FieldName = "StationCode";
            this.columnStationCode.Name = "columnStationCode";
            // 
            // сolumnReason
            // 
            this.сolumnReason.Caption = "Наличие допуска к ГИА";
            this.сolumnReason.FieldName = "UnseatedReason";
            this.сolumnReason.Name = "сolumnReason";
            this.сolumnReason.OptionsColumn.AllowEdit = false;
            this.сolumnReason.Visible = true;
            this.сolumnReason.VisibleIndex = 3;
            this.сolumnReason.Width = 108;
            // 
            // columnNotRespectfulMark
            // 
            this.columnNotRespectfulMark.Caption = "Удален без права пересдачи";
            this.columnNotRespectfulMark.FieldName = "NotRespectfulMarkText";
            this.columnNotRespectfulMark.Name = "columnNotRespectfulMark";
            this.columnNotRespectfulMark.OptionsColumn.AllowEdit = false;
            this.columnNotRespectfulMark.ToolTip = "Удален с экзамена без права пересдачи";
            this.columnNotRespectfulMark.Visible = true;
            this.columnNotRespectfulMark.VisibleIndex = 4;
            this.columnNotRespectfulMark.Width = 83;
            // 
            // columnDecision
            // 
            this.columnDecision.Caption = "Решение о допуске";
            this.columnDecision.FieldName = "PermissionDecision";
            this.columnDecision.Name = "columnDecision";
            this.columnDecision.ToolTip = "Решение о допуске";
            this.columnDecision.Visible = true;
            this.columnDecision.VisibleIndex = 5;
            this.columnDecision.Width = 104;
            // 
            // columnPermissionCause
            // 
            this.columnPermissionCause.Caption = "Основание";
            this.columnPermissionCause.FieldName = "PermissionCause";
            this.columnPermissionCause.Name = "columnPermissionCause";
            this.columnPermissionCause.Visible = true;
            this.columnPermissionCause.VisibleIndex = 6;
            this.columnPermissionCause.Width = 152;
            // 
            // columnDelete
            // 
            this.columnDelete.Caption = "Удалить";
            this.columnDelete.FieldName = "ForDelete";
            this.columnDelete.Name = "columnDelete";
            this.columnDelete.Visible = true;
            this.columnDelete.VisibleIndex = 7;
            // 
            // repositoryItemRadioGroup1
            // 
            this.repositoryItemRadioGroup1.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Полож."),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Отриц.")});
            this.repositoryItemRadioGroup1.Name = "repositoryItemRadioGroup1";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // gridView7
            // 
            this.gridView7.GridControl = this.gridControlpart;
            this.gridView7.Name = "gridView7";
            // 
            // FPPEPosition
            // 
            this.FPPEPosition.Caption = "Должность в ППЭ";
            this.FPPEPosition.FieldName = "PPEPosition";
            this.FPPEPosition.Name = "FPPEPosition";
            this.FPPEPosition.OptionsColumn.AllowEdit = false;
            this.FPPEPosition.Visible = true;
            this.FPPEPosition.VisibleIndex = 0;
            this.FPPEPosition.Width = 136;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btSave);
            this.panelControl1.Controls.Add(this.bt_Delete);
            this.panelControl1.Controls.Add(this.linkLabel1);
            this.panelControl1.Controls.Add(this.simpleButton1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 312);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.panelControl1.Size = new System.Drawing.Size(784, 35);
            this.panelControl1.TabIndex = 6;
            // 
            // btSave
            // 
            this.btSave.Dock = System.Windows.Forms.DockStyle.Right;
            this.btSave.Location = new System.Drawing.Point(555, 2);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(75, 31);
            this.btSave.TabIndex = 3;
            this.btSave.Text = "Сохранить";
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // bt_Delete
            // 
            this.bt_Delete.Dock = System.Windows.Forms.DockStyle.Right;
            this.bt_Delete.Location = new System.Drawing.Point(630, 2);
            this.bt_Delete.Name = "bt_Delete";
            this.bt_Delete.Size = new System.Drawing.Size(75, 31);
            this.bt_Delete.TabIndex = 6;
            this.bt_Delete.Text = "Удалить";
            this.bt_Delete.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(12, 13);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(86, 13);
            this.linkLabel1.TabIndex = 5;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Экспорт в Excel";
            this.linkLabel1.Click += new System.EventHandler(this.linkLabel1_Click);
            // 
            // UnseatedParticipantsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButton1;
            this.ClientSize = new System.Drawing.Size(784, 347);
            this.Controls.Add(this.gridControlpart);
            this.Controls.Add(this.panelControl1);
            this.Name = "UnseatedParticipantsDialog";
            this.Text = "Участники не рассаженные на экзамены";
            ((System.ComponentModel.ISupportInitialize)(this.gridControlpart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewpart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraGrid.GridControl gridControlpart;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewpart;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView7;
        private DevExpress.XtraGrid.Columns.GridColumn FPPEPosition;
        private DevExpress.XtraGrid.Columns.GridColumn ExamName;
        private DevExpress.XtraGrid.Columns.GridColumn ParticipatFio;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraGrid.Columns.GridColumn сolumnReason;
        private DevExpress.XtraGrid.Columns.GridColumn columnNotRespectfulMark;
        private DevExpress.XtraGrid.Columns.GridColumn columnDecision;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup1;
        private DevExpress.XtraGrid.Columns.GridColumn columnPermissionCause;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.SimpleButton btSave;
        private DevExpress.XtraGrid.Columns.GridColumn colDocument;
        private DevExpress.XtraGrid.Columns.GridColumn columnStationCode;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private DevExpress.XtraGrid.Columns.GridColumn columnDelete;
        private DevExpress.XtraEditors.SimpleButton bt_Delete;
    }
}
