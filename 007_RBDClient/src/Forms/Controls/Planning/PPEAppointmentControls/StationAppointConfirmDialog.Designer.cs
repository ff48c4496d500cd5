namespace RBD.Client.Forms.Controls.Planning.PPEAppointmentControls
{
    partial class StationAppointConfirmDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControlStations = new DevExpress.XtraGrid.GridControl();
            this.gridViewStations = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.chooseGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.FStationCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FStationName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.subjectNameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sborPrintEvvetiaGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sborScanInStationGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ppeFlagNamesGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.standardGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.scanInStationGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.printEvvetiaGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.voiceGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cb_choose = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemPopupContainerEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.pn_buttons = new DevExpress.XtraEditors.PanelControl();
            this.pn_actionButton = new DevExpress.XtraEditors.PanelControl();
            this.bt_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.bt_Save = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.standardTechnologyLinkLabel = new System.Windows.Forms.LinkLabel();
            this.scanInStationLinkLabel = new System.Windows.Forms.LinkLabel();
            this.printEvvetiaLinkLabel = new System.Windows.Forms.LinkLabel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.linkLabel4 = new System.Windows.Forms.LinkLabel();
            this.clearTechonologiesLinkLabel = new System.Windows.Forms.LinkLabel();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.unselectAllLinkLabel = new System.Windows.Forms.LinkLabel();
            this.selectAllLinkLabel = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlStations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_choose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pn_buttons)).BeginInit();
            this.pn_buttons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pn_actionButton)).BeginInit();
            this.pn_actionButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControlStations
            // 
            this.gridControlStations.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // gridControlStations.EmbeddedNavigator
            // 
            this.gridControlStations.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlStations.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControlStations.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlStations.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlStations.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlStations.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            this.gridControlStations.Location = new System.Drawing.Point(0, 29);
            this.gridControlStations.MainView = this.gridViewStations;
            this.gridControlStations.Name = "gridControlStations";
            this.gridControlStations.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cb_choose,
            this.repositoryItemPopupContainerEdit1,
            this.repositoryItemHyperLinkEdit1,
            this.repositoryItemCheckEdit1});
            this.gridControlStations.Size = new System.Drawing.Size(1004, 392);
            this.gridControlStations.TabIndex = 3;
            this.gridControlStations.UseEmbeddedNavigator = true;
            this.gridControlStations.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewStations});
            // 
            // gridViewStations
            // 
            this.gridViewStations.Appearance.EvenRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewStations.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewStations.Appearance.EvenRow.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewStations.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewStations.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewStations.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewStations.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewStations.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewStations.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewStations.Appearance.OddRow.Options.UseImage = true;
            this.gridViewStations.Appearance.Row.Options.UseBackColor = true;
            this.gridViewStations.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewStations.Appearance.Row.Options.UseImage = true;
            this.gridViewStations.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewStations.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewStations.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewStations.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewStations.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewStations.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewStations.ColumnPanelRowHeight = 45;
            this.gridViewStations.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.chooseGridColumn,
            this.FStationCode,
            this.FStationName,
            this.subjectNameGridColumn,
            this.sborPrintEvvetiaGridColumn,
            this.sborScanInStationGridColumn,
            this.ppeFlagNamesGridColumn,
            this.standardGridColumn,
            this.scanInStationGridColumn,
            this.printEvvetiaGridColumn,
            this.voiceGridColumn});
            this.gridViewStations.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewStations.DetailHeight = 390;
            this.gridViewStations.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewStations.GridControl = this.gridControlStations;
            this.gridViewStations.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleIfExpanded;
            this.gridViewStations.Name = "gridViewStations";
            this.gridViewStations.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewStations.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewStations.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.gridViewStations.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewStations.OptionsCustomization.AllowGroup = false;
            this.gridViewStations.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewStations.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewStations.OptionsFilter.AllowFilterEditor = false;
            this.gridViewStations.OptionsHint.ShowCellHints = false;
            this.gridViewStations.OptionsMenu.EnableColumnMenu = false;
            this.gridViewStations.OptionsMenu.EnableFooterMenu = false;
            this.gridViewStations.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewStations.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewStations.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewStations.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewStations.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridViewStations.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.gridViewStations.OptionsView.ShowAutoFilterRow = true;
            this.gridViewStations.OptionsView.ShowDetailButtons = false;
            this.gridViewStations.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridViewStations.OptionsView.ShowGroupPanel = false;
            this.gridViewStations.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridViewStations.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.FStationCode, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewStations.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewStations_CustomDrawCell);
            this.gridViewStations.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridViewStations_CustomRowCellEdit);
            // 
            // chooseGridColumn
            // 
            this.chooseGridColumn.Caption = "Выбор";
            this.chooseGridColumn.ColumnEdit = this.repositoryItemCheckEdit1;
            this.chooseGridColumn.FieldName = "Choose";
            this.chooseGridColumn.MaxWidth = 20;
            this.chooseGridColumn.Name = "chooseGridColumn";
            this.chooseGridColumn.Visible = true;
            this.chooseGridColumn.VisibleIndex = 0;
            this.chooseGridColumn.Width = 20;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // FStationCode
            // 
            this.FStationCode.AppearanceCell.Options.UseTextOptions = true;
            this.FStationCode.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FStationCode.AppearanceHeader.Options.UseTextOptions = true;
            this.FStationCode.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FStationCode.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FStationCode.Caption = "Код";
            this.FStationCode.FieldName = "StationCode";
            this.FStationCode.MaxWidth = 60;
            this.FStationCode.MinWidth = 60;
            this.FStationCode.Name = "FStationCode";
            this.FStationCode.OptionsColumn.AllowEdit = false;
            this.FStationCode.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.FStationCode.Visible = true;
            this.FStationCode.VisibleIndex = 1;
            this.FStationCode.Width = 60;
            // 
            // FStationName
            // 
            this.FStationName.AppearanceHeader.Options.UseTextOptions = true;
            this.FStationName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FStationName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FStationName.Caption = "Наименование ППЭ";
            this.FStationName.FieldName = "StationName";
            this.FStationName.Name = "FStationName";
            this.FStationName.OptionsColumn.AllowEdit = false;
            this.FStationName.Visible = true;
            this.FStationName.VisibleIndex = 2;
            this.FStationName.Width = 220;
            // 
            // subjectNameGridColumn
            // 
            this.subjectNameGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.subjectNameGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.subjectNameGridColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.subjectNameGridColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.subjectNameGridColumn.Caption = "Предмет";
            this.subjectNameGridColumn.FieldName = "SubjectName";
            this.subjectNameGridColumn.Name = "subjectNameGridColumn";
            this.subjectNameGridColumn.OptionsColumn.AllowEdit = false;
            this.subjectNameGridColumn.Visible = true;
            this.subjectNameGridColumn.VisibleIndex = 3;
            this.subjectNameGridColumn.Width = 93;
            // 
            // sborPrintEvvetiaGridColumn
            // 
            this.sborPrintEvvetiaGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.sborPrintEvvetiaGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sborPrintEvvetiaGridColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.sborPrintEvvetiaGridColumn.Caption = "Печать ЭМ (Сбор)";
            this.sborPrintEvvetiaGridColumn.ColumnEdit = this.repositoryItemCheckEdit1;
            this.sborPrintEvvetiaGridColumn.Name = "sborPrintEvvetiaGridColumn";
            this.sborPrintEvvetiaGridColumn.OptionsColumn.AllowEdit = false;
            this.sborPrintEvvetiaGridColumn.OptionsColumn.ReadOnly = true;
            this.sborPrintEvvetiaGridColumn.Visible = true;
            this.sborPrintEvvetiaGridColumn.VisibleIndex = 5;
            // 
            // sborScanInStationGridColumn
            // 
            this.sborScanInStationGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.sborScanInStationGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sborScanInStationGridColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.sborScanInStationGridColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.sborScanInStationGridColumn.Caption = "Сканирование в ППЭ (Сбор)";
            this.sborScanInStationGridColumn.ColumnEdit = this.repositoryItemCheckEdit1;
            this.sborScanInStationGridColumn.FieldName = "SborScanInStation";
            this.sborScanInStationGridColumn.MaxWidth = 100;
            this.sborScanInStationGridColumn.MinWidth = 100;
            this.sborScanInStationGridColumn.Name = "sborScanInStationGridColumn";
            this.sborScanInStationGridColumn.OptionsColumn.AllowEdit = false;
            this.sborScanInStationGridColumn.OptionsColumn.ReadOnly = true;
            this.sborScanInStationGridColumn.Visible = true;
            this.sborScanInStationGridColumn.VisibleIndex = 6;
            this.sborScanInStationGridColumn.Width = 100;
            // 
            // ppeFlagNamesGridColumn
            // 
            this.ppeFlagNamesGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ppeFlagNamesGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ppeFlagNamesGridColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ppeFlagNamesGridColumn.Caption = "Тип ППЭ";
            this.ppeFlagNamesGridColumn.FieldName = "StationFlagNames";
            this.ppeFlagNamesGridColumn.MaxWidth = 120;
            this.ppeFlagNamesGridColumn.MinWidth = 120;
            this.ppeFlagNamesGridColumn.Name = "ppeFlagNamesGridColumn";
            this.ppeFlagNamesGridColumn.OptionsColumn.AllowEdit = false;
            this.ppeFlagNamesGridColumn.OptionsColumn.ReadOnly = true;
            this.ppeFlagNamesGridColumn.Visible = true;
            this.ppeFlagNamesGridColumn.VisibleIndex = 4;
            this.ppeFlagNamesGridColumn.Width = 120;
            // 
            // standardGridColumn
            // 
            this.standardGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.standardGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.standardGridColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.standardGridColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.standardGridColumn.Caption = "Бумажные ЭМ";
            this.standardGridColumn.ColumnEdit = this.repositoryItemCheckEdit1;
            this.standardGridColumn.FieldName = "StandardTechnology";
            this.standardGridColumn.MaxWidth = 90;
            this.standardGridColumn.MinWidth = 90;
            this.standardGridColumn.Name = "standardGridColumn";
            this.standardGridColumn.Visible = true;
            this.standardGridColumn.VisibleIndex = 9;
            this.standardGridColumn.Width = 90;
            // 
            // scanInStationGridColumn
            // 
            this.scanInStationGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.scanInStationGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.scanInStationGridColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.scanInStationGridColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.scanInStationGridColumn.Caption = "Сканирование в ППЭ";
            this.scanInStationGridColumn.ColumnEdit = this.repositoryItemCheckEdit1;
            this.scanInStationGridColumn.FieldName = "ScanInStation";
            this.scanInStationGridColumn.MaxWidth = 100;
            this.scanInStationGridColumn.MinWidth = 100;
            this.scanInStationGridColumn.Name = "scanInStationGridColumn";
            this.scanInStationGridColumn.Visible = true;
            this.scanInStationGridColumn.VisibleIndex = 8;
            this.scanInStationGridColumn.Width = 100;
            // 
            // printEvvetiaGridColumn
            // 
            this.printEvvetiaGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.printEvvetiaGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.printEvvetiaGridColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.printEvvetiaGridColumn.Caption = "Печать ЭМ";
            this.printEvvetiaGridColumn.ColumnEdit = this.repositoryItemCheckEdit1;
            this.printEvvetiaGridColumn.FieldName = "PrintEvvetia";
            this.printEvvetiaGridColumn.MaxWidth = 60;
            this.printEvvetiaGridColumn.MinWidth = 60;
            this.printEvvetiaGridColumn.Name = "printEvvetiaGridColumn";
            this.printEvvetiaGridColumn.Visible = true;
            this.printEvvetiaGridColumn.VisibleIndex = 7;
            this.printEvvetiaGridColumn.Width = 60;
            // 
            // voiceGridColumn
            // 
            this.voiceGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.voiceGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.voiceGridColumn.Caption = "Устная";
            this.voiceGridColumn.ColumnEdit = this.repositoryItemCheckEdit1;
            this.voiceGridColumn.FieldName = "VoiceTechnology";
            this.voiceGridColumn.MaxWidth = 60;
            this.voiceGridColumn.MinWidth = 60;
            this.voiceGridColumn.Name = "voiceGridColumn";
            this.voiceGridColumn.OptionsColumn.AllowEdit = false;
            this.voiceGridColumn.OptionsColumn.ReadOnly = true;
            this.voiceGridColumn.Visible = true;
            this.voiceGridColumn.VisibleIndex = 10;
            this.voiceGridColumn.Width = 60;
            // 
            // cb_choose
            // 
            this.cb_choose.AutoHeight = false;
            this.cb_choose.Name = "cb_choose";
            this.cb_choose.ValueChecked = 1;
            this.cb_choose.ValueGrayed = -1;
            this.cb_choose.ValueUnchecked = 0;
            // 
            // repositoryItemPopupContainerEdit1
            // 
            this.repositoryItemPopupContainerEdit1.AutoHeight = false;
            this.repositoryItemPopupContainerEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::RBD.Client.Properties.Resources.add)});
            this.repositoryItemPopupContainerEdit1.Name = "repositoryItemPopupContainerEdit1";
            this.repositoryItemPopupContainerEdit1.PopupFormMinSize = new System.Drawing.Size(404, 165);
            this.repositoryItemPopupContainerEdit1.ShowPopupCloseButton = false;
            this.repositoryItemPopupContainerEdit1.UsePopupControlMinSize = true;
            // 
            // repositoryItemHyperLinkEdit1
            // 
            this.repositoryItemHyperLinkEdit1.AutoHeight = false;
            this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            // 
            // pn_buttons
            // 
            this.pn_buttons.Controls.Add(this.pn_actionButton);
            this.pn_buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pn_buttons.Location = new System.Drawing.Point(0, 421);
            this.pn_buttons.Name = "pn_buttons";
            this.pn_buttons.Padding = new System.Windows.Forms.Padding(5, 1, 5, 1);
            this.pn_buttons.Size = new System.Drawing.Size(1004, 29);
            this.pn_buttons.TabIndex = 14;
            // 
            // pn_actionButton
            // 
            this.pn_actionButton.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pn_actionButton.Controls.Add(this.bt_Cancel);
            this.pn_actionButton.Controls.Add(this.bt_Save);
            this.pn_actionButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.pn_actionButton.Location = new System.Drawing.Point(757, 2);
            this.pn_actionButton.Name = "pn_actionButton";
            this.pn_actionButton.Padding = new System.Windows.Forms.Padding(1);
            this.pn_actionButton.Size = new System.Drawing.Size(242, 25);
            this.pn_actionButton.TabIndex = 12;
            // 
            // bt_Cancel
            // 
            this.bt_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_Cancel.Dock = System.Windows.Forms.DockStyle.Left;
            this.bt_Cancel.Location = new System.Drawing.Point(109, 1);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new System.Drawing.Size(108, 23);
            this.bt_Cancel.TabIndex = 13;
            this.bt_Cancel.Text = "Отмена";
            // 
            // bt_Save
            // 
            this.bt_Save.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_Save.Dock = System.Windows.Forms.DockStyle.Left;
            this.bt_Save.Location = new System.Drawing.Point(1, 1);
            this.bt_Save.Name = "bt_Save";
            this.bt_Save.Size = new System.Drawing.Size(108, 23);
            this.bt_Save.TabIndex = 12;
            this.bt_Save.Text = "Сохранить";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.standardTechnologyLinkLabel);
            this.panelControl1.Controls.Add(this.scanInStationLinkLabel);
            this.panelControl1.Controls.Add(this.printEvvetiaLinkLabel);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.linkLabel4);
            this.panelControl1.Controls.Add(this.clearTechonologiesLinkLabel);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.unselectAllLinkLabel);
            this.panelControl1.Controls.Add(this.selectAllLinkLabel);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(5, 1, 5, 1);
            this.panelControl1.Size = new System.Drawing.Size(1004, 29);
            this.panelControl1.TabIndex = 16;
            // 
            // standardTechnologyLinkLabel
            // 
            this.standardTechnologyLinkLabel.AutoSize = true;
            this.standardTechnologyLinkLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.standardTechnologyLinkLabel.Location = new System.Drawing.Point(698, 2);
            this.standardTechnologyLinkLabel.Name = "standardTechnologyLinkLabel";
            this.standardTechnologyLinkLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.standardTechnologyLinkLabel.Size = new System.Drawing.Size(77, 18);
            this.standardTechnologyLinkLabel.TabIndex = 13;
            this.standardTechnologyLinkLabel.TabStop = true;
            this.standardTechnologyLinkLabel.Text = "Бумажные ЭМ";
            this.standardTechnologyLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.standardTechnologyLinkLabel_LinkClicked);
            // 
            // scanInStationLinkLabel
            // 
            this.scanInStationLinkLabel.AutoSize = true;
            this.scanInStationLinkLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.scanInStationLinkLabel.Location = new System.Drawing.Point(585, 2);
            this.scanInStationLinkLabel.Name = "scanInStationLinkLabel";
            this.scanInStationLinkLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.scanInStationLinkLabel.Size = new System.Drawing.Size(113, 18);
            this.scanInStationLinkLabel.TabIndex = 15;
            this.scanInStationLinkLabel.TabStop = true;
            this.scanInStationLinkLabel.Text = "Сканирование в ППЭ";
            this.scanInStationLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.scanInStationLinkLabel_LinkClicked);
            // 
            // printEvvetiaLinkLabel
            // 
            this.printEvvetiaLinkLabel.AutoSize = true;
            this.printEvvetiaLinkLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.printEvvetiaLinkLabel.Location = new System.Drawing.Point(523, 2);
            this.printEvvetiaLinkLabel.Name = "printEvvetiaLinkLabel";
            this.printEvvetiaLinkLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.printEvvetiaLinkLabel.Size = new System.Drawing.Size(62, 18);
            this.printEvvetiaLinkLabel.TabIndex = 14;
            this.printEvvetiaLinkLabel.TabStop = true;
            this.printEvvetiaLinkLabel.Text = "Печать ЭМ";
            this.printEvvetiaLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.printEvvetiaLinkLabel_LinkClicked);
            // 
            // labelControl1
            // 
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelControl1.Location = new System.Drawing.Point(397, 2);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Padding = new System.Windows.Forms.Padding(20, 5, 0, 0);
            this.labelControl1.Size = new System.Drawing.Size(126, 18);
            this.labelControl1.TabIndex = 12;
            this.labelControl1.Text = "Задать технологию:";
            // 
            // linkLabel4
            // 
            this.linkLabel4.AutoSize = true;
            this.linkLabel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.linkLabel4.Location = new System.Drawing.Point(397, 2);
            this.linkLabel4.Name = "linkLabel4";
            this.linkLabel4.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.linkLabel4.Size = new System.Drawing.Size(0, 18);
            this.linkLabel4.TabIndex = 11;
            // 
            // clearTechonologiesLinkLabel
            // 
            this.clearTechonologiesLinkLabel.AutoSize = true;
            this.clearTechonologiesLinkLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.clearTechonologiesLinkLabel.Location = new System.Drawing.Point(279, 2);
            this.clearTechonologiesLinkLabel.Name = "clearTechonologiesLinkLabel";
            this.clearTechonologiesLinkLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.clearTechonologiesLinkLabel.Size = new System.Drawing.Size(118, 18);
            this.clearTechonologiesLinkLabel.TabIndex = 10;
            this.clearTechonologiesLinkLabel.TabStop = true;
            this.clearTechonologiesLinkLabel.Text = "Очистить технологии";
            this.clearTechonologiesLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.clearTechonologiesLinkLabel_LinkClicked);
            // 
            // labelControl2
            // 
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelControl2.Location = new System.Drawing.Point(174, 2);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Padding = new System.Windows.Forms.Padding(20, 5, 0, 0);
            this.labelControl2.Size = new System.Drawing.Size(105, 18);
            this.labelControl2.TabIndex = 9;
            this.labelControl2.Text = "Для выбранных:";
            // 
            // unselectAllLinkLabel
            // 
            this.unselectAllLinkLabel.AutoSize = true;
            this.unselectAllLinkLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.unselectAllLinkLabel.Location = new System.Drawing.Point(76, 2);
            this.unselectAllLinkLabel.Name = "unselectAllLinkLabel";
            this.unselectAllLinkLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.unselectAllLinkLabel.Size = new System.Drawing.Size(98, 18);
            this.unselectAllLinkLabel.TabIndex = 8;
            this.unselectAllLinkLabel.TabStop = true;
            this.unselectAllLinkLabel.Text = "Снять выделение";
            this.unselectAllLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.unselectAllLinkLabel_LinkClicked);
            // 
            // selectAllLinkLabel
            // 
            this.selectAllLinkLabel.AutoSize = true;
            this.selectAllLinkLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.selectAllLinkLabel.Location = new System.Drawing.Point(5, 2);
            this.selectAllLinkLabel.Name = "selectAllLinkLabel";
            this.selectAllLinkLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.selectAllLinkLabel.Size = new System.Drawing.Size(71, 18);
            this.selectAllLinkLabel.TabIndex = 7;
            this.selectAllLinkLabel.TabStop = true;
            this.selectAllLinkLabel.Text = "Выбрать все";
            this.selectAllLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.selectAllLinkLabel_LinkClicked);
            // 
            // StationAppointConfirmDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1004, 450);
            this.Controls.Add(this.gridControlStations);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.pn_buttons);
            this.MinimumSize = new System.Drawing.Size(826, 372);
            this.Name = "StationAppointConfirmDialog";
            this.Text = "Выбор технологий для экзаменов в ППЭ";
            ((System.ComponentModel.ISupportInitialize)(this.gridControlStations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_choose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pn_buttons)).EndInit();
            this.pn_buttons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pn_actionButton)).EndInit();
            this.pn_actionButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControlStations;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewStations;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cb_choose;
        private DevExpress.XtraGrid.Columns.GridColumn FStationCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn FStationName;
        private DevExpress.XtraGrid.Columns.GridColumn subjectNameGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn sborScanInStationGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn standardGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn scanInStationGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
        private DevExpress.XtraEditors.PanelControl pn_buttons;
        private DevExpress.XtraEditors.PanelControl pn_actionButton;
        private DevExpress.XtraEditors.SimpleButton bt_Cancel;
        private DevExpress.XtraEditors.SimpleButton bt_Save;
        private DevExpress.XtraGrid.Columns.GridColumn voiceGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn ppeFlagNamesGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn chooseGridColumn;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.LinkLabel unselectAllLinkLabel;
        private System.Windows.Forms.LinkLabel selectAllLinkLabel;
        private System.Windows.Forms.LinkLabel scanInStationLinkLabel;
        private System.Windows.Forms.LinkLabel printEvvetiaLinkLabel;
        private System.Windows.Forms.LinkLabel standardTechnologyLinkLabel;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.LinkLabel linkLabel4;
        private System.Windows.Forms.LinkLabel clearTechonologiesLinkLabel;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraGrid.Columns.GridColumn printEvvetiaGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn sborPrintEvvetiaGridColumn;

    }
}
