namespace RBD.Client.Forms.Dialogs
{
    partial class SelectPPEWorkersOnExamDialog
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
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.bt_UnselectAll = new DevExpress.XtraEditors.SimpleButton();
            this.btSave = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.bt_SelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlStationWorkers = new DevExpress.XtraGrid.GridControl();
            this.gridViewStationWorkers = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.choose = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cb_choose = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.FStationWorkerCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FFIO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FStationAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FPosition = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FPPEPosition = new DevExpress.XtraGrid.Columns.GridColumn();
            this.waveList = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlStationWorkers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStationWorkers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_choose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.waveList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.bt_UnselectAll);
            this.panelControl2.Controls.Add(this.btSave);
            this.panelControl2.Controls.Add(this.btCancel);
            this.panelControl2.Controls.Add(this.bt_SelectAll);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Location = new System.Drawing.Point(0, 419);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(632, 29);
            this.panelControl2.TabIndex = 1;
            // 
            // bt_UnselectAll
            // 
            this.bt_UnselectAll.Dock = System.Windows.Forms.DockStyle.Left;
            this.bt_UnselectAll.Location = new System.Drawing.Point(84, 2);
            this.bt_UnselectAll.Name = "bt_UnselectAll";
            this.bt_UnselectAll.Size = new System.Drawing.Size(134, 25);
            this.bt_UnselectAll.TabIndex = 7;
            this.bt_UnselectAll.Text = "Отменить выделение";
            this.bt_UnselectAll.Click += new System.EventHandler(this.bt_UnselectAll_Click);
            // 
            // btSave
            // 
            this.btSave.Dock = System.Windows.Forms.DockStyle.Right;
            this.btSave.Location = new System.Drawing.Point(472, 2);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(83, 25);
            this.btSave.TabIndex = 1;
            this.btSave.Text = "Сохранить";
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btCancel.Location = new System.Drawing.Point(555, 2);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 25);
            this.btCancel.TabIndex = 0;
            this.btCancel.Text = "Закрыть";
            // 
            // bt_SelectAll
            // 
            this.bt_SelectAll.Dock = System.Windows.Forms.DockStyle.Left;
            this.bt_SelectAll.Location = new System.Drawing.Point(2, 2);
            this.bt_SelectAll.Name = "bt_SelectAll";
            this.bt_SelectAll.Size = new System.Drawing.Size(82, 25);
            this.bt_SelectAll.TabIndex = 6;
            this.bt_SelectAll.Text = "Выбрать все";
            this.bt_SelectAll.Click += new System.EventHandler(this.bt_SelectAll_Click);
            // 
            // gridControlStationWorkers
            // 
            this.gridControlStationWorkers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlStationWorkers.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlStationWorkers.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControlStationWorkers.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlStationWorkers.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlStationWorkers.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlStationWorkers.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            this.gridControlStationWorkers.Location = new System.Drawing.Point(0, 0);
            this.gridControlStationWorkers.MainView = this.gridViewStationWorkers;
            this.gridControlStationWorkers.Name = "gridControlStationWorkers";
            this.gridControlStationWorkers.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cb_choose,
            this.waveList});
            this.gridControlStationWorkers.Size = new System.Drawing.Size(632, 419);
            this.gridControlStationWorkers.TabIndex = 4;
            this.gridControlStationWorkers.UseEmbeddedNavigator = true;
            this.gridControlStationWorkers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewStationWorkers,
            this.gridView7});
            // 
            // gridViewStationWorkers
            // 
            this.gridViewStationWorkers.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewStationWorkers.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewStationWorkers.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewStationWorkers.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewStationWorkers.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewStationWorkers.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewStationWorkers.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewStationWorkers.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewStationWorkers.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewStationWorkers.Appearance.OddRow.Options.UseImage = true;
            this.gridViewStationWorkers.Appearance.Row.Options.UseBackColor = true;
            this.gridViewStationWorkers.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewStationWorkers.Appearance.Row.Options.UseImage = true;
            this.gridViewStationWorkers.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewStationWorkers.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewStationWorkers.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewStationWorkers.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewStationWorkers.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewStationWorkers.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewStationWorkers.ColumnPanelRowHeight = 25;
            this.gridViewStationWorkers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.choose,
            this.FStationWorkerCode,
            this.FFIO,
            this.FStationAddress,
            this.FPosition,
            this.FPPEPosition,
            this.gridColumn1});
            this.gridViewStationWorkers.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewStationWorkers.DetailHeight = 390;
            this.gridViewStationWorkers.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewStationWorkers.GridControl = this.gridControlStationWorkers;
            this.gridViewStationWorkers.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewStationWorkers.Name = "gridViewStationWorkers";
            this.gridViewStationWorkers.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewStationWorkers.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewStationWorkers.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewStationWorkers.OptionsFilter.AllowFilterEditor = false;
            this.gridViewStationWorkers.OptionsMenu.EnableColumnMenu = false;
            this.gridViewStationWorkers.OptionsMenu.EnableFooterMenu = false;
            this.gridViewStationWorkers.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewStationWorkers.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewStationWorkers.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewStationWorkers.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewStationWorkers.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.gridViewStationWorkers.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewStationWorkers.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewStationWorkers.OptionsView.ShowDetailButtons = false;
            this.gridViewStationWorkers.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridViewStationWorkers.OptionsView.ShowGroupPanel = false;
            this.gridViewStationWorkers.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridViewStationWorkers.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.FStationWorkerCode, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // choose
            // 
            this.choose.AppearanceCell.Options.UseTextOptions = true;
            this.choose.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.choose.AppearanceHeader.Options.UseTextOptions = true;
            this.choose.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.choose.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.choose.Caption = "Выбор";
            this.choose.ColumnEdit = this.cb_choose;
            this.choose.FieldName = "Choose";
            this.choose.MaxWidth = 75;
            this.choose.Name = "choose";
            this.choose.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.choose.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.choose.Visible = true;
            this.choose.VisibleIndex = 0;
            this.choose.Width = 74;
            // 
            // cb_choose
            // 
            this.cb_choose.AutoHeight = false;
            this.cb_choose.Name = "cb_choose";
            // 
            // FStationWorkerCode
            // 
            this.FStationWorkerCode.AppearanceCell.Options.UseTextOptions = true;
            this.FStationWorkerCode.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FStationWorkerCode.AppearanceHeader.Options.UseTextOptions = true;
            this.FStationWorkerCode.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FStationWorkerCode.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FStationWorkerCode.Caption = "Код";
            this.FStationWorkerCode.FieldName = "Code";
            this.FStationWorkerCode.MaxWidth = 100;
            this.FStationWorkerCode.Name = "FStationWorkerCode";
            this.FStationWorkerCode.OptionsColumn.AllowEdit = false;
            this.FStationWorkerCode.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.FStationWorkerCode.Visible = true;
            this.FStationWorkerCode.VisibleIndex = 1;
            this.FStationWorkerCode.Width = 97;
            // 
            // FFIO
            // 
            this.FFIO.AppearanceHeader.Options.UseTextOptions = true;
            this.FFIO.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FFIO.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FFIO.Caption = "ФИО";
            this.FFIO.FieldName = "FIO";
            this.FFIO.Name = "FFIO";
            this.FFIO.OptionsColumn.AllowEdit = false;
            this.FFIO.Visible = true;
            this.FFIO.VisibleIndex = 2;
            this.FFIO.Width = 175;
            // 
            // FStationAddress
            // 
            this.FStationAddress.AppearanceHeader.Options.UseTextOptions = true;
            this.FStationAddress.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FStationAddress.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FStationAddress.Caption = "Место работы";
            this.FStationAddress.FieldName = "Workplace";
            this.FStationAddress.Name = "FStationAddress";
            this.FStationAddress.OptionsColumn.AllowEdit = false;
            this.FStationAddress.Visible = true;
            this.FStationAddress.VisibleIndex = 3;
            this.FStationAddress.Width = 188;
            // 
            // FPosition
            // 
            this.FPosition.AppearanceCell.Options.UseTextOptions = true;
            this.FPosition.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FPosition.AppearanceHeader.Options.UseTextOptions = true;
            this.FPosition.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FPosition.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FPosition.Caption = "Должность";
            this.FPosition.FieldName = "PositionName";
            this.FPosition.MaxWidth = 110;
            this.FPosition.Name = "FPosition";
            this.FPosition.OptionsColumn.AllowEdit = false;
            this.FPosition.Visible = true;
            this.FPosition.VisibleIndex = 4;
            this.FPosition.Width = 110;
            // 
            // FPPEPosition
            // 
            this.FPPEPosition.Caption = "Должность в ППЭ";
            this.FPPEPosition.FieldName = "PPEPosition";
            this.FPPEPosition.Name = "FPPEPosition";
            this.FPPEPosition.OptionsColumn.AllowEdit = false;
            this.FPPEPosition.Visible = true;
            this.FPPEPosition.VisibleIndex = 5;
            this.FPPEPosition.Width = 136;
            // 
            // waveList
            // 
            this.waveList.AutoHeight = false;
            this.waveList.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.waveList.Name = "waveList";
            this.waveList.NullText = "Выберите из списка";
            this.waveList.ShowHeader = false;
            // 
            // gridView7
            // 
            this.gridView7.GridControl = this.gridControlStationWorkers;
            this.gridView7.Name = "gridView7";
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Специализация";
            this.gridColumn1.FieldName = "SubjectSpecialize";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 6;
            // 
            // SelectPPEWorkersOnExamDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(632, 448);
            this.Controls.Add(this.gridControlStationWorkers);
            this.Controls.Add(this.panelControl2);
            this.Name = "SelectPPEWorkersOnExamDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Выбор работников ППЭ";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlStationWorkers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStationWorkers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_choose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.waveList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton btSave;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DevExpress.XtraGrid.GridControl gridControlStationWorkers;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewStationWorkers;
        private DevExpress.XtraGrid.Columns.GridColumn choose;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cb_choose;
        private DevExpress.XtraGrid.Columns.GridColumn FStationWorkerCode;
        private DevExpress.XtraGrid.Columns.GridColumn FFIO;
        private DevExpress.XtraGrid.Columns.GridColumn FStationAddress;
        private DevExpress.XtraGrid.Columns.GridColumn FPosition;
        private DevExpress.XtraGrid.Columns.GridColumn FPPEPosition;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit waveList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView7;
        private DevExpress.XtraEditors.SimpleButton bt_SelectAll;
        private DevExpress.XtraEditors.SimpleButton bt_UnselectAll;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
    }
}
