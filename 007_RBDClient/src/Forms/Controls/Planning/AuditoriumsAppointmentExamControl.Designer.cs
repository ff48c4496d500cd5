namespace RBD.Client.Forms.Controls.Planning
{
	partial class AuditoriumsAppointmentExamControl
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.XtraGrid.Columns.GridColumn FAppliedAuditoriumsCount;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AuditoriumsAppointmentExamControl));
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
			this.pn_main = new DevExpress.XtraEditors.PanelControl();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.bt_ApplyFreeAuditoriums = new DevExpress.XtraEditors.SimpleButton();
			this.bt_AddApplyings = new DevExpress.XtraEditors.SimpleButton();
			this.bt_UnselectAll = new DevExpress.XtraEditors.SimpleButton();
			this.bt_SelectAll = new DevExpress.XtraEditors.SimpleButton();
			this.bt_CancelApplying = new DevExpress.XtraEditors.SimpleButton();
			this.ce_ExcludeSpec = new DevExpress.XtraEditors.CheckEdit();
			this.cb_LimitAuditoriumsOnly = new DevExpress.XtraEditors.CheckEdit();
			this.tb_participants = new DevExpress.XtraEditors.TextEdit();
			this.lb_participants = new DevExpress.XtraEditors.LabelControl();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rgAuditoriumsCreterion = new DevExpress.XtraEditors.RadioGroup();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rgAuditoriumSpecialization = new DevExpress.XtraEditors.RadioGroup();
			this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
			this.pn_info = new RBD.Client.Forms.Controls.ControlCommon.TransparentPanel();
			this.l_info = new DevExpress.XtraEditors.LabelControl();
			this.gridControlAppliedStations = new DevExpress.XtraGrid.GridControl();
			this.gridViewAppliedStations = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.FChoose = new DevExpress.XtraGrid.Columns.GridColumn();
			this.FStationCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
			this.FStationName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.FSubjectCodeName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Volume = new DevExpress.XtraGrid.Columns.GridColumn();
			this.FAppliedParticipantsCount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.FTotalVolume = new DevExpress.XtraGrid.Columns.GridColumn();
			this.FPlacesNeeded = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.VerbalVolume = new DevExpress.XtraGrid.Columns.GridColumn();
			this.AppVerbalVolume = new DevExpress.XtraGrid.Columns.GridColumn();
			this.VerbalAuditoriumCount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.VerbalPlaceNeed = new DevExpress.XtraGrid.Columns.GridColumn();
			this.VerbalPlaceExcess = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
			this.dockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
			this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.chNotUseExecuteAuditoriums = new DevExpress.XtraEditors.CheckEdit();
			this.videoControlCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.ch_onlyGve = new DevExpress.XtraEditors.CheckEdit();
			this.dockPanel2 = new DevExpress.XtraBars.Docking.DockPanel();
			this.dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
			this.pnlGveParams = new DevExpress.XtraEditors.PanelControl();
			this.pivotGveControlParams = new DevExpress.XtraPivotGrid.PivotGridControl();
			this.Row = new DevExpress.XtraPivotGrid.PivotGridField();
			this.pivotGridField1 = new DevExpress.XtraPivotGrid.PivotGridField();
			this.pivotGridField2 = new DevExpress.XtraPivotGrid.PivotGridField();
			this.pnlAdditionalEgeParams = new DevExpress.XtraEditors.PanelControl();
			this.panelControlDeficitPreparation = new DevExpress.XtraEditors.PanelControl();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.panelControl14 = new DevExpress.XtraEditors.PanelControl();
			this.tePrepareVerbalPlaceNeed = new DevExpress.XtraEditors.TextEdit();
			this.panelControlPreparationVolume = new DevExpress.XtraEditors.PanelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.panelControl12 = new DevExpress.XtraEditors.PanelControl();
			this.teAppPrepareVerbalVolume = new DevExpress.XtraEditors.TextEdit();
			this.panelControlDistributedTotal = new DevExpress.XtraEditors.PanelControl();
			this.lb_Total = new DevExpress.XtraEditors.LabelControl();
			this.panelControl10 = new DevExpress.XtraEditors.PanelControl();
			this.tb_Total = new DevExpress.XtraEditors.TextEdit();
			this.pnlBaseEgeParams = new DevExpress.XtraEditors.PanelControl();
			this.panelControlDeficitVoice = new DevExpress.XtraEditors.PanelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.panelControl9 = new DevExpress.XtraEditors.PanelControl();
			this.teVerbalPlaceNeed = new DevExpress.XtraEditors.TextEdit();
			this.panelControlVolumeVoice = new DevExpress.XtraEditors.PanelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
			this.teAppVerbalVolume = new DevExpress.XtraEditors.TextEdit();
			this.panelControlDeficitPlaces = new DevExpress.XtraEditors.PanelControl();
			this.textBoxValueAndDescription = new RBD.Client.Forms.Controls.ControlCommon.TextBoxValueAndDescription();
			this.panelControlAppointVolumeStandard = new DevExpress.XtraEditors.PanelControl();
			this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
			this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
			this.tb_Reserved = new DevExpress.XtraEditors.TextEdit();
			this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
			this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
			this.dockPanel3 = new DevExpress.XtraBars.Docking.DockPanel();
			this.dockPanel3_Container = new DevExpress.XtraBars.Docking.ControlContainer();
			this.voiceParametersPanelControl = new DevExpress.XtraEditors.PanelControl();
			this.cb_IgnoreLimitPotentialPreparation = new DevExpress.XtraEditors.CheckEdit();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.pn_grid = new DevExpress.XtraEditors.PanelControl();
			this.toolTipExamInfo = new DevExpress.Utils.ToolTipController(this.components);
			this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
			FAppliedAuditoriumsCount = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pn_main)).BeginInit();
			this.pn_main.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ce_ExcludeSpec.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cb_LimitAuditoriumsOnly.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_participants.Properties)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rgAuditoriumsCreterion.Properties)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rgAuditoriumSpecialization.Properties)).BeginInit();
			this.xtraTabPage2.SuspendLayout();
			this.pn_info.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlAppliedStations)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewAppliedStations)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
			this.dockPanel1.SuspendLayout();
			this.dockPanel1_Container.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chNotUseExecuteAuditoriums.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.videoControlCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ch_onlyGve.Properties)).BeginInit();
			this.dockPanel2.SuspendLayout();
			this.dockPanel2_Container.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlGveParams)).BeginInit();
			this.pnlGveParams.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pivotGveControlParams)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlAdditionalEgeParams)).BeginInit();
			this.pnlAdditionalEgeParams.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlDeficitPreparation)).BeginInit();
			this.panelControlDeficitPreparation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tePrepareVerbalPlaceNeed.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlPreparationVolume)).BeginInit();
			this.panelControlPreparationVolume.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teAppPrepareVerbalVolume.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlDistributedTotal)).BeginInit();
			this.panelControlDistributedTotal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_Total.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlBaseEgeParams)).BeginInit();
			this.pnlBaseEgeParams.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlDeficitVoice)).BeginInit();
			this.panelControlDeficitVoice.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teVerbalPlaceNeed.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlVolumeVoice)).BeginInit();
			this.panelControlVolumeVoice.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teAppVerbalVolume.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlDeficitPlaces)).BeginInit();
			this.panelControlDeficitPlaces.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlAppointVolumeStandard)).BeginInit();
			this.panelControlAppointVolumeStandard.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_Reserved.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
			this.panelControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
			this.dockPanel3.SuspendLayout();
			this.dockPanel3_Container.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.voiceParametersPanelControl)).BeginInit();
			this.voiceParametersPanelControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cb_IgnoreLimitPotentialPreparation.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pn_grid)).BeginInit();
			this.pn_grid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
			this.SuspendLayout();
			// 
			// FAppliedAuditoriumsCount
			// 
			FAppliedAuditoriumsCount.AppearanceCell.Options.UseTextOptions = true;
			FAppliedAuditoriumsCount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			FAppliedAuditoriumsCount.AppearanceHeader.Options.UseTextOptions = true;
			FAppliedAuditoriumsCount.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			FAppliedAuditoriumsCount.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			FAppliedAuditoriumsCount.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			FAppliedAuditoriumsCount.Caption = "Кол-во назначенных аудиторий";
			FAppliedAuditoriumsCount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			FAppliedAuditoriumsCount.FieldName = "AppliedAuditoriumsCount";
			FAppliedAuditoriumsCount.MaxWidth = 110;
			FAppliedAuditoriumsCount.Name = "FAppliedAuditoriumsCount";
			FAppliedAuditoriumsCount.OptionsColumn.AllowEdit = false;
			FAppliedAuditoriumsCount.Visible = true;
			FAppliedAuditoriumsCount.VisibleIndex = 7;
			FAppliedAuditoriumsCount.Width = 72;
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
			// pn_main
			// 
			this.pn_main.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pn_main.Controls.Add(this.linkLabel1);
			this.pn_main.Controls.Add(this.bt_ApplyFreeAuditoriums);
			this.pn_main.Controls.Add(this.bt_AddApplyings);
			this.pn_main.Controls.Add(this.bt_UnselectAll);
			this.pn_main.Controls.Add(this.bt_SelectAll);
			this.pn_main.Controls.Add(this.bt_CancelApplying);
			this.pn_main.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pn_main.Location = new System.Drawing.Point(0, 653);
			this.pn_main.Name = "pn_main";
			this.pn_main.Size = new System.Drawing.Size(1254, 29);
			this.pn_main.TabIndex = 5;
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.linkLabel1.Location = new System.Drawing.Point(826, 0);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(20, 13);
			this.linkLabel1.TabIndex = 36;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "xls";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// bt_ApplyFreeAuditoriums
			// 
			this.bt_ApplyFreeAuditoriums.Dock = System.Windows.Forms.DockStyle.Right;
			this.bt_ApplyFreeAuditoriums.Location = new System.Drawing.Point(846, 0);
			this.bt_ApplyFreeAuditoriums.Name = "bt_ApplyFreeAuditoriums";
			this.bt_ApplyFreeAuditoriums.Size = new System.Drawing.Size(170, 29);
			this.bt_ApplyFreeAuditoriums.TabIndex = 2;
			this.bt_ApplyFreeAuditoriums.Text = "Автоматическое назначение";
			this.bt_ApplyFreeAuditoriums.Click += new System.EventHandler(this.bt_ApplyFreeAuditoriums_Click);
			// 
			// bt_AddApplyings
			// 
			this.bt_AddApplyings.Dock = System.Windows.Forms.DockStyle.Right;
			this.bt_AddApplyings.Location = new System.Drawing.Point(1016, 0);
			this.bt_AddApplyings.Name = "bt_AddApplyings";
			this.bt_AddApplyings.Size = new System.Drawing.Size(137, 29);
			this.bt_AddApplyings.TabIndex = 3;
			this.bt_AddApplyings.Text = "Ручное назначение";
			this.bt_AddApplyings.Click += new System.EventHandler(this.bt_AddApplyings_Click);
			// 
			// bt_UnselectAll
			// 
			this.bt_UnselectAll.Dock = System.Windows.Forms.DockStyle.Left;
			this.bt_UnselectAll.Location = new System.Drawing.Point(82, 0);
			this.bt_UnselectAll.Name = "bt_UnselectAll";
			this.bt_UnselectAll.Size = new System.Drawing.Size(134, 29);
			this.bt_UnselectAll.TabIndex = 1;
			this.bt_UnselectAll.Text = "Отменить выделение";
			this.bt_UnselectAll.Click += new System.EventHandler(this.bt_UnselectAll_Click);
			// 
			// bt_SelectAll
			// 
			this.bt_SelectAll.Dock = System.Windows.Forms.DockStyle.Left;
			this.bt_SelectAll.Location = new System.Drawing.Point(0, 0);
			this.bt_SelectAll.Name = "bt_SelectAll";
			this.bt_SelectAll.Size = new System.Drawing.Size(82, 29);
			this.bt_SelectAll.TabIndex = 0;
			this.bt_SelectAll.Text = "Выбрать все";
			this.bt_SelectAll.Click += new System.EventHandler(this.bt_SelectAll_Click);
			// 
			// bt_CancelApplying
			// 
			this.bt_CancelApplying.Dock = System.Windows.Forms.DockStyle.Right;
			this.bt_CancelApplying.Location = new System.Drawing.Point(1153, 0);
			this.bt_CancelApplying.Name = "bt_CancelApplying";
			this.bt_CancelApplying.Size = new System.Drawing.Size(101, 29);
			this.bt_CancelApplying.TabIndex = 4;
			this.bt_CancelApplying.Text = "Отменить";
			this.bt_CancelApplying.Click += new System.EventHandler(this.bt_CancelApplying_Click);
			// 
			// ce_ExcludeSpec
			// 
			this.ce_ExcludeSpec.Location = new System.Drawing.Point(964, 3);
			this.ce_ExcludeSpec.Name = "ce_ExcludeSpec";
			this.ce_ExcludeSpec.Properties.Caption = "Исключать спец. аудитории";
			this.ce_ExcludeSpec.Size = new System.Drawing.Size(172, 19);
			this.ce_ExcludeSpec.TabIndex = 37;
			this.ce_ExcludeSpec.CheckedChanged += new System.EventHandler(this.ce_ExcludeSpec_CheckedChanged);
			// 
			// cb_LimitAuditoriumsOnly
			// 
			this.cb_LimitAuditoriumsOnly.Location = new System.Drawing.Point(3, 3);
			this.cb_LimitAuditoriumsOnly.Name = "cb_LimitAuditoriumsOnly";
			this.cb_LimitAuditoriumsOnly.Properties.Caption = "Показывать данные только по специализированной рассадке";
			this.cb_LimitAuditoriumsOnly.Size = new System.Drawing.Size(341, 19);
			this.cb_LimitAuditoriumsOnly.TabIndex = 35;
			this.cb_LimitAuditoriumsOnly.CheckedChanged += new System.EventHandler(this.cb_LimitAuditoriumsOnly_CheckedChanged);
			// 
			// tb_participants
			// 
			this.tb_participants.Dock = System.Windows.Forms.DockStyle.Right;
			this.tb_participants.EditValue = "0";
			this.tb_participants.Enabled = false;
			this.tb_participants.Location = new System.Drawing.Point(393, 0);
			this.tb_participants.Name = "tb_participants";
			this.tb_participants.Properties.Appearance.Options.UseTextOptions = true;
			this.tb_participants.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.tb_participants.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
			this.tb_participants.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.tb_participants.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.tb_participants.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.tb_participants.Size = new System.Drawing.Size(50, 20);
			this.tb_participants.TabIndex = 8;
			// 
			// lb_participants
			// 
			this.lb_participants.Dock = System.Windows.Forms.DockStyle.Right;
			this.lb_participants.Location = new System.Drawing.Point(245, 0);
			this.lb_participants.Name = "lb_participants";
			this.lb_participants.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
			this.lb_participants.Size = new System.Drawing.Size(138, 15);
			this.lb_participants.TabIndex = 2;
			this.lb_participants.Text = "Распределено участников:";
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.Color.Transparent;
			this.groupBox2.Controls.Add(this.rgAuditoriumsCreterion);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Left;
			this.groupBox2.Location = new System.Drawing.Point(400, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Padding = new System.Windows.Forms.Padding(10);
			this.groupBox2.Size = new System.Drawing.Size(313, 94);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Критерий оптимизации использования аудиторий ППЭ";
			// 
			// rgAuditoriumsCreterion
			// 
			this.rgAuditoriumsCreterion.Dock = System.Windows.Forms.DockStyle.Top;
			this.rgAuditoriumsCreterion.EditValue = 0;
			this.rgAuditoriumsCreterion.Location = new System.Drawing.Point(10, 24);
			this.rgAuditoriumsCreterion.Name = "rgAuditoriumsCreterion";
			this.rgAuditoriumsCreterion.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Минимизация кол-ва аудиторий"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Минимизация кол-ва свободных мест")});
			this.rgAuditoriumsCreterion.Size = new System.Drawing.Size(293, 45);
			this.rgAuditoriumsCreterion.TabIndex = 1;
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.rgAuditoriumSpecialization);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new System.Windows.Forms.Padding(10);
			this.groupBox1.Size = new System.Drawing.Size(384, 94);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Параметры учета предметной специализации аудиторий";
			// 
			// rgAuditoriumSpecialization
			// 
			this.rgAuditoriumSpecialization.Dock = System.Windows.Forms.DockStyle.Top;
			this.rgAuditoriumSpecialization.EditValue = 0;
			this.rgAuditoriumSpecialization.Location = new System.Drawing.Point(10, 24);
			this.rgAuditoriumSpecialization.Name = "rgAuditoriumSpecialization";
			this.rgAuditoriumSpecialization.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Специализация аудиторий не должна совпадать с экзаменом"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Специализация аудиторий должна совпадать с экзаменом"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "Не учитывать предметную специализацию аудиторий")});
			this.rgAuditoriumSpecialization.Size = new System.Drawing.Size(364, 66);
			this.rgAuditoriumSpecialization.TabIndex = 0;
			// 
			// xtraTabPage2
			// 
			this.xtraTabPage2.Controls.Add(this.pn_info);
			this.xtraTabPage2.Controls.Add(this.gridControlAppliedStations);
			this.xtraTabPage2.Name = "xtraTabPage2";
			this.xtraTabPage2.Size = new System.Drawing.Size(1245, 263);
			this.xtraTabPage2.Text = "Назначенные аудитории ППЭ на экзамены";
			// 
			// pn_info
			// 
			this.pn_info.Alpha = 40;
			this.pn_info.BackColor = System.Drawing.Color.WhiteSmoke;
			this.pn_info.Controls.Add(this.l_info);
			this.pn_info.Location = new System.Drawing.Point(285, 118);
			this.pn_info.Name = "pn_info";
			this.pn_info.Size = new System.Drawing.Size(121, 59);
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
			this.l_info.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.l_info.Location = new System.Drawing.Point(42, 25);
			this.l_info.Name = "l_info";
			this.l_info.Size = new System.Drawing.Size(31, 14);
			this.l_info.TabIndex = 1;
			this.l_info.Text = "текст";
			// 
			// gridControlAppliedStations
			// 
			this.gridControlAppliedStations.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControlAppliedStations.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gridControlAppliedStations.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
			this.gridControlAppliedStations.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gridControlAppliedStations.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gridControlAppliedStations.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.gridControlAppliedStations.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
			this.gridControlAppliedStations.Location = new System.Drawing.Point(0, 0);
			this.gridControlAppliedStations.MainView = this.gridViewAppliedStations;
			this.gridControlAppliedStations.Name = "gridControlAppliedStations";
			this.gridControlAppliedStations.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemHyperLinkEdit1});
			this.gridControlAppliedStations.Size = new System.Drawing.Size(1245, 263);
			this.gridControlAppliedStations.TabIndex = 6;
			this.gridControlAppliedStations.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridViewAppliedStations,
			this.gridView1});
			// 
			// gridViewAppliedStations
			// 
			this.gridViewAppliedStations.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
			this.gridViewAppliedStations.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
			this.gridViewAppliedStations.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.gridViewAppliedStations.Appearance.EvenRow.Options.UseBackColor = true;
			this.gridViewAppliedStations.Appearance.EvenRow.Options.UseBorderColor = true;
			this.gridViewAppliedStations.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
			this.gridViewAppliedStations.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.gridViewAppliedStations.Appearance.OddRow.Options.UseBackColor = true;
			this.gridViewAppliedStations.Appearance.OddRow.Options.UseBorderColor = true;
			this.gridViewAppliedStations.Appearance.OddRow.Options.UseImage = true;
			this.gridViewAppliedStations.Appearance.Row.Options.UseBackColor = true;
			this.gridViewAppliedStations.Appearance.Row.Options.UseBorderColor = true;
			this.gridViewAppliedStations.Appearance.Row.Options.UseImage = true;
			this.gridViewAppliedStations.Appearance.Row.Options.UseTextOptions = true;
			this.gridViewAppliedStations.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
			this.gridViewAppliedStations.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
			this.gridViewAppliedStations.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
			this.gridViewAppliedStations.Appearance.RowSeparator.Options.UseBackColor = true;
			this.gridViewAppliedStations.Appearance.RowSeparator.Options.UseBorderColor = true;
			this.gridViewAppliedStations.ColumnPanelRowHeight = 70;
			this.gridViewAppliedStations.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.FChoose,
			this.FStationCode,
			this.FStationName,
			this.FSubjectCodeName,
			this.Volume,
			this.FAppliedParticipantsCount,
			this.FTotalVolume,
			FAppliedAuditoriumsCount,
			this.FPlacesNeeded,
			this.gridColumn9,
			this.VerbalVolume,
			this.AppVerbalVolume,
			this.VerbalAuditoriumCount,
			this.VerbalPlaceNeed,
			this.VerbalPlaceExcess});
			this.gridViewAppliedStations.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
			this.gridViewAppliedStations.DetailHeight = 390;
			this.gridViewAppliedStations.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridViewAppliedStations.GridControl = this.gridControlAppliedStations;
			this.gridViewAppliedStations.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
			this.gridViewAppliedStations.GroupFormat = "[#image]{1} {2}";
			this.gridViewAppliedStations.Name = "gridViewAppliedStations";
			this.gridViewAppliedStations.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewAppliedStations.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewAppliedStations.OptionsBehavior.AutoExpandAllGroups = true;
			this.gridViewAppliedStations.OptionsBehavior.Editable = false;
			this.gridViewAppliedStations.OptionsCustomization.AllowColumnMoving = false;
			this.gridViewAppliedStations.OptionsFilter.AllowColumnMRUFilterList = false;
			this.gridViewAppliedStations.OptionsFilter.AllowFilterEditor = false;
			this.gridViewAppliedStations.OptionsMenu.EnableColumnMenu = false;
			this.gridViewAppliedStations.OptionsMenu.EnableFooterMenu = false;
			this.gridViewAppliedStations.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridViewAppliedStations.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.gridViewAppliedStations.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridViewAppliedStations.OptionsSelection.EnableAppearanceHideSelection = false;
			this.gridViewAppliedStations.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
			this.gridViewAppliedStations.OptionsView.EnableAppearanceEvenRow = true;
			this.gridViewAppliedStations.OptionsView.EnableAppearanceOddRow = true;
			this.gridViewAppliedStations.OptionsView.ShowDetailButtons = false;
			this.gridViewAppliedStations.OptionsView.ShowGroupPanel = false;
			this.gridViewAppliedStations.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
			this.gridViewAppliedStations.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
			new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.FStationName, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.gridViewAppliedStations.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridViewAppliedStations_RowClick);
			this.gridViewAppliedStations.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.gridViewAppliedStations_CustomDrawGroupRow);
			this.gridViewAppliedStations.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.grid_CustomRowCellEdit);
			this.gridViewAppliedStations.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridViewAppliedStations_KeyUp);
			this.gridViewAppliedStations.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridViewAppliedStations_MouseMove);
			this.gridViewAppliedStations.MouseLeave += new System.EventHandler(this.gridViewAppliedStations_MouseLeave);
			// 
			// FChoose
			// 
			this.FChoose.AppearanceCell.Options.UseTextOptions = true;
			this.FChoose.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.FChoose.AppearanceHeader.Options.UseTextOptions = true;
			this.FChoose.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.FChoose.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.FChoose.Caption = "Выбор";
			this.FChoose.ColumnEdit = this.repositoryItemCheckEdit2;
			this.FChoose.FieldName = "Choose";
			this.FChoose.MaxWidth = 42;
			this.FChoose.MinWidth = 42;
			this.FChoose.Name = "FChoose";
			this.FChoose.OptionsColumn.AllowEdit = false;
			this.FChoose.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.FChoose.Visible = true;
			this.FChoose.VisibleIndex = 0;
			this.FChoose.Width = 42;
			// 
			// FStationCode
			// 
			this.FStationCode.AppearanceCell.Options.UseTextOptions = true;
			this.FStationCode.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.FStationCode.AppearanceHeader.Options.UseTextOptions = true;
			this.FStationCode.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.FStationCode.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.FStationCode.Caption = "Код";
			this.FStationCode.ColumnEdit = this.repositoryItemHyperLinkEdit1;
			this.FStationCode.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.FStationCode.FieldName = "StationCode";
			this.FStationCode.Name = "FStationCode";
			this.FStationCode.OptionsColumn.AllowEdit = false;
			this.FStationCode.OptionsColumn.ShowInCustomizationForm = false;
			this.FStationCode.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
			this.FStationCode.Visible = true;
			this.FStationCode.VisibleIndex = 1;
			this.FStationCode.Width = 71;
			// 
			// repositoryItemHyperLinkEdit1
			// 
			this.repositoryItemHyperLinkEdit1.AutoHeight = false;
			this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
			// 
			// FStationName
			// 
			this.FStationName.AppearanceCell.Options.UseTextOptions = true;
			this.FStationName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.FStationName.AppearanceHeader.Options.UseTextOptions = true;
			this.FStationName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.FStationName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.FStationName.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.FStationName.Caption = "Наименование ППЭ";
			this.FStationName.FieldName = "StationName";
			this.FStationName.Name = "FStationName";
			this.FStationName.OptionsColumn.AllowEdit = false;
			this.FStationName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.FStationName.Visible = true;
			this.FStationName.VisibleIndex = 2;
			this.FStationName.Width = 90;
			// 
			// FSubjectCodeName
			// 
			this.FSubjectCodeName.AppearanceCell.Options.UseTextOptions = true;
			this.FSubjectCodeName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.FSubjectCodeName.AppearanceHeader.Options.UseTextOptions = true;
			this.FSubjectCodeName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.FSubjectCodeName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.FSubjectCodeName.Caption = "Предмет";
			this.FSubjectCodeName.FieldName = "SubjectCodeName";
			this.FSubjectCodeName.MinWidth = 150;
			this.FSubjectCodeName.Name = "FSubjectCodeName";
			this.FSubjectCodeName.OptionsColumn.AllowEdit = false;
			this.FSubjectCodeName.Visible = true;
			this.FSubjectCodeName.VisibleIndex = 3;
			this.FSubjectCodeName.Width = 150;
			// 
			// Volume
			// 
			this.Volume.AppearanceCell.Options.UseTextOptions = true;
			this.Volume.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.Volume.AppearanceHeader.Options.UseTextOptions = true;
			this.Volume.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.Volume.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.Volume.Caption = "Вместимость ППЭ";
			this.Volume.FieldName = "Volume";
			this.Volume.Name = "Volume";
			this.Volume.Visible = true;
			this.Volume.VisibleIndex = 4;
			this.Volume.Width = 67;
			// 
			// FAppliedParticipantsCount
			// 
			this.FAppliedParticipantsCount.AppearanceCell.Options.UseTextOptions = true;
			this.FAppliedParticipantsCount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.FAppliedParticipantsCount.AppearanceHeader.Options.UseTextOptions = true;
			this.FAppliedParticipantsCount.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.FAppliedParticipantsCount.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.FAppliedParticipantsCount.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.FAppliedParticipantsCount.Caption = "Кол-во участников";
			this.FAppliedParticipantsCount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.FAppliedParticipantsCount.FieldName = "AppliedParticipantsCount";
			this.FAppliedParticipantsCount.MaxWidth = 110;
			this.FAppliedParticipantsCount.Name = "FAppliedParticipantsCount";
			this.FAppliedParticipantsCount.OptionsColumn.AllowEdit = false;
			this.FAppliedParticipantsCount.Visible = true;
			this.FAppliedParticipantsCount.VisibleIndex = 5;
			this.FAppliedParticipantsCount.Width = 73;
			// 
			// FTotalVolume
			// 
			this.FTotalVolume.AppearanceCell.Options.UseTextOptions = true;
			this.FTotalVolume.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.FTotalVolume.AppearanceHeader.Options.UseTextOptions = true;
			this.FTotalVolume.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.FTotalVolume.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.FTotalVolume.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.FTotalVolume.Caption = "Вместимость назначенных аудиторий";
			this.FTotalVolume.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.FTotalVolume.FieldName = "AppliedAuditoriumsPlacesCount";
			this.FTotalVolume.MaxWidth = 110;
			this.FTotalVolume.Name = "FTotalVolume";
			this.FTotalVolume.OptionsColumn.AllowEdit = false;
			this.FTotalVolume.Visible = true;
			this.FTotalVolume.VisibleIndex = 6;
			this.FTotalVolume.Width = 74;
			// 
			// FPlacesNeeded
			// 
			this.FPlacesNeeded.AppearanceCell.Options.UseTextOptions = true;
			this.FPlacesNeeded.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.FPlacesNeeded.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.FPlacesNeeded.AppearanceHeader.Options.UseTextOptions = true;
			this.FPlacesNeeded.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.FPlacesNeeded.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.FPlacesNeeded.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.FPlacesNeeded.Caption = "Не хватает мест";
			this.FPlacesNeeded.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.FPlacesNeeded.FieldName = "PlacesNeeded";
			this.FPlacesNeeded.Name = "FPlacesNeeded";
			this.FPlacesNeeded.OptionsColumn.AllowEdit = false;
			this.FPlacesNeeded.Visible = true;
			this.FPlacesNeeded.VisibleIndex = 8;
			this.FPlacesNeeded.Width = 91;
			// 
			// gridColumn9
			// 
			this.gridColumn9.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn9.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.gridColumn9.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn9.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn9.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn9.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridColumn9.Caption = "Избыток мест";
			this.gridColumn9.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.gridColumn9.FieldName = "PlacesTooMatch";
			this.gridColumn9.Name = "gridColumn9";
			this.gridColumn9.Visible = true;
			this.gridColumn9.VisibleIndex = 9;
			this.gridColumn9.Width = 67;
			// 
			// VerbalVolume
			// 
			this.VerbalVolume.AppearanceHeader.Options.UseTextOptions = true;
			this.VerbalVolume.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.VerbalVolume.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.VerbalVolume.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.VerbalVolume.Caption = "Вместимость аудиторий проведения / подготовки";
			this.VerbalVolume.FieldName = "VerbalVolume";
			this.VerbalVolume.Name = "VerbalVolume";
			// 
			// AppVerbalVolume
			// 
			this.AppVerbalVolume.AppearanceHeader.Options.UseTextOptions = true;
			this.AppVerbalVolume.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.AppVerbalVolume.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.AppVerbalVolume.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.AppVerbalVolume.Caption = "Вместимость назначенных аудиторий проведения / подготовки";
			this.AppVerbalVolume.FieldName = "AppVerbalVolume";
			this.AppVerbalVolume.Name = "AppVerbalVolume";
			// 
			// VerbalAuditoriumCount
			// 
			this.VerbalAuditoriumCount.AppearanceHeader.Options.UseTextOptions = true;
			this.VerbalAuditoriumCount.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.VerbalAuditoriumCount.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.VerbalAuditoriumCount.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.VerbalAuditoriumCount.Caption = "Кол-во назначенных аудиторий проведения / подготовки";
			this.VerbalAuditoriumCount.FieldName = "VerbalAuditoriumCount";
			this.VerbalAuditoriumCount.Name = "VerbalAuditoriumCount";
			// 
			// VerbalPlaceNeed
			// 
			this.VerbalPlaceNeed.AppearanceHeader.Options.UseTextOptions = true;
			this.VerbalPlaceNeed.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.VerbalPlaceNeed.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.VerbalPlaceNeed.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.VerbalPlaceNeed.Caption = "Не хватает мест в аудиториях проведения / подготовки";
			this.VerbalPlaceNeed.FieldName = "VerbalPlaceNeed";
			this.VerbalPlaceNeed.Name = "VerbalPlaceNeed";
			// 
			// VerbalPlaceExcess
			// 
			this.VerbalPlaceExcess.AppearanceHeader.Options.UseTextOptions = true;
			this.VerbalPlaceExcess.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.VerbalPlaceExcess.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.VerbalPlaceExcess.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.VerbalPlaceExcess.Caption = "Избыток мест в аудиториях проведения / подготовки";
			this.VerbalPlaceExcess.FieldName = "VerbalPlaceExcess";
			this.VerbalPlaceExcess.Name = "VerbalPlaceExcess";
			// 
			// gridView1
			// 
			this.gridView1.GridControl = this.gridControlAppliedStations;
			this.gridView1.Name = "gridView1";
			// 
			// xtraTabControl1
			// 
			this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.xtraTabPage2;
			this.xtraTabControl1.Size = new System.Drawing.Size(1254, 294);
			this.xtraTabControl1.TabIndex = 10;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
			this.xtraTabPage2});
			// 
			// dockManager1
			// 
			this.dockManager1.DockingOptions.HideImmediatelyOnAutoHide = true;
			this.dockManager1.DockingOptions.ShowCloseButton = false;
			this.dockManager1.DockMode = DevExpress.XtraBars.Docking.Helpers.DockMode.VS2005;
			this.dockManager1.DockModeVS2005FadeFramesCount = 1;
			this.dockManager1.DockModeVS2005FadeSpeed = 1;
			this.dockManager1.Form = this;
			this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
			this.dockPanel1,
			this.dockPanel2,
			this.dockPanel3});
			this.dockManager1.TopZIndexControls.AddRange(new string[] {
			"DevExpress.XtraBars.BarDockControl",
			"System.Windows.Forms.StatusBar",
			"DevExpress.XtraBars.Ribbon.RibbonStatusBar",
			"DevExpress.XtraBars.Ribbon.RibbonControl"});
			this.dockManager1.ActivePanelChanged += new DevExpress.XtraBars.Docking.ActivePanelChangedEventHandler(this.dockManager1_ActivePanelChanged);
			// 
			// dockPanel1
			// 
			this.dockPanel1.Controls.Add(this.dockPanel1_Container);
			this.dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Top;
			this.dockPanel1.ID = new System.Guid("e253143d-57ca-492a-9cdf-deec64c64076");
			this.dockPanel1.Location = new System.Drawing.Point(0, 0);
			this.dockPanel1.Name = "dockPanel1";
			this.dockPanel1.Options.AllowDockFill = false;
			this.dockPanel1.Options.AllowDockLeft = false;
			this.dockPanel1.Options.AllowDockRight = false;
			this.dockPanel1.Options.AllowFloating = false;
			this.dockPanel1.Options.FloatOnDblClick = false;
			this.dockPanel1.Options.ShowCloseButton = false;
			this.dockPanel1.Options.ShowMaximizeButton = false;
			this.dockPanel1.Size = new System.Drawing.Size(1254, 82);
			this.dockPanel1.Text = "Дополнительные параметры выбора ППЭ";
			// 
			// dockPanel1_Container
			// 
			this.dockPanel1_Container.Controls.Add(this.flowLayoutPanel1);
			this.dockPanel1_Container.Location = new System.Drawing.Point(3, 25);
			this.dockPanel1_Container.Name = "dockPanel1_Container";
			this.dockPanel1_Container.Size = new System.Drawing.Size(1248, 54);
			this.dockPanel1_Container.TabIndex = 0;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanel1.Controls.Add(this.cb_LimitAuditoriumsOnly);
			this.flowLayoutPanel1.Controls.Add(this.chNotUseExecuteAuditoriums);
			this.flowLayoutPanel1.Controls.Add(this.videoControlCheckEdit);
			this.flowLayoutPanel1.Controls.Add(this.ce_ExcludeSpec);
			this.flowLayoutPanel1.Controls.Add(this.ch_onlyGve);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(1248, 50);
			this.flowLayoutPanel1.TabIndex = 24;
			// 
			// chNotUseExecuteAuditoriums
			// 
			this.chNotUseExecuteAuditoriums.Location = new System.Drawing.Point(350, 3);
			this.chNotUseExecuteAuditoriums.Name = "chNotUseExecuteAuditoriums";
			this.chNotUseExecuteAuditoriums.Properties.Caption = "Исключать аудитории проведения";
			this.chNotUseExecuteAuditoriums.Size = new System.Drawing.Size(207, 19);
			this.chNotUseExecuteAuditoriums.TabIndex = 38;
			// 
			// videoControlCheckEdit
			// 
			this.videoControlCheckEdit.EditValue = true;
			this.videoControlCheckEdit.Location = new System.Drawing.Point(563, 3);
			this.videoControlCheckEdit.Name = "videoControlCheckEdit";
			this.videoControlCheckEdit.Properties.Caption = "Показывать только аудитории ППЭ с наличием online видеонаблюдения";
			this.videoControlCheckEdit.Size = new System.Drawing.Size(395, 19);
			this.videoControlCheckEdit.TabIndex = 38;
			// 
			// ch_onlyGve
			// 
			this.ch_onlyGve.Location = new System.Drawing.Point(3, 28);
			this.ch_onlyGve.Name = "ch_onlyGve";
			this.ch_onlyGve.Properties.Caption = "Только ГВЭ аудитории";
			this.ch_onlyGve.Size = new System.Drawing.Size(143, 19);
			this.ch_onlyGve.TabIndex = 39;
			// 
			// dockPanel2
			// 
			this.dockPanel2.Controls.Add(this.dockPanel2_Container);
			this.dockPanel2.Dock = DevExpress.XtraBars.Docking.DockingStyle.Top;
			this.dockPanel2.ID = new System.Guid("fd014b09-04f6-48ca-be3e-585fec636562");
			this.dockPanel2.Location = new System.Drawing.Point(0, 82);
			this.dockPanel2.Name = "dockPanel2";
			this.dockPanel2.Options.AllowDockFill = false;
			this.dockPanel2.Options.AllowDockLeft = false;
			this.dockPanel2.Options.AllowDockRight = false;
			this.dockPanel2.Options.AllowFloating = false;
			this.dockPanel2.Options.FloatOnDblClick = false;
			this.dockPanel2.Options.ShowCloseButton = false;
			this.dockPanel2.Options.ShowMaximizeButton = false;
			this.dockPanel2.Size = new System.Drawing.Size(1254, 155);
			this.dockPanel2.Text = "Контрольные параметры";
			// 
			// dockPanel2_Container
			// 
			this.dockPanel2_Container.Controls.Add(this.pnlGveParams);
			this.dockPanel2_Container.Controls.Add(this.pnlAdditionalEgeParams);
			this.dockPanel2_Container.Controls.Add(this.pnlBaseEgeParams);
			this.dockPanel2_Container.Location = new System.Drawing.Point(3, 25);
			this.dockPanel2_Container.Name = "dockPanel2_Container";
			this.dockPanel2_Container.Size = new System.Drawing.Size(1248, 127);
			this.dockPanel2_Container.TabIndex = 0;
			// 
			// pnlGveParams
			// 
			this.pnlGveParams.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlGveParams.Controls.Add(this.pivotGveControlParams);
			this.pnlGveParams.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGveParams.Location = new System.Drawing.Point(843, 0);
			this.pnlGveParams.Name = "pnlGveParams";
			this.pnlGveParams.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.pnlGveParams.Size = new System.Drawing.Size(405, 127);
			this.pnlGveParams.TabIndex = 23;
			// 
			// pivotGveControlParams
			// 
			this.pivotGveControlParams.Cursor = System.Windows.Forms.Cursors.Default;
			this.pivotGveControlParams.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pivotGveControlParams.Fields.AddRange(new DevExpress.XtraPivotGrid.PivotGridField[] {
			this.Row,
			this.pivotGridField1,
			this.pivotGridField2});
			this.pivotGveControlParams.Location = new System.Drawing.Point(0, 5);
			this.pivotGveControlParams.Name = "pivotGveControlParams";
			this.pivotGveControlParams.OptionsView.ShowColumnGrandTotals = false;
			this.pivotGveControlParams.OptionsView.ShowColumnHeaders = false;
			this.pivotGveControlParams.OptionsView.ShowColumnTotals = false;
			this.pivotGveControlParams.OptionsView.ShowDataHeaders = false;
			this.pivotGveControlParams.OptionsView.ShowFilterHeaders = false;
			this.pivotGveControlParams.OptionsView.ShowFilterSeparatorBar = false;
			this.pivotGveControlParams.OptionsView.ShowRowGrandTotals = false;
			this.pivotGveControlParams.OptionsView.ShowRowHeaders = false;
			this.pivotGveControlParams.OptionsView.ShowRowTotals = false;
			this.pivotGveControlParams.Size = new System.Drawing.Size(405, 122);
			this.pivotGveControlParams.TabIndex = 1;
			this.pivotGveControlParams.CustomDrawCell += new DevExpress.XtraPivotGrid.PivotCustomDrawCellEventHandler(this.pivotGveControlParams_CustomDrawCell);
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
			this.Row.SortBySummaryInfo.FieldName = "Type";
			this.Row.SortMode = DevExpress.XtraPivotGrid.PivotSortMode.Custom;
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
			// pnlAdditionalEgeParams
			// 
			this.pnlAdditionalEgeParams.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlAdditionalEgeParams.Controls.Add(this.panelControlDeficitPreparation);
			this.pnlAdditionalEgeParams.Controls.Add(this.panelControlPreparationVolume);
			this.pnlAdditionalEgeParams.Controls.Add(this.panelControlDistributedTotal);
			this.pnlAdditionalEgeParams.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlAdditionalEgeParams.Location = new System.Drawing.Point(443, 0);
			this.pnlAdditionalEgeParams.Name = "pnlAdditionalEgeParams";
			this.pnlAdditionalEgeParams.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.pnlAdditionalEgeParams.Size = new System.Drawing.Size(400, 127);
			this.pnlAdditionalEgeParams.TabIndex = 0;
			// 
			// panelControlDeficitPreparation
			// 
			this.panelControlDeficitPreparation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlDeficitPreparation.Controls.Add(this.labelControl4);
			this.panelControlDeficitPreparation.Controls.Add(this.panelControl14);
			this.panelControlDeficitPreparation.Controls.Add(this.tePrepareVerbalPlaceNeed);
			this.panelControlDeficitPreparation.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControlDeficitPreparation.Location = new System.Drawing.Point(0, 53);
			this.panelControlDeficitPreparation.Name = "panelControlDeficitPreparation";
			this.panelControlDeficitPreparation.Size = new System.Drawing.Size(400, 24);
			this.panelControlDeficitPreparation.TabIndex = 27;
			// 
			// labelControl4
			// 
			this.labelControl4.Dock = System.Windows.Forms.DockStyle.Right;
			this.labelControl4.Location = new System.Drawing.Point(46, 0);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
			this.labelControl4.Size = new System.Drawing.Size(294, 15);
			this.labelControl4.TabIndex = 28;
			this.labelControl4.Text = "Не хватает мест в назначенных аудиториях подготовки:";
			// 
			// panelControl14
			// 
			this.panelControl14.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl14.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelControl14.Location = new System.Drawing.Point(340, 0);
			this.panelControl14.Name = "panelControl14";
			this.panelControl14.Size = new System.Drawing.Size(10, 24);
			this.panelControl14.TabIndex = 9;
			// 
			// tePrepareVerbalPlaceNeed
			// 
			this.tePrepareVerbalPlaceNeed.Dock = System.Windows.Forms.DockStyle.Right;
			this.tePrepareVerbalPlaceNeed.EditValue = "0";
			this.tePrepareVerbalPlaceNeed.Enabled = false;
			this.tePrepareVerbalPlaceNeed.Location = new System.Drawing.Point(350, 0);
			this.tePrepareVerbalPlaceNeed.Name = "tePrepareVerbalPlaceNeed";
			this.tePrepareVerbalPlaceNeed.Properties.Appearance.Options.UseTextOptions = true;
			this.tePrepareVerbalPlaceNeed.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.tePrepareVerbalPlaceNeed.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
			this.tePrepareVerbalPlaceNeed.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.tePrepareVerbalPlaceNeed.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.tePrepareVerbalPlaceNeed.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.tePrepareVerbalPlaceNeed.Size = new System.Drawing.Size(50, 20);
			this.tePrepareVerbalPlaceNeed.TabIndex = 27;
			// 
			// panelControlPreparationVolume
			// 
			this.panelControlPreparationVolume.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlPreparationVolume.Controls.Add(this.labelControl2);
			this.panelControlPreparationVolume.Controls.Add(this.panelControl12);
			this.panelControlPreparationVolume.Controls.Add(this.teAppPrepareVerbalVolume);
			this.panelControlPreparationVolume.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControlPreparationVolume.Location = new System.Drawing.Point(0, 29);
			this.panelControlPreparationVolume.Name = "panelControlPreparationVolume";
			this.panelControlPreparationVolume.Size = new System.Drawing.Size(400, 24);
			this.panelControlPreparationVolume.TabIndex = 25;
			// 
			// labelControl2
			// 
			this.labelControl2.Dock = System.Windows.Forms.DockStyle.Right;
			this.labelControl2.Location = new System.Drawing.Point(81, 0);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
			this.labelControl2.Size = new System.Drawing.Size(259, 15);
			this.labelControl2.TabIndex = 24;
			this.labelControl2.Text = "Вместимость назначенных аудиторий подготовки:";
			// 
			// panelControl12
			// 
			this.panelControl12.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl12.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelControl12.Location = new System.Drawing.Point(340, 0);
			this.panelControl12.Name = "panelControl12";
			this.panelControl12.Size = new System.Drawing.Size(10, 24);
			this.panelControl12.TabIndex = 9;
			// 
			// teAppPrepareVerbalVolume
			// 
			this.teAppPrepareVerbalVolume.Dock = System.Windows.Forms.DockStyle.Right;
			this.teAppPrepareVerbalVolume.EditValue = "0";
			this.teAppPrepareVerbalVolume.Enabled = false;
			this.teAppPrepareVerbalVolume.Location = new System.Drawing.Point(350, 0);
			this.teAppPrepareVerbalVolume.Name = "teAppPrepareVerbalVolume";
			this.teAppPrepareVerbalVolume.Properties.Appearance.Options.UseTextOptions = true;
			this.teAppPrepareVerbalVolume.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.teAppPrepareVerbalVolume.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
			this.teAppPrepareVerbalVolume.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.teAppPrepareVerbalVolume.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.teAppPrepareVerbalVolume.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.teAppPrepareVerbalVolume.Size = new System.Drawing.Size(50, 20);
			this.teAppPrepareVerbalVolume.TabIndex = 23;
			// 
			// panelControlDistributedTotal
			// 
			this.panelControlDistributedTotal.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlDistributedTotal.Controls.Add(this.lb_Total);
			this.panelControlDistributedTotal.Controls.Add(this.panelControl10);
			this.panelControlDistributedTotal.Controls.Add(this.tb_Total);
			this.panelControlDistributedTotal.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControlDistributedTotal.Location = new System.Drawing.Point(0, 5);
			this.panelControlDistributedTotal.Name = "panelControlDistributedTotal";
			this.panelControlDistributedTotal.Size = new System.Drawing.Size(400, 24);
			this.panelControlDistributedTotal.TabIndex = 24;
			// 
			// lb_Total
			// 
			this.lb_Total.Dock = System.Windows.Forms.DockStyle.Right;
			this.lb_Total.Location = new System.Drawing.Point(167, 0);
			this.lb_Total.Name = "lb_Total";
			this.lb_Total.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
			this.lb_Total.Size = new System.Drawing.Size(173, 15);
			this.lb_Total.TabIndex = 19;
			this.lb_Total.Text = "Распределено участников, всего:";
			// 
			// panelControl10
			// 
			this.panelControl10.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl10.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelControl10.Location = new System.Drawing.Point(340, 0);
			this.panelControl10.Name = "panelControl10";
			this.panelControl10.Size = new System.Drawing.Size(10, 24);
			this.panelControl10.TabIndex = 9;
			// 
			// tb_Total
			// 
			this.tb_Total.Dock = System.Windows.Forms.DockStyle.Right;
			this.tb_Total.EditValue = "0";
			this.tb_Total.Enabled = false;
			this.tb_Total.Location = new System.Drawing.Point(350, 0);
			this.tb_Total.Name = "tb_Total";
			this.tb_Total.Properties.Appearance.Options.UseTextOptions = true;
			this.tb_Total.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.tb_Total.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
			this.tb_Total.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.tb_Total.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.tb_Total.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.tb_Total.Size = new System.Drawing.Size(50, 20);
			this.tb_Total.TabIndex = 23;
			// 
			// pnlBaseEgeParams
			// 
			this.pnlBaseEgeParams.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlBaseEgeParams.Controls.Add(this.panelControlDeficitVoice);
			this.pnlBaseEgeParams.Controls.Add(this.panelControlVolumeVoice);
			this.pnlBaseEgeParams.Controls.Add(this.panelControlDeficitPlaces);
			this.pnlBaseEgeParams.Controls.Add(this.panelControlAppointVolumeStandard);
			this.pnlBaseEgeParams.Controls.Add(this.panelControl3);
			this.pnlBaseEgeParams.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlBaseEgeParams.Location = new System.Drawing.Point(0, 0);
			this.pnlBaseEgeParams.Name = "pnlBaseEgeParams";
			this.pnlBaseEgeParams.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.pnlBaseEgeParams.Size = new System.Drawing.Size(443, 127);
			this.pnlBaseEgeParams.TabIndex = 22;
			// 
			// panelControlDeficitVoice
			// 
			this.panelControlDeficitVoice.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlDeficitVoice.Controls.Add(this.labelControl3);
			this.panelControlDeficitVoice.Controls.Add(this.panelControl9);
			this.panelControlDeficitVoice.Controls.Add(this.teVerbalPlaceNeed);
			this.panelControlDeficitVoice.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControlDeficitVoice.Location = new System.Drawing.Point(0, 101);
			this.panelControlDeficitVoice.Name = "panelControlDeficitVoice";
			this.panelControlDeficitVoice.Size = new System.Drawing.Size(443, 24);
			this.panelControlDeficitVoice.TabIndex = 27;
			// 
			// labelControl3
			// 
			this.labelControl3.Dock = System.Windows.Forms.DockStyle.Right;
			this.labelControl3.Location = new System.Drawing.Point(88, 0);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
			this.labelControl3.Size = new System.Drawing.Size(295, 15);
			this.labelControl3.TabIndex = 26;
			this.labelControl3.Text = "Не хватает мест в назначенных аудиториях проведения:";
			// 
			// panelControl9
			// 
			this.panelControl9.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl9.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelControl9.Location = new System.Drawing.Point(383, 0);
			this.panelControl9.Name = "panelControl9";
			this.panelControl9.Size = new System.Drawing.Size(10, 24);
			this.panelControl9.TabIndex = 9;
			// 
			// teVerbalPlaceNeed
			// 
			this.teVerbalPlaceNeed.Dock = System.Windows.Forms.DockStyle.Right;
			this.teVerbalPlaceNeed.EditValue = "0";
			this.teVerbalPlaceNeed.Enabled = false;
			this.teVerbalPlaceNeed.Location = new System.Drawing.Point(393, 0);
			this.teVerbalPlaceNeed.Name = "teVerbalPlaceNeed";
			this.teVerbalPlaceNeed.Properties.Appearance.Options.UseTextOptions = true;
			this.teVerbalPlaceNeed.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.teVerbalPlaceNeed.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
			this.teVerbalPlaceNeed.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.teVerbalPlaceNeed.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.teVerbalPlaceNeed.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.teVerbalPlaceNeed.Size = new System.Drawing.Size(50, 20);
			this.teVerbalPlaceNeed.TabIndex = 25;
			// 
			// panelControlVolumeVoice
			// 
			this.panelControlVolumeVoice.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlVolumeVoice.Controls.Add(this.labelControl1);
			this.panelControlVolumeVoice.Controls.Add(this.panelControl7);
			this.panelControlVolumeVoice.Controls.Add(this.teAppVerbalVolume);
			this.panelControlVolumeVoice.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControlVolumeVoice.Location = new System.Drawing.Point(0, 77);
			this.panelControlVolumeVoice.Name = "panelControlVolumeVoice";
			this.panelControlVolumeVoice.Size = new System.Drawing.Size(443, 24);
			this.panelControlVolumeVoice.TabIndex = 26;
			// 
			// labelControl1
			// 
			this.labelControl1.Dock = System.Windows.Forms.DockStyle.Right;
			this.labelControl1.Location = new System.Drawing.Point(123, 0);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
			this.labelControl1.Size = new System.Drawing.Size(260, 15);
			this.labelControl1.TabIndex = 22;
			this.labelControl1.Text = "Вместимость назначенных аудиторий проведения:";
			// 
			// panelControl7
			// 
			this.panelControl7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl7.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelControl7.Location = new System.Drawing.Point(383, 0);
			this.panelControl7.Name = "panelControl7";
			this.panelControl7.Size = new System.Drawing.Size(10, 24);
			this.panelControl7.TabIndex = 9;
			// 
			// teAppVerbalVolume
			// 
			this.teAppVerbalVolume.Dock = System.Windows.Forms.DockStyle.Right;
			this.teAppVerbalVolume.EditValue = "0";
			this.teAppVerbalVolume.Enabled = false;
			this.teAppVerbalVolume.Location = new System.Drawing.Point(393, 0);
			this.teAppVerbalVolume.Name = "teAppVerbalVolume";
			this.teAppVerbalVolume.Properties.Appearance.Options.UseTextOptions = true;
			this.teAppVerbalVolume.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.teAppVerbalVolume.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
			this.teAppVerbalVolume.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.teAppVerbalVolume.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.teAppVerbalVolume.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.teAppVerbalVolume.Size = new System.Drawing.Size(50, 20);
			this.teAppVerbalVolume.TabIndex = 21;
			// 
			// panelControlDeficitPlaces
			// 
			this.panelControlDeficitPlaces.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlDeficitPlaces.Controls.Add(this.textBoxValueAndDescription);
			this.panelControlDeficitPlaces.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControlDeficitPlaces.Location = new System.Drawing.Point(0, 53);
			this.panelControlDeficitPlaces.Name = "panelControlDeficitPlaces";
			this.panelControlDeficitPlaces.Size = new System.Drawing.Size(443, 24);
			this.panelControlDeficitPlaces.TabIndex = 25;
			// 
			// textBoxValueAndDescription
			// 
			this.textBoxValueAndDescription.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.textBoxValueAndDescription.BackColor = System.Drawing.Color.Transparent;
			this.textBoxValueAndDescription.Dock = System.Windows.Forms.DockStyle.Right;
			this.textBoxValueAndDescription.Location = new System.Drawing.Point(88, 0);
			this.textBoxValueAndDescription.Name = "textBoxValueAndDescription";
			this.textBoxValueAndDescription.NegativeValue = "Избыток мест в назначенных аудиториях:";
			this.textBoxValueAndDescription.PlacesNeeded = 0;
			this.textBoxValueAndDescription.PositiveValue = "Не хватает мест в назначенных аудиториях:";
			this.textBoxValueAndDescription.Size = new System.Drawing.Size(355, 24);
			this.textBoxValueAndDescription.TabIndex = 13;
			// 
			// panelControlAppointVolumeStandard
			// 
			this.panelControlAppointVolumeStandard.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlAppointVolumeStandard.Controls.Add(this.labelControl8);
			this.panelControlAppointVolumeStandard.Controls.Add(this.panelControl6);
			this.panelControlAppointVolumeStandard.Controls.Add(this.tb_Reserved);
			this.panelControlAppointVolumeStandard.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControlAppointVolumeStandard.Location = new System.Drawing.Point(0, 29);
			this.panelControlAppointVolumeStandard.Name = "panelControlAppointVolumeStandard";
			this.panelControlAppointVolumeStandard.Size = new System.Drawing.Size(443, 24);
			this.panelControlAppointVolumeStandard.TabIndex = 24;
			// 
			// labelControl8
			// 
			this.labelControl8.Dock = System.Windows.Forms.DockStyle.Right;
			this.labelControl8.Location = new System.Drawing.Point(187, 0);
			this.labelControl8.Name = "labelControl8";
			this.labelControl8.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
			this.labelControl8.Size = new System.Drawing.Size(196, 15);
			this.labelControl8.TabIndex = 11;
			this.labelControl8.Text = "Вместимость назначенных аудиторий:";
			// 
			// panelControl6
			// 
			this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl6.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelControl6.Location = new System.Drawing.Point(383, 0);
			this.panelControl6.Name = "panelControl6";
			this.panelControl6.Size = new System.Drawing.Size(10, 24);
			this.panelControl6.TabIndex = 9;
			// 
			// tb_Reserved
			// 
			this.tb_Reserved.Dock = System.Windows.Forms.DockStyle.Right;
			this.tb_Reserved.EditValue = "0";
			this.tb_Reserved.Enabled = false;
			this.tb_Reserved.Location = new System.Drawing.Point(393, 0);
			this.tb_Reserved.Name = "tb_Reserved";
			this.tb_Reserved.Properties.Appearance.Options.UseTextOptions = true;
			this.tb_Reserved.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.tb_Reserved.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
			this.tb_Reserved.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.tb_Reserved.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.tb_Reserved.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.tb_Reserved.Size = new System.Drawing.Size(50, 20);
			this.tb_Reserved.TabIndex = 12;
			// 
			// panelControl3
			// 
			this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl3.Controls.Add(this.lb_participants);
			this.panelControl3.Controls.Add(this.panelControl4);
			this.panelControl3.Controls.Add(this.tb_participants);
			this.panelControl3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl3.Location = new System.Drawing.Point(0, 5);
			this.panelControl3.Name = "panelControl3";
			this.panelControl3.Size = new System.Drawing.Size(443, 24);
			this.panelControl3.TabIndex = 23;
			// 
			// panelControl4
			// 
			this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl4.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelControl4.Location = new System.Drawing.Point(383, 0);
			this.panelControl4.Name = "panelControl4";
			this.panelControl4.Size = new System.Drawing.Size(10, 24);
			this.panelControl4.TabIndex = 9;
			// 
			// dockPanel3
			// 
			this.dockPanel3.Controls.Add(this.dockPanel3_Container);
			this.dockPanel3.Dock = DevExpress.XtraBars.Docking.DockingStyle.Top;
			this.dockPanel3.ID = new System.Guid("c183e01a-ea32-4870-8b06-f3c5c1f59cf8");
			this.dockPanel3.Location = new System.Drawing.Point(0, 237);
			this.dockPanel3.Name = "dockPanel3";
			this.dockPanel3.Options.AllowDockFill = false;
			this.dockPanel3.Options.AllowDockLeft = false;
			this.dockPanel3.Options.AllowDockRight = false;
			this.dockPanel3.Options.AllowFloating = false;
			this.dockPanel3.Options.FloatOnDblClick = false;
			this.dockPanel3.Options.ShowCloseButton = false;
			this.dockPanel3.Options.ShowMaximizeButton = false;
			this.dockPanel3.Size = new System.Drawing.Size(1254, 122);
			this.dockPanel3.Text = "Параметры для автоматического назначения аудиторий";
			// 
			// dockPanel3_Container
			// 
			this.dockPanel3_Container.Controls.Add(this.voiceParametersPanelControl);
			this.dockPanel3_Container.Controls.Add(this.groupBox2);
			this.dockPanel3_Container.Controls.Add(this.panelControl1);
			this.dockPanel3_Container.Controls.Add(this.groupBox1);
			this.dockPanel3_Container.Location = new System.Drawing.Point(3, 25);
			this.dockPanel3_Container.Name = "dockPanel3_Container";
			this.dockPanel3_Container.Size = new System.Drawing.Size(1248, 94);
			this.dockPanel3_Container.TabIndex = 0;
			// 
			// voiceParametersPanelControl
			// 
			this.voiceParametersPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.voiceParametersPanelControl.Controls.Add(this.cb_IgnoreLimitPotentialPreparation);
			this.voiceParametersPanelControl.Dock = System.Windows.Forms.DockStyle.Left;
			this.voiceParametersPanelControl.Location = new System.Drawing.Point(713, 0);
			this.voiceParametersPanelControl.Name = "voiceParametersPanelControl";
			this.voiceParametersPanelControl.Padding = new System.Windows.Forms.Padding(0, 10, 10, 10);
			this.voiceParametersPanelControl.Size = new System.Drawing.Size(459, 94);
			this.voiceParametersPanelControl.TabIndex = 3;
			// 
			// cb_IgnoreLimitPotentialPreparation
			// 
			this.cb_IgnoreLimitPotentialPreparation.Dock = System.Windows.Forms.DockStyle.Top;
			this.cb_IgnoreLimitPotentialPreparation.Location = new System.Drawing.Point(0, 10);
			this.cb_IgnoreLimitPotentialPreparation.Name = "cb_IgnoreLimitPotentialPreparation";
			this.cb_IgnoreLimitPotentialPreparation.Properties.AutoWidth = true;
			this.cb_IgnoreLimitPotentialPreparation.Properties.Caption = "Не учитывать признак спец. рассадки при рассадке в аудитории подготовки";
			this.cb_IgnoreLimitPotentialPreparation.Size = new System.Drawing.Size(420, 19);
			this.cb_IgnoreLimitPotentialPreparation.TabIndex = 1;
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelControl1.Location = new System.Drawing.Point(384, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(16, 94);
			this.panelControl1.TabIndex = 2;
			// 
			// pn_grid
			// 
			this.pn_grid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pn_grid.Controls.Add(this.xtraTabControl1);
			this.pn_grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pn_grid.Location = new System.Drawing.Point(0, 359);
			this.pn_grid.Name = "pn_grid";
			this.pn_grid.Size = new System.Drawing.Size(1254, 294);
			this.pn_grid.TabIndex = 14;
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
			// imageCollection1
			// 
			this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
			this.imageCollection1.Images.SetKeyName(0, "lock.png");
			this.imageCollection1.Images.SetKeyName(1, "delete.png");
			// 
			// AuditoriumsAppointmentExamControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pn_grid);
			this.Controls.Add(this.pn_main);
			this.Controls.Add(this.dockPanel3);
			this.Controls.Add(this.dockPanel2);
			this.Controls.Add(this.dockPanel1);
			this.MinimumSize = new System.Drawing.Size(827, 0);
			this.Name = "AuditoriumsAppointmentExamControl";
			this.Size = new System.Drawing.Size(1254, 682);
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pn_main)).EndInit();
			this.pn_main.ResumeLayout(false);
			this.pn_main.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ce_ExcludeSpec.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cb_LimitAuditoriumsOnly.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_participants.Properties)).EndInit();
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rgAuditoriumsCreterion.Properties)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rgAuditoriumSpecialization.Properties)).EndInit();
			this.xtraTabPage2.ResumeLayout(false);
			this.pn_info.ResumeLayout(false);
			this.pn_info.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlAppliedStations)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewAppliedStations)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
			this.dockPanel1.ResumeLayout(false);
			this.dockPanel1_Container.ResumeLayout(false);
			this.dockPanel1_Container.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chNotUseExecuteAuditoriums.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.videoControlCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ch_onlyGve.Properties)).EndInit();
			this.dockPanel2.ResumeLayout(false);
			this.dockPanel2_Container.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlGveParams)).EndInit();
			this.pnlGveParams.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pivotGveControlParams)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlAdditionalEgeParams)).EndInit();
			this.pnlAdditionalEgeParams.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControlDeficitPreparation)).EndInit();
			this.panelControlDeficitPreparation.ResumeLayout(false);
			this.panelControlDeficitPreparation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tePrepareVerbalPlaceNeed.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlPreparationVolume)).EndInit();
			this.panelControlPreparationVolume.ResumeLayout(false);
			this.panelControlPreparationVolume.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teAppPrepareVerbalVolume.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlDistributedTotal)).EndInit();
			this.panelControlDistributedTotal.ResumeLayout(false);
			this.panelControlDistributedTotal.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_Total.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlBaseEgeParams)).EndInit();
			this.pnlBaseEgeParams.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControlDeficitVoice)).EndInit();
			this.panelControlDeficitVoice.ResumeLayout(false);
			this.panelControlDeficitVoice.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teVerbalPlaceNeed.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlVolumeVoice)).EndInit();
			this.panelControlVolumeVoice.ResumeLayout(false);
			this.panelControlVolumeVoice.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teAppVerbalVolume.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlDeficitPlaces)).EndInit();
			this.panelControlDeficitPlaces.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControlAppointVolumeStandard)).EndInit();
			this.panelControlAppointVolumeStandard.ResumeLayout(false);
			this.panelControlAppointVolumeStandard.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_Reserved.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
			this.panelControl3.ResumeLayout(false);
			this.panelControl3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
			this.dockPanel3.ResumeLayout(false);
			this.dockPanel3_Container.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.voiceParametersPanelControl)).EndInit();
			this.voiceParametersPanelControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cb_IgnoreLimitPotentialPreparation.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pn_grid)).EndInit();
			this.pn_grid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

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
		private DevExpress.XtraEditors.PanelControl pn_main;
		private DevExpress.XtraEditors.SimpleButton bt_UnselectAll;
		private DevExpress.XtraEditors.SimpleButton bt_SelectAll;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
		private DevExpress.XtraEditors.TextEdit tb_participants;
		private DevExpress.XtraEditors.LabelControl lb_participants;
		private System.Windows.Forms.GroupBox groupBox1;
		private DevExpress.XtraEditors.RadioGroup rgAuditoriumSpecialization;
		private System.Windows.Forms.GroupBox groupBox2;
		private DevExpress.XtraEditors.RadioGroup rgAuditoriumsCreterion;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
		private DevExpress.XtraGrid.GridControl gridControlAppliedStations;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewAppliedStations;
		private DevExpress.XtraGrid.Columns.GridColumn FStationCode;
		private DevExpress.XtraGrid.Columns.GridColumn FStationName;
		private DevExpress.XtraGrid.Columns.GridColumn FSubjectCodeName;
		private DevExpress.XtraGrid.Columns.GridColumn FChoose;
		private DevExpress.XtraGrid.Columns.GridColumn FAppliedParticipantsCount;
		private DevExpress.XtraGrid.Columns.GridColumn FTotalVolume;
		private DevExpress.XtraEditors.SimpleButton bt_AddApplyings;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraEditors.CheckEdit cb_LimitAuditoriumsOnly;
		private DevExpress.XtraGrid.Columns.GridColumn FPlacesNeeded;
		private DevExpress.XtraEditors.SimpleButton bt_CancelApplying;
		private DevExpress.XtraEditors.SimpleButton bt_ApplyFreeAuditoriums;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private DevExpress.XtraEditors.CheckEdit ce_ExcludeSpec;
		private DevExpress.XtraBars.Docking.DockManager dockManager1;
		private DevExpress.XtraBars.Docking.DockPanel dockPanel1;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
		private DevExpress.XtraBars.Docking.DockPanel dockPanel2;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel2_Container;
		private DevExpress.XtraBars.Docking.DockPanel dockPanel3;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel3_Container;
		private DevExpress.XtraEditors.PanelControl pn_grid;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraGrid.Columns.GridColumn Volume;
		private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
		private RBD.Client.Forms.Controls.ControlCommon.TransparentPanel pn_info;
		private DevExpress.XtraEditors.LabelControl l_info;
		private DevExpress.Utils.ToolTipController toolTipExamInfo;
		private DevExpress.Utils.ImageCollection imageCollection1;
		private DevExpress.XtraEditors.CheckEdit videoControlCheckEdit;
		private DevExpress.XtraGrid.Columns.GridColumn VerbalVolume;
		private DevExpress.XtraGrid.Columns.GridColumn AppVerbalVolume;
		private DevExpress.XtraGrid.Columns.GridColumn VerbalAuditoriumCount;
		private DevExpress.XtraGrid.Columns.GridColumn VerbalPlaceNeed;
		private DevExpress.XtraEditors.TextEdit tePrepareVerbalPlaceNeed;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.TextEdit teVerbalPlaceNeed;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.TextEdit teAppPrepareVerbalVolume;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.TextEdit teAppVerbalVolume;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private RBD.Client.Forms.Controls.ControlCommon.TextBoxValueAndDescription textBoxValueAndDescription;
		private DevExpress.XtraEditors.LabelControl labelControl8;
		private DevExpress.XtraEditors.TextEdit tb_Reserved;
		private DevExpress.XtraEditors.CheckEdit chNotUseExecuteAuditoriums;
		private DevExpress.XtraGrid.Columns.GridColumn VerbalPlaceExcess;
		private DevExpress.XtraEditors.LabelControl lb_Total;
		private DevExpress.XtraEditors.TextEdit tb_Total;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private DevExpress.XtraEditors.PanelControl pnlBaseEgeParams;
		private DevExpress.XtraEditors.PanelControl pnlGveParams;
		private DevExpress.XtraEditors.PanelControl panelControlDeficitPlaces;
		private DevExpress.XtraEditors.PanelControl panelControlAppointVolumeStandard;
		private DevExpress.XtraEditors.PanelControl panelControl6;
		private DevExpress.XtraEditors.PanelControl panelControl3;
		private DevExpress.XtraEditors.PanelControl panelControl4;
		private DevExpress.XtraEditors.PanelControl panelControlDeficitVoice;
		private DevExpress.XtraEditors.PanelControl panelControl9;
		private DevExpress.XtraEditors.PanelControl panelControlVolumeVoice;
		private DevExpress.XtraEditors.PanelControl panelControl7;
		private DevExpress.XtraEditors.PanelControl pnlAdditionalEgeParams;
		private DevExpress.XtraEditors.PanelControl panelControlDistributedTotal;
		private DevExpress.XtraEditors.PanelControl panelControl10;
		private DevExpress.XtraEditors.PanelControl panelControlDeficitPreparation;
		private DevExpress.XtraEditors.PanelControl panelControl14;
		private DevExpress.XtraEditors.PanelControl panelControlPreparationVolume;
		private DevExpress.XtraEditors.PanelControl panelControl12;
		private DevExpress.XtraEditors.CheckEdit cb_IgnoreLimitPotentialPreparation;
		private DevExpress.XtraEditors.PanelControl voiceParametersPanelControl;
		private DevExpress.XtraPivotGrid.PivotGridControl pivotGveControlParams;
		private DevExpress.XtraPivotGrid.PivotGridField Row;
		private DevExpress.XtraPivotGrid.PivotGridField pivotGridField1;
		private DevExpress.XtraPivotGrid.PivotGridField pivotGridField2;
		private DevExpress.XtraEditors.CheckEdit ch_onlyGve;
	}
}
