namespace RBD.Client.Forms.Dialogs
{
    partial class SchoolClassesControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.classesGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridViewClasses = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.сhooseColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.parallelNameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.codeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.profileNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.descriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.isActiveGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.FPPEPosition = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pn_Pass = new DevExpress.XtraEditors.PanelControl();
            this.addButton = new DevExpress.XtraEditors.SimpleButton();
            this.deleteButton = new DevExpress.XtraEditors.SimpleButton();
            this.toolTip = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.classesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewClasses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pn_Pass)).BeginInit();
            this.pn_Pass.SuspendLayout();
            this.SuspendLayout();
            // 
            // classesGridControl
            // 
            this.classesGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.classesGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.classesGridControl.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.classesGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.classesGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.classesGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.classesGridControl.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            this.classesGridControl.Location = new System.Drawing.Point(0, 0);
            this.classesGridControl.MainView = this.gridViewClasses;
            this.classesGridControl.Name = "classesGridControl";
            this.classesGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit2,
            this.repositoryItemButtonEdit1});
            this.classesGridControl.Size = new System.Drawing.Size(655, 323);
            this.classesGridControl.TabIndex = 5;
            this.classesGridControl.UseEmbeddedNavigator = true;
            this.classesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewClasses,
            this.gridView7});
            // 
            // gridViewClasses
            // 
            this.gridViewClasses.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewClasses.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewClasses.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewClasses.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewClasses.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewClasses.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewClasses.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewClasses.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewClasses.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewClasses.Appearance.OddRow.Options.UseImage = true;
            this.gridViewClasses.Appearance.Row.Options.UseBackColor = true;
            this.gridViewClasses.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewClasses.Appearance.Row.Options.UseImage = true;
            this.gridViewClasses.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewClasses.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewClasses.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewClasses.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewClasses.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewClasses.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewClasses.ColumnPanelRowHeight = 25;
            this.gridViewClasses.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.сhooseColumn,
            this.parallelNameGridColumn,
            this.codeColumn,
            this.profileNameColumn,
            this.descriptionColumn,
            this.isActiveGridColumn});
            this.gridViewClasses.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewClasses.DetailHeight = 390;
            this.gridViewClasses.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewClasses.GridControl = this.classesGridControl;
            this.gridViewClasses.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewClasses.Name = "gridViewClasses";
            this.gridViewClasses.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewClasses.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewClasses.OptionsCustomization.AllowFilter = false;
            this.gridViewClasses.OptionsCustomization.AllowSort = false;
            this.gridViewClasses.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewClasses.OptionsFilter.AllowFilterEditor = false;
            this.gridViewClasses.OptionsMenu.EnableColumnMenu = false;
            this.gridViewClasses.OptionsMenu.EnableFooterMenu = false;
            this.gridViewClasses.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewClasses.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewClasses.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewClasses.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewClasses.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewClasses.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewClasses.OptionsView.ShowDetailButtons = false;
            this.gridViewClasses.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridViewClasses.OptionsView.ShowGroupPanel = false;
            this.gridViewClasses.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridViewClasses.DoubleClick += new System.EventHandler(this.gridViewStationWorker_DoubleClick);
            // 
            // сhooseColumn
            // 
            this.сhooseColumn.Caption = "Выбор";
            this.сhooseColumn.ColumnEdit = this.repositoryItemCheckEdit2;
            this.сhooseColumn.FieldName = "Choose";
            this.сhooseColumn.Name = "сhooseColumn";
            this.сhooseColumn.OptionsColumn.AllowEdit = false;
            this.сhooseColumn.OptionsColumn.AllowFocus = false;
            this.сhooseColumn.OptionsColumn.ReadOnly = true;
            this.сhooseColumn.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.сhooseColumn.Visible = true;
            this.сhooseColumn.VisibleIndex = 0;
            this.сhooseColumn.Width = 46;
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // parallelNameGridColumn
            // 
            this.parallelNameGridColumn.Caption = "Параллель";
            this.parallelNameGridColumn.FieldName = "ClassParallelName";
            this.parallelNameGridColumn.Name = "parallelNameGridColumn";
            this.parallelNameGridColumn.OptionsColumn.AllowEdit = false;
            this.parallelNameGridColumn.OptionsColumn.AllowFocus = false;
            this.parallelNameGridColumn.OptionsColumn.ReadOnly = true;
            this.parallelNameGridColumn.Visible = true;
            this.parallelNameGridColumn.VisibleIndex = 1;
            // 
            // codeColumn
            // 
            this.codeColumn.Caption = "Номер";
            this.codeColumn.FieldName = "Code";
            this.codeColumn.Name = "codeColumn";
            this.codeColumn.OptionsColumn.AllowEdit = false;
            this.codeColumn.OptionsColumn.AllowFocus = false;
            this.codeColumn.OptionsColumn.ReadOnly = true;
            this.codeColumn.Visible = true;
            this.codeColumn.VisibleIndex = 2;
            this.codeColumn.Width = 91;
            // 
            // profileNameColumn
            // 
            this.profileNameColumn.Caption = "Профиль";
            this.profileNameColumn.FieldName = "ProfileName";
            this.profileNameColumn.Name = "profileNameColumn";
            this.profileNameColumn.OptionsColumn.AllowEdit = false;
            this.profileNameColumn.OptionsColumn.AllowFocus = false;
            this.profileNameColumn.OptionsColumn.ReadOnly = true;
            this.profileNameColumn.Visible = true;
            this.profileNameColumn.VisibleIndex = 3;
            this.profileNameColumn.Width = 91;
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.Caption = "Описание";
            this.descriptionColumn.FieldName = "Description";
            this.descriptionColumn.Name = "descriptionColumn";
            this.descriptionColumn.OptionsColumn.AllowEdit = false;
            this.descriptionColumn.OptionsColumn.AllowFocus = false;
            this.descriptionColumn.OptionsColumn.ReadOnly = true;
            this.descriptionColumn.Visible = true;
            this.descriptionColumn.VisibleIndex = 4;
            this.descriptionColumn.Width = 315;
            // 
            // isActiveGridColumn
            // 
            this.isActiveGridColumn.Caption = "Активный класс";
            this.isActiveGridColumn.FieldName = "IsActive";
            this.isActiveGridColumn.Name = "isActiveGridColumn";
            this.isActiveGridColumn.OptionsColumn.AllowEdit = false;
            this.isActiveGridColumn.OptionsColumn.AllowFocus = false;
            this.isActiveGridColumn.OptionsColumn.ReadOnly = true;
            this.isActiveGridColumn.Visible = true;
            this.isActiveGridColumn.VisibleIndex = 5;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = 1;
            this.repositoryItemCheckEdit1.ValueGrayed = 0;
            this.repositoryItemCheckEdit1.ValueUnchecked = 0;
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // gridView7
            // 
            this.gridView7.GridControl = this.classesGridControl;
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
            // pn_Pass
            // 
            this.pn_Pass.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pn_Pass.Controls.Add(this.addButton);
            this.pn_Pass.Controls.Add(this.deleteButton);
            this.pn_Pass.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pn_Pass.Location = new System.Drawing.Point(0, 323);
            this.pn_Pass.Name = "pn_Pass";
            this.pn_Pass.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pn_Pass.Size = new System.Drawing.Size(655, 24);
            this.pn_Pass.TabIndex = 6;
            // 
            // addButton
            // 
            this.addButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.addButton.Location = new System.Drawing.Point(425, 0);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(115, 24);
            this.addButton.TabIndex = 10;
            this.addButton.Text = "Добавить";
            // 
            // deleteButton
            // 
            this.deleteButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.deleteButton.Location = new System.Drawing.Point(540, 0);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(113, 24);
            this.deleteButton.TabIndex = 8;
            this.deleteButton.Text = "Удалить";
            // 
            // toolTip
            // 
            this.toolTip.AllowHtmlText = true;
            this.toolTip.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.toolTip.Appearance.BackColor2 = System.Drawing.Color.FromArgb(255, 255, 192);
            this.toolTip.Appearance.Options.UseBackColor = true;
            this.toolTip.AutoPopDelay = 10000;
            this.toolTip.CloseOnClick = DevExpress.Utils.DefaultBoolean.True;
            this.toolTip.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // SchoolClassesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.classesGridControl);
            this.Controls.Add(this.pn_Pass);
            this.Name = "SchoolClassesControl";
            this.Size = new System.Drawing.Size(655, 347);
            ((System.ComponentModel.ISupportInitialize)(this.classesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewClasses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pn_Pass)).EndInit();
            this.pn_Pass.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGrid.GridControl classesGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewClasses;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView7;
        private DevExpress.XtraGrid.Columns.GridColumn FPPEPosition;
        private DevExpress.XtraGrid.Columns.GridColumn codeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn profileNameColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn descriptionColumn;
        private DevExpress.XtraEditors.PanelControl pn_Pass;
        private DevExpress.XtraEditors.SimpleButton addButton;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.SimpleButton deleteButton;
        private DevExpress.XtraGrid.Columns.GridColumn сhooseColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.Utils.ToolTipController toolTip;
        private DevExpress.XtraGrid.Columns.GridColumn parallelNameGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn isActiveGridColumn;
    }
}
