namespace RBD.Client.Forms.Controls.Planning
{
	partial class PPEAppointmentExamControl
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
			this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.bt_UnselectAll = new DevExpress.XtraEditors.SimpleButton();
			this.bt_OpenCard = new DevExpress.XtraEditors.SimpleButton();
			this.bt_SelectAll = new DevExpress.XtraEditors.SimpleButton();
			this.pn_buttons = new DevExpress.XtraEditors.PanelControl();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.technologyDialogSimpleButton = new DevExpress.XtraEditors.SimpleButton();
			this.pn_actionButton = new DevExpress.XtraEditors.PanelControl();
			this.bt_Cancel = new DevExpress.XtraEditors.SimpleButton();
			this.bt_Save = new DevExpress.XtraEditors.SimpleButton();
			this.checkUnSelect = new DevExpress.XtraEditors.SimpleButton();
			this.checkSelectAll = new DevExpress.XtraEditors.SimpleButton();
			this.gridControlStations = new DevExpress.XtraGrid.GridControl();
			this.gridViewStations = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.choose = new DevExpress.XtraGrid.Columns.GridColumn();
			this.cb_choose = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.FStationCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
			this.FStationName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.FStationAddress = new DevExpress.XtraGrid.Columns.GridColumn();
			this.FVolume = new DevExpress.XtraGrid.Columns.GridColumn();
			this.writtenVolumeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.FVerbalVolume = new DevExpress.XtraGrid.Columns.GridColumn();
			this.FVerbalPlaceCount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.FVerbalVolumePrepare = new DevExpress.XtraGrid.Columns.GridColumn();
			this.technologiesNamesGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.FReserved = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemPopupContainerEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
			this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
			this.gridControlExam = new DevExpress.XtraGrid.GridControl();
			this.gridViewExam = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.chooseExamRepo = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Places = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.SubjectCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.standardGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.columnScanInStation = new DevExpress.XtraGrid.Columns.GridColumn();
			this.columnPrintEvvetia = new DevExpress.XtraGrid.Columns.GridColumn();
			this.voiceGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			this.toolTipExamInfo = new DevExpress.Utils.ToolTipController(this.components);
			this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
			this.dockPanel2 = new DevExpress.XtraBars.Docking.DockPanel();
			this.dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.dockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
			this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
			this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
			this.pivot_Calculation = new DevExpress.XtraPivotGrid.PivotGridControl();
			this.Row = new DevExpress.XtraPivotGrid.PivotGridField();
			this.pivotGridField1 = new DevExpress.XtraPivotGrid.PivotGridField();
			this.pivotGridField2 = new DevExpress.XtraPivotGrid.PivotGridField();
			this.controlParamsPanelControl = new DevExpress.XtraEditors.PanelControl();
			this.tb_stationVolumeRerise = new DevExpress.XtraEditors.TextEdit();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.tb_participantRise = new DevExpress.XtraEditors.TextEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.titlePanel = new DevExpress.XtraEditors.GroupControl();
			this.pn_info = new RBD.Client.Forms.Controls.ControlCommon.TransparentPanel();
			this.l_info = new DevExpress.XtraEditors.LabelControl();
			this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pn_buttons)).BeginInit();
			this.pn_buttons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pn_actionButton)).BeginInit();
			this.pn_actionButton.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlStations)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewStations)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cb_choose)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).BeginInit();
			this.popupContainerControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlExam)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewExam)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chooseExamRepo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
			this.panelControl4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
			this.dockPanel2.SuspendLayout();
			this.dockPanel2_Container.SuspendLayout();
			this.dockPanel1.SuspendLayout();
			this.dockPanel1_Container.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
			this.panelControl6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pivot_Calculation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.controlParamsPanelControl)).BeginInit();
			this.controlParamsPanelControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tb_stationVolumeRerise.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_participantRise.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.titlePanel)).BeginInit();
			this.titlePanel.SuspendLayout();
			this.pn_info.SuspendLayout();
			this.SuspendLayout();
			// 
			// repositoryItemCheckEdit2
			// 
			this.repositoryItemCheckEdit2.AutoHeight = false;
			this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
			// 
			// gridColumn1
			// 
			this.gridColumn1.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn1.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn1.Caption = "Выбор";
			this.gridColumn1.ColumnEdit = this.repositoryItemCheckEdit1;
			this.gridColumn1.FieldName = "Choose";
			this.gridColumn1.MaxWidth = 75;
			this.gridColumn1.Name = "gridColumn1";
			this.gridColumn1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumn1.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
			this.gridColumn1.Visible = true;
			this.gridColumn1.VisibleIndex = 0;
			// 
			// repositoryItemCheckEdit1
			// 
			this.repositoryItemCheckEdit1.AutoHeight = false;
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			// 
			// gridColumn2
			// 
			this.gridColumn2.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn2.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn2.Caption = "Код";
			this.gridColumn2.FieldName = "StationCode";
			this.gridColumn2.MaxWidth = 100;
			this.gridColumn2.Name = "gridColumn2";
			this.gridColumn2.OptionsColumn.AllowEdit = false;
			this.gridColumn2.Visible = true;
			this.gridColumn2.VisibleIndex = 1;
			this.gridColumn2.Width = 96;
			// 
			// gridColumn3
			// 
			this.gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn3.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn3.Caption = "Наименование";
			this.gridColumn3.FieldName = "StationName";
			this.gridColumn3.Name = "gridColumn3";
			this.gridColumn3.OptionsColumn.AllowEdit = false;
			this.gridColumn3.Visible = true;
			this.gridColumn3.VisibleIndex = 2;
			this.gridColumn3.Width = 101;
			// 
			// gridColumn4
			// 
			this.gridColumn4.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn4.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn4.Caption = "Адрес ППЭ";
			this.gridColumn4.FieldName = "StationAddress";
			this.gridColumn4.Name = "gridColumn4";
			this.gridColumn4.OptionsColumn.AllowEdit = false;
			this.gridColumn4.Visible = true;
			this.gridColumn4.VisibleIndex = 3;
			this.gridColumn4.Width = 101;
			// 
			// gridColumn5
			// 
			this.gridColumn5.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn5.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn5.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn5.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn5.Caption = "Вместимость ППЭ";
			this.gridColumn5.FieldName = "Volume";
			this.gridColumn5.Name = "gridColumn5";
			this.gridColumn5.OptionsColumn.AllowEdit = false;
			this.gridColumn5.Visible = true;
			this.gridColumn5.VisibleIndex = 4;
			this.gridColumn5.Width = 101;
			// 
			// gridColumn6
			// 
			this.gridColumn6.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn6.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn6.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn6.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn6.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn6.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridColumn6.Caption = "Распределено участников";
			this.gridColumn6.FieldName = "Free";
			this.gridColumn6.Name = "gridColumn6";
			this.gridColumn6.OptionsColumn.AllowEdit = false;
			this.gridColumn6.Visible = true;
			this.gridColumn6.VisibleIndex = 5;
			this.gridColumn6.Width = 101;
			// 
			// gridColumn7
			// 
			this.gridColumn7.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn7.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn7.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn7.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn7.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn7.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridColumn7.Caption = "Зарезервировано на экзамен";
			this.gridColumn7.FieldName = "ToReserve";
			this.gridColumn7.Name = "gridColumn7";
			this.gridColumn7.OptionsColumn.AllowEdit = false;
			this.gridColumn7.Visible = true;
			this.gridColumn7.VisibleIndex = 6;
			this.gridColumn7.Width = 109;
			// 
			// gridColumn8
			// 
			this.gridColumn8.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn8.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn8.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn8.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn8.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn8.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridColumn8.Caption = "Зарезервировано на др. экзамены";
			this.gridColumn8.FieldName = "Reserved";
			this.gridColumn8.Name = "gridColumn8";
			this.gridColumn8.OptionsColumn.AllowEdit = false;
			this.gridColumn8.Visible = true;
			this.gridColumn8.VisibleIndex = 7;
			this.gridColumn8.Width = 104;
			// 
			// repositoryItemLookUpEdit1
			// 
			this.repositoryItemLookUpEdit1.AutoHeight = false;
			this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
			this.repositoryItemLookUpEdit1.NullText = "Выберите из списка";
			this.repositoryItemLookUpEdit1.ShowHeader = false;
			// 
			// gridView2
			// 
			this.gridView2.Name = "gridView2";
			// 
			// panelControl2
			// 
			this.panelControl2.Controls.Add(this.bt_UnselectAll);
			this.panelControl2.Controls.Add(this.bt_OpenCard);
			this.panelControl2.Controls.Add(this.bt_SelectAll);
			this.panelControl2.Location = new System.Drawing.Point(609, 509);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new System.Drawing.Size(125, 37);
			this.panelControl2.TabIndex = 5;
			// 
			// bt_UnselectAll
			// 
			this.bt_UnselectAll.Location = new System.Drawing.Point(96, 5);
			this.bt_UnselectAll.Name = "bt_UnselectAll";
			this.bt_UnselectAll.Size = new System.Drawing.Size(134, 23);
			this.bt_UnselectAll.TabIndex = 5;
			this.bt_UnselectAll.Text = "Отменить выделение";
			this.bt_UnselectAll.Click += new System.EventHandler(this.bt_UnselectAll_Click);
			// 
			// bt_OpenCard
			// 
			this.bt_OpenCard.Location = new System.Drawing.Point(236, 5);
			this.bt_OpenCard.Name = "bt_OpenCard";
			this.bt_OpenCard.Size = new System.Drawing.Size(137, 23);
			this.bt_OpenCard.TabIndex = 2;
			this.bt_OpenCard.Text = "Открыть карточку ППЭ";
			this.bt_OpenCard.Visible = false;
			// 
			// bt_SelectAll
			// 
			this.bt_SelectAll.Location = new System.Drawing.Point(8, 5);
			this.bt_SelectAll.Name = "bt_SelectAll";
			this.bt_SelectAll.Size = new System.Drawing.Size(82, 23);
			this.bt_SelectAll.TabIndex = 0;
			this.bt_SelectAll.Text = "Выбрать все";
			this.bt_SelectAll.Click += new System.EventHandler(this.bt_SelectAll_Click);
			// 
			// pn_buttons
			// 
			this.pn_buttons.Controls.Add(this.linkLabel1);
			this.pn_buttons.Controls.Add(this.technologyDialogSimpleButton);
			this.pn_buttons.Controls.Add(this.pn_actionButton);
			this.pn_buttons.Controls.Add(this.checkUnSelect);
			this.pn_buttons.Controls.Add(this.checkSelectAll);
			this.pn_buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pn_buttons.Location = new System.Drawing.Point(0, 653);
			this.pn_buttons.Name = "pn_buttons";
			this.pn_buttons.Padding = new System.Windows.Forms.Padding(5, 1, 5, 1);
			this.pn_buttons.Size = new System.Drawing.Size(810, 29);
			this.pn_buttons.TabIndex = 4;
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.linkLabel1.Location = new System.Drawing.Point(443, 2);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.linkLabel1.Size = new System.Drawing.Size(20, 18);
			this.linkLabel1.TabIndex = 6;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "xls";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// technologyDialogSimpleButton
			// 
			this.technologyDialogSimpleButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.technologyDialogSimpleButton.Location = new System.Drawing.Point(463, 2);
			this.technologyDialogSimpleButton.Name = "technologyDialogSimpleButton";
			this.technologyDialogSimpleButton.Size = new System.Drawing.Size(108, 25);
			this.technologyDialogSimpleButton.TabIndex = 15;
			this.technologyDialogSimpleButton.Text = "Технологии";
			this.technologyDialogSimpleButton.Visible = false;
			this.technologyDialogSimpleButton.Click += new System.EventHandler(this.technologyDialogSimpleButton_Click);
			// 
			// pn_actionButton
			// 
			this.pn_actionButton.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pn_actionButton.Controls.Add(this.bt_Cancel);
			this.pn_actionButton.Controls.Add(this.bt_Save);
			this.pn_actionButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.pn_actionButton.Enabled = false;
			this.pn_actionButton.Location = new System.Drawing.Point(571, 2);
			this.pn_actionButton.Name = "pn_actionButton";
			this.pn_actionButton.Padding = new System.Windows.Forms.Padding(1);
			this.pn_actionButton.Size = new System.Drawing.Size(234, 25);
			this.pn_actionButton.TabIndex = 12;
			// 
			// bt_Cancel
			// 
			this.bt_Cancel.Dock = System.Windows.Forms.DockStyle.Left;
			this.bt_Cancel.Location = new System.Drawing.Point(109, 1);
			this.bt_Cancel.Name = "bt_Cancel";
			this.bt_Cancel.Size = new System.Drawing.Size(108, 23);
			this.bt_Cancel.TabIndex = 13;
			this.bt_Cancel.Text = "Отмена";
			this.bt_Cancel.Click += new System.EventHandler(this.bt_Cancel_Click);
			// 
			// bt_Save
			// 
			this.bt_Save.Dock = System.Windows.Forms.DockStyle.Left;
			this.bt_Save.Location = new System.Drawing.Point(1, 1);
			this.bt_Save.Name = "bt_Save";
			this.bt_Save.Size = new System.Drawing.Size(108, 23);
			this.bt_Save.TabIndex = 12;
			this.bt_Save.Text = "Сохранить";
			this.bt_Save.Click += new System.EventHandler(this.bt_Save_Click);
			// 
			// checkUnSelect
			// 
			this.checkUnSelect.Dock = System.Windows.Forms.DockStyle.Left;
			this.checkUnSelect.Location = new System.Drawing.Point(113, 2);
			this.checkUnSelect.Name = "checkUnSelect";
			this.checkUnSelect.Size = new System.Drawing.Size(108, 25);
			this.checkUnSelect.TabIndex = 11;
			this.checkUnSelect.Text = "Снять выделение";
			this.checkUnSelect.Click += new System.EventHandler(this.bt_UnselectAll_Click);
			// 
			// checkSelectAll
			// 
			this.checkSelectAll.Dock = System.Windows.Forms.DockStyle.Left;
			this.checkSelectAll.Location = new System.Drawing.Point(5, 2);
			this.checkSelectAll.Name = "checkSelectAll";
			this.checkSelectAll.Size = new System.Drawing.Size(108, 25);
			this.checkSelectAll.TabIndex = 10;
			this.checkSelectAll.Text = "Выбрать все";
			this.checkSelectAll.Click += new System.EventHandler(this.bt_SelectAll_Click);
			// 
			// gridControlStations
			// 
			this.gridControlStations.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControlStations.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gridControlStations.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
			this.gridControlStations.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gridControlStations.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gridControlStations.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.gridControlStations.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
			this.gridControlStations.Location = new System.Drawing.Point(2, 20);
			this.gridControlStations.MainView = this.gridViewStations;
			this.gridControlStations.Name = "gridControlStations";
			this.gridControlStations.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.cb_choose,
			this.repositoryItemPopupContainerEdit1,
			this.repositoryItemHyperLinkEdit1});
			this.gridControlStations.Size = new System.Drawing.Size(806, 441);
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
			this.choose,
			this.FStationCode,
			this.FStationName,
			this.FStationAddress,
			this.FVolume,
			this.writtenVolumeGridColumn,
			this.FVerbalVolume,
			this.FVerbalPlaceCount,
			this.FVerbalVolumePrepare,
			this.technologiesNamesGridColumn,
			this.FReserved});
			this.gridViewStations.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
			this.gridViewStations.DetailHeight = 390;
			this.gridViewStations.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridViewStations.GridControl = this.gridControlStations;
			this.gridViewStations.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
			this.gridViewStations.Name = "gridViewStations";
			this.gridViewStations.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewStations.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewStations.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
			this.gridViewStations.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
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
			this.gridViewStations.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
			this.gridViewStations.OptionsView.ShowDetailButtons = false;
			this.gridViewStations.OptionsView.ShowGroupExpandCollapseButtons = false;
			this.gridViewStations.OptionsView.ShowGroupPanel = false;
			this.gridViewStations.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
			this.gridViewStations.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
			new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.FStationCode, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.gridViewStations.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridViewStations_RowClick);
			this.gridViewStations.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewStations_CustomDrawCell);
			this.gridViewStations.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridViewStations_CustomRowCellEdit);
			this.gridViewStations.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridViewStations_KeyUp);
			this.gridViewStations.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridViewExam_MouseUp);
			this.gridViewStations.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridViewExam_MouseMove);
			this.gridViewStations.MouseLeave += new System.EventHandler(this.gridViewStations_MouseLeave);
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
			this.choose.MaxWidth = 43;
			this.choose.Name = "choose";
			this.choose.OptionsColumn.AllowEdit = false;
			this.choose.OptionsColumn.AllowFocus = false;
			this.choose.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.choose.OptionsColumn.ReadOnly = true;
			this.choose.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
			this.choose.Visible = true;
			this.choose.VisibleIndex = 0;
			this.choose.Width = 26;
			// 
			// cb_choose
			// 
			this.cb_choose.AutoHeight = false;
			this.cb_choose.Name = "cb_choose";
			this.cb_choose.ValueChecked = 1;
			this.cb_choose.ValueGrayed = -1;
			this.cb_choose.ValueUnchecked = 0;
			// 
			// FStationCode
			// 
			this.FStationCode.AppearanceCell.Options.UseTextOptions = true;
			this.FStationCode.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.FStationCode.AppearanceHeader.Options.UseTextOptions = true;
			this.FStationCode.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.FStationCode.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.FStationCode.Caption = "Код";
			this.FStationCode.ColumnEdit = this.repositoryItemHyperLinkEdit1;
			this.FStationCode.FieldName = "StationCode";
			this.FStationCode.MaxWidth = 100;
			this.FStationCode.Name = "FStationCode";
			this.FStationCode.OptionsColumn.AllowEdit = false;
			this.FStationCode.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
			this.FStationCode.Visible = true;
			this.FStationCode.VisibleIndex = 1;
			this.FStationCode.Width = 38;
			// 
			// repositoryItemHyperLinkEdit1
			// 
			this.repositoryItemHyperLinkEdit1.AutoHeight = false;
			this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
			// 
			// FStationName
			// 
			this.FStationName.AppearanceHeader.Options.UseTextOptions = true;
			this.FStationName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.FStationName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.FStationName.Caption = "Наименование";
			this.FStationName.FieldName = "StationName";
			this.FStationName.Name = "FStationName";
			this.FStationName.OptionsColumn.AllowEdit = false;
			this.FStationName.Visible = true;
			this.FStationName.VisibleIndex = 2;
			this.FStationName.Width = 113;
			// 
			// FStationAddress
			// 
			this.FStationAddress.AppearanceHeader.Options.UseTextOptions = true;
			this.FStationAddress.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.FStationAddress.Caption = "Адрес ППЭ";
			this.FStationAddress.FieldName = "StationAddress";
			this.FStationAddress.Name = "FStationAddress";
			this.FStationAddress.OptionsColumn.AllowEdit = false;
			this.FStationAddress.OptionsColumn.ReadOnly = true;
			this.FStationAddress.Visible = true;
			this.FStationAddress.VisibleIndex = 3;
			this.FStationAddress.Width = 184;
			// 
			// FVolume
			// 
			this.FVolume.AppearanceCell.Options.UseTextOptions = true;
			this.FVolume.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.FVolume.AppearanceHeader.Options.UseTextOptions = true;
			this.FVolume.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.FVolume.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.FVolume.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.FVolume.Caption = "Вместимость ППЭ";
			this.FVolume.FieldName = "Volume";
			this.FVolume.MaxWidth = 80;
			this.FVolume.Name = "FVolume";
			this.FVolume.OptionsColumn.AllowEdit = false;
			this.FVolume.Visible = true;
			this.FVolume.VisibleIndex = 4;
			this.FVolume.Width = 38;
			// 
			// writtenVolumeGridColumn
			// 
			this.writtenVolumeGridColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.writtenVolumeGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.writtenVolumeGridColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.writtenVolumeGridColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.writtenVolumeGridColumn.Caption = "Вместимость аудиторий письм.";
			this.writtenVolumeGridColumn.FieldName = "WrittenVolume";
			this.writtenVolumeGridColumn.Name = "writtenVolumeGridColumn";
			this.writtenVolumeGridColumn.OptionsColumn.AllowEdit = false;
			this.writtenVolumeGridColumn.Visible = true;
			this.writtenVolumeGridColumn.VisibleIndex = 5;
			this.writtenVolumeGridColumn.Width = 60;
			// 
			// FVerbalVolume
			// 
			this.FVerbalVolume.AppearanceHeader.Options.UseTextOptions = true;
			this.FVerbalVolume.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.FVerbalVolume.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.FVerbalVolume.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.FVerbalVolume.Caption = "Вместимость аудиторий проведения";
			this.FVerbalVolume.FieldName = "ExecuteVerbalVolume";
			this.FVerbalVolume.Name = "FVerbalVolume";
			this.FVerbalVolume.OptionsColumn.AllowEdit = false;
			this.FVerbalVolume.Visible = true;
			this.FVerbalVolume.VisibleIndex = 6;
			this.FVerbalVolume.Width = 38;
			// 
			// FVerbalPlaceCount
			// 
			this.FVerbalPlaceCount.AppearanceHeader.Options.UseTextOptions = true;
			this.FVerbalPlaceCount.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.FVerbalPlaceCount.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.FVerbalPlaceCount.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.FVerbalPlaceCount.Caption = "Кол-во раб. мест в аудиториях проведения";
			this.FVerbalPlaceCount.FieldName = "ExecuteVerbalPlaceCount";
			this.FVerbalPlaceCount.Name = "FVerbalPlaceCount";
			this.FVerbalPlaceCount.OptionsColumn.AllowEdit = false;
			this.FVerbalPlaceCount.Visible = true;
			this.FVerbalPlaceCount.VisibleIndex = 7;
			this.FVerbalPlaceCount.Width = 38;
			// 
			// FVerbalVolumePrepare
			// 
			this.FVerbalVolumePrepare.AppearanceHeader.Options.UseTextOptions = true;
			this.FVerbalVolumePrepare.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.FVerbalVolumePrepare.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.FVerbalVolumePrepare.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.FVerbalVolumePrepare.Caption = "Вместимость аудиторий подготовки";
			this.FVerbalVolumePrepare.FieldName = "PrepareVerbalVolume";
			this.FVerbalVolumePrepare.Name = "FVerbalVolumePrepare";
			this.FVerbalVolumePrepare.OptionsColumn.AllowEdit = false;
			this.FVerbalVolumePrepare.Visible = true;
			this.FVerbalVolumePrepare.VisibleIndex = 8;
			this.FVerbalVolumePrepare.Width = 38;
			// 
			// technologiesNamesGridColumn
			// 
			this.technologiesNamesGridColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.technologiesNamesGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.technologiesNamesGridColumn.Caption = "Технологии";
			this.technologiesNamesGridColumn.FieldName = "TechnologyNames";
			this.technologiesNamesGridColumn.Name = "technologiesNamesGridColumn";
			this.technologiesNamesGridColumn.OptionsColumn.AllowEdit = false;
			this.technologiesNamesGridColumn.OptionsColumn.ReadOnly = true;
			this.technologiesNamesGridColumn.Visible = true;
			this.technologiesNamesGridColumn.VisibleIndex = 9;
			this.technologiesNamesGridColumn.Width = 60;
			// 
			// FReserved
			// 
			this.FReserved.AppearanceCell.Options.UseTextOptions = true;
			this.FReserved.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.FReserved.AppearanceHeader.Options.UseTextOptions = true;
			this.FReserved.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.FReserved.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.FReserved.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.FReserved.Caption = "Назначен на экзамены";
			this.FReserved.ColumnEdit = this.repositoryItemPopupContainerEdit1;
			this.FReserved.FieldName = "PPEAppointed";
			this.FReserved.MaxWidth = 600;
			this.FReserved.Name = "FReserved";
			this.FReserved.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.FReserved.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			this.FReserved.Visible = true;
			this.FReserved.VisibleIndex = 10;
			this.FReserved.Width = 152;
			// 
			// repositoryItemPopupContainerEdit1
			// 
			this.repositoryItemPopupContainerEdit1.AutoHeight = false;
			this.repositoryItemPopupContainerEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::RBD.Client.Properties.Resources.add)});
			this.repositoryItemPopupContainerEdit1.Name = "repositoryItemPopupContainerEdit1";
			this.repositoryItemPopupContainerEdit1.PopupControl = this.popupContainerControl1;
			this.repositoryItemPopupContainerEdit1.PopupFormMinSize = new System.Drawing.Size(404, 165);
			this.repositoryItemPopupContainerEdit1.ShowPopupCloseButton = false;
			this.repositoryItemPopupContainerEdit1.UsePopupControlMinSize = true;
			this.repositoryItemPopupContainerEdit1.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.repositoryItemPopupContainerEdit1_Closed);
			this.repositoryItemPopupContainerEdit1.Popup += new System.EventHandler(this.repositoryItemPopupContainerEdit1_Popup);
			// 
			// popupContainerControl1
			// 
			this.popupContainerControl1.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
			this.popupContainerControl1.Appearance.Options.UseBackColor = true;
			this.popupContainerControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.popupContainerControl1.ContentImage = global::RBD.Client.Properties.Resources.add;
			this.popupContainerControl1.ContentImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.popupContainerControl1.Controls.Add(this.gridControlExam);
			this.popupContainerControl1.Controls.Add(this.panelControl4);
			this.popupContainerControl1.Location = new System.Drawing.Point(47, 126);
			this.popupContainerControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.popupContainerControl1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.popupContainerControl1.Name = "popupContainerControl1";
			this.popupContainerControl1.Size = new System.Drawing.Size(409, 221);
			this.popupContainerControl1.TabIndex = 4;
			// 
			// gridControlExam
			// 
			this.gridControlExam.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControlExam.Location = new System.Drawing.Point(2, 2);
			this.gridControlExam.MainView = this.gridViewExam;
			this.gridControlExam.Name = "gridControlExam";
			this.gridControlExam.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.chooseExamRepo,
			this.repositoryItemTextEdit1,
			this.repositoryItemCheckEdit3});
			this.gridControlExam.Size = new System.Drawing.Size(405, 191);
			this.gridControlExam.TabIndex = 0;
			this.gridControlExam.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridViewExam});
			// 
			// gridViewExam
			// 
			this.gridViewExam.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.gridColumn9,
			this.gridColumn10,
			this.Places,
			this.SubjectCode,
			this.standardGridColumn,
			this.columnScanInStation,
			this.columnPrintEvvetia,
			this.voiceGridColumn});
			this.gridViewExam.GridControl = this.gridControlExam;
			this.gridViewExam.Name = "gridViewExam";
			this.gridViewExam.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewExam.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewExam.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
			this.gridViewExam.OptionsBehavior.FocusLeaveOnTab = true;
			this.gridViewExam.OptionsView.ShowDetailButtons = false;
			this.gridViewExam.OptionsView.ShowGroupPanel = false;
			this.gridViewExam.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
			new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.SubjectCode, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.gridViewExam.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridViewExam_RowClick);
			this.gridViewExam.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewExam_CustomDrawCell);
			this.gridViewExam.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridViewExam_CustomRowCellEdit);
			this.gridViewExam.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridViewExam_KeyUp);
			this.gridViewExam.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridViewExam_MouseUp);
			this.gridViewExam.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridViewExam_MouseMove_1);
			this.gridViewExam.MouseLeave += new System.EventHandler(this.gridViewStations_MouseLeave);
			this.gridViewExam.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridViewExam_ValidatingEditor);
			// 
			// gridColumn9
			// 
			this.gridColumn9.Caption = "#";
			this.gridColumn9.ColumnEdit = this.chooseExamRepo;
			this.gridColumn9.FieldName = "Choose";
			this.gridColumn9.Name = "gridColumn9";
			this.gridColumn9.OptionsColumn.AllowEdit = false;
			this.gridColumn9.Visible = true;
			this.gridColumn9.VisibleIndex = 0;
			this.gridColumn9.Width = 20;
			// 
			// chooseExamRepo
			// 
			this.chooseExamRepo.AutoHeight = false;
			this.chooseExamRepo.Name = "chooseExamRepo";
			this.chooseExamRepo.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemTextEdit1_EditValueChanging);
			// 
			// gridColumn10
			// 
			this.gridColumn10.Caption = "Предмет";
			this.gridColumn10.FieldName = "SubjectName";
			this.gridColumn10.Name = "gridColumn10";
			this.gridColumn10.Visible = true;
			this.gridColumn10.VisibleIndex = 1;
			// 
			// Places
			// 
			this.Places.Caption = "Кол-во мест";
			this.Places.ColumnEdit = this.repositoryItemTextEdit1;
			this.Places.FieldName = "Places";
			this.Places.Name = "Places";
			this.Places.ToolTip = "Количество мест для предмета";
			this.Places.Visible = true;
			this.Places.VisibleIndex = 2;
			this.Places.Width = 100;
			// 
			// repositoryItemTextEdit1
			// 
			this.repositoryItemTextEdit1.AutoHeight = false;
			this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
			this.repositoryItemTextEdit1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemTextEdit1_EditValueChanging);
			this.repositoryItemTextEdit1.Validating += new System.ComponentModel.CancelEventHandler(this.repositoryItemTextEdit1_Validating);
			// 
			// SubjectCode
			// 
			this.SubjectCode.Caption = "gridColumn11";
			this.SubjectCode.FieldName = "SubjectCode";
			this.SubjectCode.Name = "SubjectCode";
			this.SubjectCode.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
			this.SubjectCode.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
			// 
			// standardGridColumn
			// 
			this.standardGridColumn.Caption = "Бумажные ЭМ";
			this.standardGridColumn.ColumnEdit = this.repositoryItemCheckEdit3;
			this.standardGridColumn.FieldName = "StandardTechnology";
			this.standardGridColumn.Name = "standardGridColumn";
			this.standardGridColumn.Visible = true;
			this.standardGridColumn.VisibleIndex = 5;
			// 
			// repositoryItemCheckEdit3
			// 
			this.repositoryItemCheckEdit3.AutoHeight = false;
			this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
			// 
			// columnScanInStation
			// 
			this.columnScanInStation.Caption = "Сканирование в ППЭ";
			this.columnScanInStation.ColumnEdit = this.repositoryItemCheckEdit3;
			this.columnScanInStation.FieldName = "ScanInStation";
			this.columnScanInStation.Name = "columnScanInStation";
			this.columnScanInStation.ToolTip = "Сканирование в ППЭ";
			this.columnScanInStation.Visible = true;
			this.columnScanInStation.VisibleIndex = 4;
			// 
			// columnPrintEvvetia
			// 
			this.columnPrintEvvetia.Caption = "Печать ЭМ";
			this.columnPrintEvvetia.ColumnEdit = this.repositoryItemCheckEdit3;
			this.columnPrintEvvetia.FieldName = "PrintEvvetia";
			this.columnPrintEvvetia.Name = "columnPrintEvvetia";
			this.columnPrintEvvetia.ToolTip = "Печать ЭМ";
			this.columnPrintEvvetia.Visible = true;
			this.columnPrintEvvetia.VisibleIndex = 3;
			// 
			// voiceGridColumn
			// 
			this.voiceGridColumn.Caption = "Устная";
			this.voiceGridColumn.ColumnEdit = this.repositoryItemCheckEdit3;
			this.voiceGridColumn.FieldName = "VoiceTechnology";
			this.voiceGridColumn.Name = "voiceGridColumn";
			this.voiceGridColumn.OptionsColumn.AllowEdit = false;
			this.voiceGridColumn.OptionsColumn.ReadOnly = true;
			this.voiceGridColumn.Visible = true;
			this.voiceGridColumn.VisibleIndex = 6;
			// 
			// panelControl4
			// 
			this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl4.Controls.Add(this.simpleButton1);
			this.panelControl4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelControl4.Location = new System.Drawing.Point(2, 193);
			this.panelControl4.Margin = new System.Windows.Forms.Padding(0);
			this.panelControl4.Name = "panelControl4";
			this.panelControl4.Size = new System.Drawing.Size(405, 26);
			this.panelControl4.TabIndex = 1;
			// 
			// simpleButton1
			// 
			this.simpleButton1.Dock = System.Windows.Forms.DockStyle.Right;
			this.simpleButton1.Location = new System.Drawing.Point(330, 0);
			this.simpleButton1.Margin = new System.Windows.Forms.Padding(0);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new System.Drawing.Size(75, 26);
			this.simpleButton1.TabIndex = 0;
			this.simpleButton1.Text = "Закрыть";
			this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
			// 
			// toolTipExamInfo
			// 
			this.toolTipExamInfo.AllowHtmlText = true;
			this.toolTipExamInfo.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.toolTipExamInfo.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.toolTipExamInfo.Appearance.Options.UseBackColor = true;
			this.toolTipExamInfo.AutoPopDelay = 10000;
			this.toolTipExamInfo.CloseOnClick = DevExpress.Utils.DefaultBoolean.True;
			this.toolTipExamInfo.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
			// 
			// dockManager1
			// 
			this.dockManager1.DockingOptions.HideImmediatelyOnAutoHide = true;
			this.dockManager1.DockingOptions.ShowCloseButton = false;
			this.dockManager1.DockMode = DevExpress.XtraBars.Docking.Helpers.DockMode.Standard;
			this.dockManager1.DockModeVS2005FadeFramesCount = 1;
			this.dockManager1.DockModeVS2005FadeSpeed = 1;
			this.dockManager1.Form = this;
			this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
			this.dockPanel2,
			this.dockPanel1});
			this.dockManager1.TopZIndexControls.AddRange(new string[] {
			"DevExpress.XtraBars.BarDockControl",
			"System.Windows.Forms.StatusBar",
			"DevExpress.XtraBars.Ribbon.RibbonStatusBar",
			"DevExpress.XtraBars.Ribbon.RibbonControl"});
			this.dockManager1.ActivePanelChanged += new DevExpress.XtraBars.Docking.ActivePanelChangedEventHandler(this.dockManager_ActivePanelChanged);
			// 
			// dockPanel2
			// 
			this.dockPanel2.Controls.Add(this.dockPanel2_Container);
			this.dockPanel2.Dock = DevExpress.XtraBars.Docking.DockingStyle.Top;
			this.dockPanel2.ID = new System.Guid("28e41871-bc80-48c3-9ade-0b00db4e0cc9");
			this.dockPanel2.Location = new System.Drawing.Point(0, 0);
			this.dockPanel2.Name = "dockPanel2";
			this.dockPanel2.Options.AllowDockFill = false;
			this.dockPanel2.Options.AllowDockLeft = false;
			this.dockPanel2.Options.AllowDockRight = false;
			this.dockPanel2.Options.AllowFloating = false;
			this.dockPanel2.Options.FloatOnDblClick = false;
			this.dockPanel2.Options.ShowCloseButton = false;
			this.dockPanel2.Options.ShowMaximizeButton = false;
			this.dockPanel2.Size = new System.Drawing.Size(810, 55);
			this.dockPanel2.Text = "Дополнительные параметры выбора ППЭ";
			// 
			// dockPanel2_Container
			// 
			this.dockPanel2_Container.Controls.Add(this.labelControl3);
			this.dockPanel2_Container.Location = new System.Drawing.Point(3, 25);
			this.dockPanel2_Container.Name = "dockPanel2_Container";
			this.dockPanel2_Container.Size = new System.Drawing.Size(804, 27);
			this.dockPanel2_Container.TabIndex = 0;
			// 
			// labelControl3
			// 
			this.labelControl3.Location = new System.Drawing.Point(3, 3);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(212, 13);
			this.labelControl3.TabIndex = 0;
			this.labelControl3.Text = "Дополнительные параметры выбора ППЭ";
			// 
			// dockPanel1
			// 
			this.dockPanel1.BackColor = System.Drawing.SystemColors.Control;
			this.dockPanel1.Controls.Add(this.dockPanel1_Container);
			this.dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Top;
			this.dockPanel1.ID = new System.Guid("82d13ab7-8130-40bf-9e37-e667e70262f1");
			this.dockPanel1.Location = new System.Drawing.Point(0, 55);
			this.dockPanel1.Name = "dockPanel1";
			this.dockPanel1.Options.AllowDockFill = false;
			this.dockPanel1.Options.AllowDockLeft = false;
			this.dockPanel1.Options.AllowDockRight = false;
			this.dockPanel1.Options.AllowFloating = false;
			this.dockPanel1.Options.FloatOnDblClick = false;
			this.dockPanel1.Options.ShowCloseButton = false;
			this.dockPanel1.Options.ShowMaximizeButton = false;
			this.dockPanel1.Size = new System.Drawing.Size(810, 135);
			this.dockPanel1.Text = "Контрольные параметры";
			// 
			// dockPanel1_Container
			// 
			this.dockPanel1_Container.Controls.Add(this.panelControl6);
			this.dockPanel1_Container.Controls.Add(this.controlParamsPanelControl);
			this.dockPanel1_Container.Location = new System.Drawing.Point(3, 25);
			this.dockPanel1_Container.Name = "dockPanel1_Container";
			this.dockPanel1_Container.Size = new System.Drawing.Size(804, 107);
			this.dockPanel1_Container.TabIndex = 0;
			// 
			// panelControl6
			// 
			this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl6.Controls.Add(this.pivot_Calculation);
			this.panelControl6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl6.Location = new System.Drawing.Point(0, 0);
			this.panelControl6.Name = "panelControl6";
			this.panelControl6.Size = new System.Drawing.Size(804, 86);
			this.panelControl6.TabIndex = 16;
			// 
			// pivot_Calculation
			// 
			this.pivot_Calculation.Cursor = System.Windows.Forms.Cursors.Default;
			this.pivot_Calculation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pivot_Calculation.Fields.AddRange(new DevExpress.XtraPivotGrid.PivotGridField[] {
			this.Row,
			this.pivotGridField1,
			this.pivotGridField2});
			this.pivot_Calculation.Location = new System.Drawing.Point(0, 0);
			this.pivot_Calculation.Name = "pivot_Calculation";
			this.pivot_Calculation.OptionsView.ShowColumnGrandTotals = false;
			this.pivot_Calculation.OptionsView.ShowColumnHeaders = false;
			this.pivot_Calculation.OptionsView.ShowColumnTotals = false;
			this.pivot_Calculation.OptionsView.ShowDataHeaders = false;
			this.pivot_Calculation.OptionsView.ShowFilterHeaders = false;
			this.pivot_Calculation.OptionsView.ShowFilterSeparatorBar = false;
			this.pivot_Calculation.OptionsView.ShowRowGrandTotals = false;
			this.pivot_Calculation.OptionsView.ShowRowHeaders = false;
			this.pivot_Calculation.OptionsView.ShowRowTotals = false;
			this.pivot_Calculation.Size = new System.Drawing.Size(804, 86);
			this.pivot_Calculation.TabIndex = 0;
			this.pivot_Calculation.CustomDrawCell += new DevExpress.XtraPivotGrid.PivotCustomDrawCellEventHandler(this.pivot_Calculation_CustomDrawCell);
			// 
			// Row
			// 
			this.Row.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea;
			this.Row.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
			this.Row.AreaIndex = 0;
			this.Row.FieldName = "TypeName";
			this.Row.MinWidth = 100;
			this.Row.Name = "Row";
			this.Row.Options.AllowEdit = false;
			this.Row.Options.AllowFilter = DevExpress.Utils.DefaultBoolean.False;
			this.Row.Options.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.Row.Options.ShowCustomTotals = false;
			this.Row.Options.ShowGrandTotal = false;
			this.Row.Options.ShowTotals = false;
			this.Row.TotalsVisibility = DevExpress.XtraPivotGrid.PivotTotalsVisibility.None;
			this.Row.Width = 270;
			// 
			// pivotGridField1
			// 
			this.pivotGridField1.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea;
			this.pivotGridField1.Area = DevExpress.XtraPivotGrid.PivotArea.ColumnArea;
			this.pivotGridField1.AreaIndex = 0;
			this.pivotGridField1.FieldName = "Exam";
			this.pivotGridField1.Name = "pivotGridField1";
			this.pivotGridField1.Options.AllowDrag = DevExpress.Utils.DefaultBoolean.False;
			this.pivotGridField1.Options.AllowEdit = false;
			this.pivotGridField1.Options.AllowFilter = DevExpress.Utils.DefaultBoolean.False;
			this.pivotGridField1.Options.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.pivotGridField1.Options.ShowCustomTotals = false;
			this.pivotGridField1.Options.ShowGrandTotal = false;
			this.pivotGridField1.Options.ShowTotals = false;
			this.pivotGridField1.TotalsVisibility = DevExpress.XtraPivotGrid.PivotTotalsVisibility.None;
			this.pivotGridField1.Width = 81;
			// 
			// pivotGridField2
			// 
			this.pivotGridField2.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.DataArea;
			this.pivotGridField2.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
			this.pivotGridField2.AreaIndex = 0;
			this.pivotGridField2.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.pivotGridField2.FieldName = "Value";
			this.pivotGridField2.Name = "pivotGridField2";
			this.pivotGridField2.Options.AllowEdit = false;
			this.pivotGridField2.Options.AllowFilter = DevExpress.Utils.DefaultBoolean.False;
			this.pivotGridField2.Options.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.pivotGridField2.Options.ShowCustomTotals = false;
			this.pivotGridField2.Options.ShowGrandTotal = false;
			this.pivotGridField2.Options.ShowInCustomizationForm = false;
			this.pivotGridField2.Options.ShowTotals = false;
			this.pivotGridField2.TotalsVisibility = DevExpress.XtraPivotGrid.PivotTotalsVisibility.None;
			// 
			// controlParamsPanelControl
			// 
			this.controlParamsPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.controlParamsPanelControl.Controls.Add(this.tb_stationVolumeRerise);
			this.controlParamsPanelControl.Controls.Add(this.labelControl2);
			this.controlParamsPanelControl.Controls.Add(this.tb_participantRise);
			this.controlParamsPanelControl.Controls.Add(this.labelControl1);
			this.controlParamsPanelControl.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.controlParamsPanelControl.Location = new System.Drawing.Point(0, 86);
			this.controlParamsPanelControl.Name = "controlParamsPanelControl";
			this.controlParamsPanelControl.Size = new System.Drawing.Size(804, 21);
			this.controlParamsPanelControl.TabIndex = 0;
			// 
			// tb_stationVolumeRerise
			// 
			this.tb_stationVolumeRerise.Dock = System.Windows.Forms.DockStyle.Left;
			this.tb_stationVolumeRerise.EditValue = "100";
			this.tb_stationVolumeRerise.Location = new System.Drawing.Point(521, 0);
			this.tb_stationVolumeRerise.Name = "tb_stationVolumeRerise";
			this.tb_stationVolumeRerise.Properties.Mask.EditMask = "\\d{1,3}";
			this.tb_stationVolumeRerise.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.tb_stationVolumeRerise.Size = new System.Drawing.Size(32, 20);
			this.tb_stationVolumeRerise.TabIndex = 4;
			// 
			// labelControl2
			// 
			this.labelControl2.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelControl2.Location = new System.Drawing.Point(245, 0);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Padding = new System.Windows.Forms.Padding(20, 3, 3, 3);
			this.labelControl2.Size = new System.Drawing.Size(276, 19);
			this.labelControl2.TabIndex = 3;
			this.labelControl2.Text = "Использовать часть аудиторного фонда ППЭ, % ";
			// 
			// tb_participantRise
			// 
			this.tb_participantRise.Dock = System.Windows.Forms.DockStyle.Left;
			this.tb_participantRise.EditValue = "0";
			this.tb_participantRise.Location = new System.Drawing.Point(213, 0);
			this.tb_participantRise.Name = "tb_participantRise";
			this.tb_participantRise.Properties.Mask.EditMask = "\\d{1,3}";
			this.tb_participantRise.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.tb_participantRise.Size = new System.Drawing.Size(32, 20);
			this.tb_participantRise.TabIndex = 1;
			// 
			// labelControl1
			// 
			this.labelControl1.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelControl1.Location = new System.Drawing.Point(0, 0);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Padding = new System.Windows.Forms.Padding(10, 3, 3, 3);
			this.labelControl1.Size = new System.Drawing.Size(213, 19);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "Увеличить количество участников, % ";
			// 
			// titlePanel
			// 
			this.titlePanel.Controls.Add(this.pn_info);
			this.titlePanel.Controls.Add(this.popupContainerControl1);
			this.titlePanel.Controls.Add(this.gridControlStations);
			this.titlePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.titlePanel.Location = new System.Drawing.Point(0, 190);
			this.titlePanel.Name = "titlePanel";
			this.titlePanel.Size = new System.Drawing.Size(810, 463);
			this.titlePanel.TabIndex = 13;
			this.titlePanel.Text = "groupControl1";
			// 
			// pn_info
			// 
			this.pn_info.Alpha = 20;
			this.pn_info.BackColor = System.Drawing.Color.WhiteSmoke;
			this.pn_info.Controls.Add(this.l_info);
			this.pn_info.Location = new System.Drawing.Point(482, 147);
			this.pn_info.Name = "pn_info";
			this.pn_info.Size = new System.Drawing.Size(112, 66);
			this.pn_info.TabIndex = 6;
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
			// gridColumn11
			// 
			this.gridColumn11.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn11.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn11.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn11.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridColumn11.Caption = "Вместимость аудиторий проведения";
			this.gridColumn11.FieldName = "ExecuteVerbalVolume";
			this.gridColumn11.Name = "gridColumn11";
			this.gridColumn11.Visible = true;
			this.gridColumn11.VisibleIndex = 5;
			// 
			// PPEAppointmentExamControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.titlePanel);
			this.Controls.Add(this.pn_buttons);
			this.Controls.Add(this.panelControl2);
			this.Controls.Add(this.dockPanel1);
			this.Controls.Add(this.dockPanel2);
			this.MinimumSize = new System.Drawing.Size(810, 0);
			this.Name = "PPEAppointmentExamControl";
			this.Size = new System.Drawing.Size(810, 682);
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pn_buttons)).EndInit();
			this.pn_buttons.ResumeLayout(false);
			this.pn_buttons.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pn_actionButton)).EndInit();
			this.pn_actionButton.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControlStations)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewStations)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cb_choose)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).EndInit();
			this.popupContainerControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControlExam)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewExam)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chooseExamRepo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
			this.panelControl4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
			this.dockPanel2.ResumeLayout(false);
			this.dockPanel2_Container.ResumeLayout(false);
			this.dockPanel2_Container.PerformLayout();
			this.dockPanel1.ResumeLayout(false);
			this.dockPanel1_Container.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
			this.panelControl6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pivot_Calculation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.controlParamsPanelControl)).EndInit();
			this.controlParamsPanelControl.ResumeLayout(false);
			this.controlParamsPanelControl.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tb_stationVolumeRerise.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_participantRise.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.titlePanel)).EndInit();
			this.titlePanel.ResumeLayout(false);
			this.pn_info.ResumeLayout(false);
			this.pn_info.PerformLayout();
			this.ResumeLayout(false);
		}

		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.SimpleButton bt_UnselectAll;
		private DevExpress.XtraEditors.SimpleButton bt_OpenCard;
		private DevExpress.XtraEditors.SimpleButton bt_SelectAll;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
		private DevExpress.XtraEditors.PanelControl pn_buttons;
		private DevExpress.XtraGrid.GridControl gridControlStations;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewStations;
		private DevExpress.XtraGrid.Columns.GridColumn choose;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cb_choose;
		private DevExpress.XtraGrid.Columns.GridColumn FStationCode;
		private DevExpress.XtraGrid.Columns.GridColumn FStationName;
		private DevExpress.XtraGrid.Columns.GridColumn FVolume;
		private DevExpress.XtraGrid.Columns.GridColumn FReserved;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private DevExpress.XtraBars.Docking.DockManager dockManager1;
		private DevExpress.XtraBars.Docking.DockPanel dockPanel2;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel2_Container;
		private DevExpress.XtraBars.Docking.DockPanel dockPanel1;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
		private DevExpress.XtraEditors.PanelControl pn_actionButton;
		private DevExpress.XtraEditors.SimpleButton bt_Cancel;
		private DevExpress.XtraEditors.SimpleButton bt_Save;
		private DevExpress.XtraEditors.SimpleButton checkUnSelect;
		private DevExpress.XtraEditors.SimpleButton checkSelectAll;
		private DevExpress.XtraEditors.GroupControl titlePanel;
		private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
		private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
		private DevExpress.XtraGrid.GridControl gridControlExam;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewExam;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
		private DevExpress.XtraGrid.Columns.GridColumn Places;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chooseExamRepo;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
		private DevExpress.XtraEditors.PanelControl panelControl4;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private DevExpress.XtraGrid.Columns.GridColumn SubjectCode;
		private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
		private DevExpress.Utils.ToolTipController toolTipExamInfo;
		private DevExpress.XtraEditors.PanelControl panelControl6;
		private DevExpress.XtraPivotGrid.PivotGridControl pivot_Calculation;
		private DevExpress.XtraEditors.PanelControl controlParamsPanelControl;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.TextEdit tb_stationVolumeRerise;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.TextEdit tb_participantRise;
		private DevExpress.XtraPivotGrid.PivotGridField Row;
		private DevExpress.XtraPivotGrid.PivotGridField pivotGridField1;
		private DevExpress.XtraPivotGrid.PivotGridField pivotGridField2;
		private RBD.Client.Forms.Controls.ControlCommon.TransparentPanel pn_info;
		private DevExpress.XtraEditors.LabelControl l_info;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraGrid.Columns.GridColumn FVerbalVolume;
		private DevExpress.XtraGrid.Columns.GridColumn FVerbalVolumePrepare;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
		private DevExpress.XtraGrid.Columns.GridColumn FVerbalPlaceCount;
		private DevExpress.XtraGrid.Columns.GridColumn columnScanInStation;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
		private DevExpress.XtraGrid.Columns.GridColumn columnPrintEvvetia;
		private DevExpress.XtraGrid.Columns.GridColumn writtenVolumeGridColumn;
		private DevExpress.XtraGrid.Columns.GridColumn standardGridColumn;
		private DevExpress.XtraGrid.Columns.GridColumn voiceGridColumn;
		private DevExpress.XtraGrid.Columns.GridColumn technologiesNamesGridColumn;
		private DevExpress.XtraGrid.Columns.GridColumn FStationAddress;
		private DevExpress.XtraEditors.SimpleButton technologyDialogSimpleButton;
	}
}
