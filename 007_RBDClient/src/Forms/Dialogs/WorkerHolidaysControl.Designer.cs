using DevExpress.XtraGrid.Views.Grid;

namespace RBD.Client.Forms.Dialogs
{
    partial class WorkerHolidaysControl
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            this.gridControlStationWorker = new DevExpress.XtraGrid.GridControl();
            this.gridViewHolidays = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.сhooseColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.dateFromColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dateToColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.daysCountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.descriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.FPPEPosition = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pn_Pass = new DevExpress.XtraEditors.PanelControl();
            this.addButton = new DevExpress.XtraEditors.SimpleButton();
            this.deleteButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlStationWorker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewHolidays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pn_Pass)).BeginInit();
            this.pn_Pass.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControlStationWorker
            // 
            this.gridControlStationWorker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlStationWorker.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlStationWorker.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControlStationWorker.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlStationWorker.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlStationWorker.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlStationWorker.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            gridLevelNode1.RelationName = "Level1";
            gridLevelNode2.RelationName = "Level2";
            this.gridControlStationWorker.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1,
            gridLevelNode2});
            this.gridControlStationWorker.Location = new System.Drawing.Point(0, 0);
            this.gridControlStationWorker.MainView = this.gridViewHolidays;
            this.gridControlStationWorker.Name = "gridControlStationWorker";
            this.gridControlStationWorker.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit2,
            this.repositoryItemButtonEdit1});
            this.gridControlStationWorker.Size = new System.Drawing.Size(655, 323);
            this.gridControlStationWorker.TabIndex = 5;
            this.gridControlStationWorker.UseEmbeddedNavigator = true;
            this.gridControlStationWorker.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewHolidays,
            this.gridView7});
            // 
            // gridViewHolidays
            // 
            this.gridViewHolidays.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewHolidays.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewHolidays.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewHolidays.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewHolidays.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewHolidays.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewHolidays.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewHolidays.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewHolidays.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewHolidays.Appearance.OddRow.Options.UseImage = true;
            this.gridViewHolidays.Appearance.Row.Options.UseBackColor = true;
            this.gridViewHolidays.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewHolidays.Appearance.Row.Options.UseImage = true;
            this.gridViewHolidays.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewHolidays.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewHolidays.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewHolidays.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewHolidays.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewHolidays.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewHolidays.ColumnPanelRowHeight = 25;
            this.gridViewHolidays.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.сhooseColumn,
            this.dateFromColumn,
            this.dateToColumn,
            this.daysCountColumn,
            this.descriptionColumn});
            this.gridViewHolidays.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewHolidays.DetailHeight = 390;
            this.gridViewHolidays.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gridViewHolidays.GridControl = this.gridControlStationWorker;
            this.gridViewHolidays.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewHolidays.Name = "gridViewHolidays";
            this.gridViewHolidays.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewHolidays.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewHolidays.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewHolidays.OptionsFilter.AllowFilterEditor = false;
            this.gridViewHolidays.OptionsMenu.EnableColumnMenu = false;
            this.gridViewHolidays.OptionsMenu.EnableFooterMenu = false;
            this.gridViewHolidays.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewHolidays.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewHolidays.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewHolidays.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewHolidays.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewHolidays.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewHolidays.OptionsView.ShowDetailButtons = false;
            this.gridViewHolidays.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridViewHolidays.OptionsView.ShowGroupPanel = false;
            this.gridViewHolidays.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridViewHolidays.DoubleClick += new System.EventHandler(this.gridViewStationWorker_DoubleClick);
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
            // dateFromColumn
            // 
            this.dateFromColumn.Caption = "Начало";
            this.dateFromColumn.FieldName = "DateFrom";
            this.dateFromColumn.Name = "dateFromColumn";
            this.dateFromColumn.OptionsColumn.AllowEdit = false;
            this.dateFromColumn.OptionsColumn.AllowFocus = false;
            this.dateFromColumn.OptionsColumn.ReadOnly = true;
            this.dateFromColumn.Visible = true;
            this.dateFromColumn.VisibleIndex = 1;
            this.dateFromColumn.Width = 91;
            // 
            // dateToColumn
            // 
            this.dateToColumn.Caption = "Окончание";
            this.dateToColumn.FieldName = "DateTo";
            this.dateToColumn.Name = "dateToColumn";
            this.dateToColumn.OptionsColumn.AllowEdit = false;
            this.dateToColumn.OptionsColumn.AllowFocus = false;
            this.dateToColumn.OptionsColumn.ReadOnly = true;
            this.dateToColumn.Visible = true;
            this.dateToColumn.VisibleIndex = 2;
            this.dateToColumn.Width = 91;
            // 
            // daysCountColumn
            // 
            this.daysCountColumn.Caption = "Дней";
            this.daysCountColumn.FieldName = "DaysCount";
            this.daysCountColumn.Name = "daysCountColumn";
            this.daysCountColumn.OptionsColumn.AllowEdit = false;
            this.daysCountColumn.OptionsColumn.AllowFocus = false;
            this.daysCountColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.daysCountColumn.OptionsColumn.ReadOnly = true;
            this.daysCountColumn.Visible = true;
            this.daysCountColumn.VisibleIndex = 3;
            this.daysCountColumn.Width = 91;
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
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = 1;
            this.repositoryItemCheckEdit1.ValueGrayed = 0;
            this.repositoryItemCheckEdit1.ValueUnchecked = 0;
            // 
            // gridView7
            // 
            this.gridView7.GridControl = this.gridControlStationWorker;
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
            // WorkerHolidaysControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControlStationWorker);
            this.Controls.Add(this.pn_Pass);
            this.Name = "WorkerHolidaysControl";
            this.Size = new System.Drawing.Size(655, 347);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlStationWorker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewHolidays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pn_Pass)).EndInit();
            this.pn_Pass.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControlStationWorker;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewHolidays;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView7;
        private DevExpress.XtraGrid.Columns.GridColumn FPPEPosition;
        private DevExpress.XtraGrid.Columns.GridColumn dateFromColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dateToColumn;
        private DevExpress.XtraGrid.Columns.GridColumn daysCountColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn descriptionColumn;
        private DevExpress.XtraEditors.PanelControl pn_Pass;
        private DevExpress.XtraEditors.SimpleButton addButton;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.SimpleButton deleteButton;
        private DevExpress.XtraGrid.Columns.GridColumn сhooseColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
    }
}
