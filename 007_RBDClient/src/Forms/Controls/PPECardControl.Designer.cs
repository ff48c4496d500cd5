namespace RBD.Client.Forms.Controls
{
    partial class PPECardControl
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// The list of stations above, the chosen station's card below in tabs: parameters,
        /// address, auditoriums, workers, participants, additional flags, the staff room.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridStations = new DevExpress.XtraGrid.GridControl();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridViewStations = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.FStationName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FStationCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FPCenterCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FSchoolCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FGovernmentCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FPlacesCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FAuditoriumsCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FPhones = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FStationAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.toolTipExamInfo = new DevExpress.Utils.ToolTipController(this.components);
            this.tab_SWOS = new DevExpress.XtraTab.XtraTabControl();
            this.pg_params = new DevExpress.XtraTab.XtraTabPage();
            this.tb_AuditoriumsCount = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.areaSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.moyoSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.oySelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.tbSize = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.ddlPCenters = new DevExpress.XtraEditors.LookUpEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbStationName = new RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter();
            this.label2 = new System.Windows.Forms.Label();
            this.tbStationCode = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.page_address = new DevExpress.XtraTab.XtraTabPage();
            this.label19 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.gridAuditoriums = new DevExpress.XtraGrid.GridControl();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.FAuditoriumCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FAuditoriumName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FSize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.panel3 = new System.Windows.Forms.Panel();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.swosAppointmentControl = new RBD.Client.Forms.Controls.Planning.WorkersAppointmentControls.SWOSAppointmentControl();
            this.tab_SWOE = new DevExpress.XtraTab.XtraTabPage();
            this.swoeAppointmentControl = new RBD.Client.Forms.Controls.Planning.WorkersAppointmentControls.SWOEAppointmentControl();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.StationParticipantGrid = new DevExpress.XtraGrid.GridControl();
            this.StationParticipantView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cardButtonsControl1 = new RBD.Client.Forms.Controls.ControlCommon.CardButtonsControl();
            this.btnAddAuditorium = new DevExpress.XtraEditors.SimpleButton();
            this.btnSaveEditAuditorium = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteAuditorium = new DevExpress.XtraEditors.SimpleButton();
            this.btnReportAuditorium = new DevExpress.XtraEditors.SimpleButton();
            this.btnView = new DevExpress.XtraEditors.SimpleButton();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tbPhones = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo();
            this.tbMails = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo();
            this.cb_Lab = new DevExpress.XtraEditors.CheckEdit();
            this.addressButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.lbTimeZone = new System.Windows.Forms.Label();
            this.cbTimeZone = new DevExpress.XtraEditors.LookUpEdit();
            this.pgAdditionalParams = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.lbEnableImplementation = new System.Windows.Forms.Label();
            this.ebImplementationGVE = new DevExpress.XtraEditors.CheckEdit();
            this.ebImplementationEGE = new DevExpress.XtraEditors.CheckEdit();
            this.ebImplementationNationalLanguageLiterature = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.ebRoomForVerbalExam = new DevExpress.XtraEditors.CheckEdit();
            this.tbVerbalRoomNumber = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit();
            this.lbRoomNumber = new System.Windows.Forms.Label();
            this.tbPPEVerbalCapacity = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit();
            this.lbPPECapacity = new System.Windows.Forms.Label();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.lbTypeOfPPE = new System.Windows.Forms.Label();
            this.ebNCP = new DevExpress.XtraEditors.CheckEdit();
            this.ebPPEatHome = new DevExpress.XtraEditors.CheckEdit();
            this.ebPPEisTOM = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.ebVideoControl = new DevExpress.XtraEditors.CheckEdit();
            this.FVerbalSize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tbLimitPotencialAuditoriums = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.verbalPlaceCountGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.roomCountPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.voicePlaceCountPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.voicePlaceCountLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.voicePlaceCountTextEdit = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit();
            this.ppeCapacityPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.chPrintEvvetia = new DevExpress.XtraEditors.CheckEdit();
            this.chBackingPPE = new DevExpress.XtraEditors.CheckEdit();
            this.chFarAwayPPE = new DevExpress.XtraEditors.CheckEdit();
            this.chScanInPPe = new DevExpress.XtraEditors.CheckEdit();
            this.columnDeleteType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tabPageStaffAudiory = new DevExpress.XtraTab.XtraTabPage();
            this.label10 = new System.Windows.Forms.Label();
            this.textStaffAuditoryCode = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.textStaffAuditoryName = new RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter();
            this.rgStuffVidecontrol = new DevExpress.XtraEditors.RadioGroup();
            this.chHospitalPpe = new DevExpress.XtraEditors.CheckEdit();
            this.chJailPpe = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridStations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAuditoriums)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StationParticipantGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StationParticipantView)).BeginInit();
            this.SuspendLayout();
            //
            // cardButtonsControl1
            //
            this.cardButtonsControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.cardButtonsControl1.Name = "cardButtonsControl1";
            this.cardButtonsControl1.TabIndex = 0;
            //
            // splitContainer1
            //
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.gridStations);
            this.splitContainer1.Panel2.Controls.Add(this.tab_SWOS);
            this.splitContainer1.Size = new System.Drawing.Size(900, 640);
            this.splitContainer1.SplitterDistance = 250;
            this.splitContainer1.TabIndex = 1;
            //
            // gridStations
            //
            this.gridStations.ContextMenuStrip = this.contextMenuStrip1;
            this.gridStations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridStations.MainView = this.gridViewStations;
            this.gridStations.Name = "gridStations";
            this.gridStations.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repositoryItemCheckEdit1 });
            this.gridStations.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewStations, this.gridView1 });
            //
            // gridView1
            //
            this.gridView1.GridControl = this.gridStations;
            this.gridView1.Name = "gridView1";
            //
            // gridViewStations
            //
            this.gridViewStations.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                this.gridColumn1,
                this.FStationCode,
                this.FStationName,
                this.FPCenterCode,
                this.FSchoolCode,
                this.FGovernmentCode,
                this.FAreaCode,
                this.FPlacesCount,
                this.FAuditoriumsCount,
                this.FPhones,
                this.columnDeleteType,
                this.FStationAddress,
                this.gridColumn6});
            this.gridViewStations.GridControl = this.gridStations;
            this.gridViewStations.Name = "gridViewStations";
            this.gridViewStations.OptionsView.ShowGroupPanel = false;
            this.gridViewStations.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridViewStations_CustomRowCellEdit);
            this.gridViewStations.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridViewStations_MouseMove);
            this.gridViewStations.MouseLeave += new System.EventHandler(this.gridViewStations_MouseLeave);
            //
            // gridColumn1
            //
            this.gridColumn1.Caption = " ";
            this.gridColumn1.FieldName = "Choose";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            //
            // FStationCode
            //
            this.FStationCode.Caption = "Код ППЭ";
            this.FStationCode.FieldName = "StationCode";
            this.FStationCode.Name = "FStationCode";
            this.FStationCode.Visible = true;
            this.FStationCode.VisibleIndex = 1;
            //
            // FStationName
            //
            this.FStationName.Caption = "Наименование ППЭ";
            this.FStationName.FieldName = "StationName";
            this.FStationName.Name = "FStationName";
            this.FStationName.Visible = true;
            this.FStationName.VisibleIndex = 2;
            //
            // FPCenterCode
            //
            this.FPCenterCode.Caption = "Код ППЦ";
            this.FPCenterCode.FieldName = "PCenterCode";
            this.FPCenterCode.Name = "FPCenterCode";
            this.FPCenterCode.Visible = true;
            this.FPCenterCode.VisibleIndex = 3;
            //
            // FSchoolCode
            //
            this.FSchoolCode.Caption = "Код ОО";
            this.FSchoolCode.FieldName = "SchoolCode";
            this.FSchoolCode.Name = "FSchoolCode";
            this.FSchoolCode.Visible = true;
            this.FSchoolCode.VisibleIndex = 4;
            //
            // FGovernmentCode
            //
            this.FGovernmentCode.Caption = "Код МСУ";
            this.FGovernmentCode.FieldName = "GovernmentCode";
            this.FGovernmentCode.Name = "FGovernmentCode";
            this.FGovernmentCode.Visible = true;
            this.FGovernmentCode.VisibleIndex = 5;
            //
            // FAreaCode
            //
            this.FAreaCode.Caption = "Код АТЕ";
            this.FAreaCode.FieldName = "AreaCode";
            this.FAreaCode.Name = "FAreaCode";
            this.FAreaCode.Visible = true;
            this.FAreaCode.VisibleIndex = 6;
            //
            // FPlacesCount
            //
            this.FPlacesCount.Caption = "Вместимость";
            this.FPlacesCount.FieldName = "sVolume";
            this.FPlacesCount.Name = "FPlacesCount";
            this.FPlacesCount.Visible = true;
            this.FPlacesCount.VisibleIndex = 7;
            //
            // FAuditoriumsCount
            //
            this.FAuditoriumsCount.Caption = "Аудиторий";
            this.FAuditoriumsCount.FieldName = "AuditoriumsCountNeeded";
            this.FAuditoriumsCount.Name = "FAuditoriumsCount";
            this.FAuditoriumsCount.Visible = true;
            this.FAuditoriumsCount.VisibleIndex = 8;
            //
            // FPhones
            //
            this.FPhones.Caption = "Телефоны";
            this.FPhones.FieldName = "Phones";
            this.FPhones.Name = "FPhones";
            this.FPhones.Visible = true;
            this.FPhones.VisibleIndex = 9;
            //
            // columnDeleteType
            //
            this.columnDeleteType.Caption = "Блокировка";
            this.columnDeleteType.FieldName = "DeleteTypeName";
            this.columnDeleteType.Name = "columnDeleteType";
            this.columnDeleteType.Visible = true;
            this.columnDeleteType.VisibleIndex = 10;
            //
            // FStationAddress
            //
            this.FStationAddress.Caption = "Адрес";
            this.FStationAddress.FieldName = "StationAddress";
            this.FStationAddress.Name = "FStationAddress";
            this.FStationAddress.Visible = true;
            this.FStationAddress.VisibleIndex = 11;
            //
            // gridColumn6
            //
            this.gridColumn6.Caption = "Эл. почта";
            this.gridColumn6.FieldName = "Mails";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 12;
            this.gridColumn1.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumn1.Width = 30;
            this.FStationCode.OptionsColumn.AllowEdit = false;
            this.FStationName.OptionsColumn.AllowEdit = false;
            this.FPCenterCode.OptionsColumn.AllowEdit = false;
            this.FSchoolCode.OptionsColumn.AllowEdit = false;
            this.FGovernmentCode.OptionsColumn.AllowEdit = false;
            this.FAreaCode.OptionsColumn.AllowEdit = false;
            this.FPlacesCount.OptionsColumn.AllowEdit = false;
            this.FAuditoriumsCount.OptionsColumn.AllowEdit = false;
            this.FPhones.OptionsColumn.AllowEdit = false;
            this.columnDeleteType.OptionsColumn.AllowEdit = false;
            this.FStationAddress.OptionsColumn.AllowEdit = false;
            this.gridColumn6.OptionsColumn.AllowEdit = false;
            //
            // tab_SWOS
            //
            this.tab_SWOS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab_SWOS.Name = "tab_SWOS";
            this.tab_SWOS.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.pg_params, this.page_address, this.xtraTabPage3, this.xtraTabPage4, this.tab_SWOE, this.xtraTabPage5, this.pgAdditionalParams, this.tabPageStaffAudiory });
            //
            // pg_params
            //
            this.pg_params.Name = "pg_params";
            this.pg_params.Tag = RBD.Client.Forms.Controls.MVP.PPECardTabPages.Params;
            this.pg_params.Text = "Параметры";
            //
            // page_address
            //
            this.page_address.Name = "page_address";
            this.page_address.Tag = RBD.Client.Forms.Controls.MVP.PPECardTabPages.Address;
            this.page_address.Text = "Адрес и связь";
            //
            // xtraTabPage3
            //
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Tag = RBD.Client.Forms.Controls.MVP.PPECardTabPages.Auditoriums;
            this.xtraTabPage3.Text = "Аудитории";
            //
            // xtraTabPage4
            //
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Tag = RBD.Client.Forms.Controls.MVP.PPECardTabPages.WorkerAppointments;
            this.xtraTabPage4.Text = "Работники ППЭ";
            //
            // tab_SWOE
            //
            this.tab_SWOE.Name = "tab_SWOE";
            this.tab_SWOE.Tag = RBD.Client.Forms.Controls.MVP.PPECardTabPages.ExamAppointments;
            this.tab_SWOE.Text = "Работники на экзаменах";
            //
            // xtraTabPage5
            //
            this.xtraTabPage5.Name = "xtraTabPage5";
            this.xtraTabPage5.Tag = RBD.Client.Forms.Controls.MVP.PPECardTabPages.StationParticipant;
            this.xtraTabPage5.Text = "Участники";
            //
            // pgAdditionalParams
            //
            this.pgAdditionalParams.Name = "pgAdditionalParams";
            this.pgAdditionalParams.Tag = RBD.Client.Forms.Controls.MVP.PPECardTabPages.Params;
            this.pgAdditionalParams.Text = "Дополнительно";
            //
            // tabPageStaffAudiory
            //
            this.tabPageStaffAudiory.Name = "tabPageStaffAudiory";
            this.tabPageStaffAudiory.Tag = RBD.Client.Forms.Controls.MVP.PPECardTabPages.StaffAuditory;
            this.tabPageStaffAudiory.Text = "Аудитория штаба";
            // pg_params rows
            this.pg_params.Controls.Add(this.label1);
            this.pg_params.Controls.Add(this.tbStationCode);
            this.label1.Location = new System.Drawing.Point(8, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(184, 20);
            this.label1.Text = "Код ППЭ:";
            this.tbStationCode.Location = new System.Drawing.Point(198, 8);
            this.tbStationCode.Name = "tbStationCode";
            this.tbStationCode.Size = new System.Drawing.Size(420, 20);
            this.pg_params.Controls.Add(this.label2);
            this.pg_params.Controls.Add(this.tbStationName);
            this.label2.Location = new System.Drawing.Point(8, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(184, 20);
            this.label2.Text = "Наименование:";
            this.tbStationName.Location = new System.Drawing.Point(198, 34);
            this.tbStationName.Name = "tbStationName";
            this.tbStationName.Size = new System.Drawing.Size(420, 20);
            this.pg_params.Controls.Add(this.label4);
            this.pg_params.Controls.Add(this.areaSelector);
            this.label4.Location = new System.Drawing.Point(8, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(184, 20);
            this.label4.Text = "АТЕ:";
            this.areaSelector.Location = new System.Drawing.Point(198, 60);
            this.areaSelector.Name = "areaSelector";
            this.areaSelector.Size = new System.Drawing.Size(420, 20);
            this.pg_params.Controls.Add(this.label5);
            this.pg_params.Controls.Add(this.moyoSelector);
            this.label5.Location = new System.Drawing.Point(8, 89);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(184, 20);
            this.label5.Text = "МСУ:";
            this.moyoSelector.Location = new System.Drawing.Point(198, 86);
            this.moyoSelector.Name = "moyoSelector";
            this.moyoSelector.Size = new System.Drawing.Size(420, 20);
            this.pg_params.Controls.Add(this.label7);
            this.pg_params.Controls.Add(this.oySelector);
            this.label7.Location = new System.Drawing.Point(8, 115);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(184, 20);
            this.label7.Text = "ОО (база ППЭ):";
            this.oySelector.Location = new System.Drawing.Point(198, 112);
            this.oySelector.Name = "oySelector";
            this.oySelector.Size = new System.Drawing.Size(420, 20);
            this.pg_params.Controls.Add(this.label15);
            this.pg_params.Controls.Add(this.ddlPCenters);
            this.label15.Location = new System.Drawing.Point(8, 141);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(184, 20);
            this.label15.Text = "ППЦ:";
            this.ddlPCenters.Location = new System.Drawing.Point(198, 138);
            this.ddlPCenters.Name = "ddlPCenters";
            this.ddlPCenters.Size = new System.Drawing.Size(420, 20);
            this.pg_params.Controls.Add(this.lbTimeZone);
            this.pg_params.Controls.Add(this.cbTimeZone);
            this.lbTimeZone.Location = new System.Drawing.Point(8, 167);
            this.lbTimeZone.Name = "lbTimeZone";
            this.lbTimeZone.Size = new System.Drawing.Size(184, 20);
            this.lbTimeZone.Text = "Часовой пояс:";
            this.cbTimeZone.Location = new System.Drawing.Point(198, 164);
            this.cbTimeZone.Name = "cbTimeZone";
            this.cbTimeZone.Size = new System.Drawing.Size(420, 20);
            this.pg_params.Controls.Add(this.label9);
            this.pg_params.Controls.Add(this.tbLimitPotencialAuditoriums);
            this.label9.Location = new System.Drawing.Point(8, 193);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(184, 20);
            this.label9.Text = "Резерв аудиторий:";
            this.tbLimitPotencialAuditoriums.Location = new System.Drawing.Point(198, 190);
            this.tbLimitPotencialAuditoriums.Name = "tbLimitPotencialAuditoriums";
            this.tbLimitPotencialAuditoriums.Size = new System.Drawing.Size(420, 20);
            // page_address rows
            this.page_address.Controls.Add(this.label23);
            this.page_address.Controls.Add(this.addressButtonEdit);
            this.label23.Location = new System.Drawing.Point(8, 11);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(184, 20);
            this.label23.Text = "Адрес:";
            this.addressButtonEdit.Location = new System.Drawing.Point(198, 8);
            this.addressButtonEdit.Name = "addressButtonEdit";
            this.addressButtonEdit.Size = new System.Drawing.Size(420, 20);
            this.page_address.Controls.Add(this.label19);
            this.page_address.Controls.Add(this.tbPhones);
            this.label19.Location = new System.Drawing.Point(8, 37);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(184, 20);
            this.label19.Text = "Телефоны:";
            this.tbPhones.Location = new System.Drawing.Point(198, 34);
            this.tbPhones.Name = "tbPhones";
            this.tbPhones.Size = new System.Drawing.Size(420, 20);
            this.page_address.Controls.Add(this.label21);
            this.page_address.Controls.Add(this.tbMails);
            this.label21.Location = new System.Drawing.Point(8, 63);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(184, 20);
            this.label21.Text = "Эл. почта:";
            this.tbMails.Location = new System.Drawing.Point(198, 60);
            this.tbMails.Name = "tbMails";
            this.tbMails.Size = new System.Drawing.Size(420, 20);
            // tabPageStaffAudiory rows
            this.tabPageStaffAudiory.Controls.Add(this.label10);
            this.tabPageStaffAudiory.Controls.Add(this.textStaffAuditoryCode);
            this.label10.Location = new System.Drawing.Point(8, 11);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(184, 20);
            this.label10.Text = "Код аудитории штаба:";
            this.textStaffAuditoryCode.Location = new System.Drawing.Point(198, 8);
            this.textStaffAuditoryCode.Name = "textStaffAuditoryCode";
            this.textStaffAuditoryCode.Size = new System.Drawing.Size(420, 20);
            this.tabPageStaffAudiory.Controls.Add(this.label11);
            this.tabPageStaffAudiory.Controls.Add(this.textStaffAuditoryName);
            this.label11.Location = new System.Drawing.Point(8, 37);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(184, 20);
            this.label11.Text = "Наименование:";
            this.textStaffAuditoryName.Location = new System.Drawing.Point(198, 34);
            this.textStaffAuditoryName.Name = "textStaffAuditoryName";
            this.textStaffAuditoryName.Size = new System.Drawing.Size(420, 20);
            // cb_Lab
            this.pg_params.Controls.Add(this.cb_Lab);
            this.cb_Lab.Location = new System.Drawing.Point(8, 216);
            this.cb_Lab.Name = "cb_Lab";
            this.cb_Lab.Properties.Caption = "Есть лаборатория";
            this.cb_Lab.Size = new System.Drawing.Size(300, 19);
            // panelControl5
            this.pg_params.Controls.Add(this.panelControl5);
            this.panelControl5.Location = new System.Drawing.Point(8, 242);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(620, 94);
            this.panelControl5.Controls.Add(this.ppeCapacityPanelControl);
            this.ppeCapacityPanelControl.Location = new System.Drawing.Point(2, 2);
            this.ppeCapacityPanelControl.Name = "ppeCapacityPanelControl";
            this.ppeCapacityPanelControl.Size = new System.Drawing.Size(614, 28);
            this.ppeCapacityPanelControl.Controls.Add(this.label8);
            this.ppeCapacityPanelControl.Controls.Add(this.tbSize);
            this.label8.Location = new System.Drawing.Point(4, 6);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(180, 20);
            this.label8.Text = "Вместимость ППЭ:";
            this.tbSize.Location = new System.Drawing.Point(190, 3);
            this.tbSize.Name = "tbSize";
            this.tbSize.Size = new System.Drawing.Size(120, 20);
            this.panelControl5.Controls.Add(this.roomCountPanelControl);
            this.roomCountPanelControl.Location = new System.Drawing.Point(2, 32);
            this.roomCountPanelControl.Name = "roomCountPanelControl";
            this.roomCountPanelControl.Size = new System.Drawing.Size(614, 28);
            this.roomCountPanelControl.Controls.Add(this.label6);
            this.roomCountPanelControl.Controls.Add(this.tb_AuditoriumsCount);
            this.label6.Location = new System.Drawing.Point(4, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(180, 20);
            this.label6.Text = "Количество аудиторий:";
            this.tb_AuditoriumsCount.Location = new System.Drawing.Point(190, 3);
            this.tb_AuditoriumsCount.Name = "tb_AuditoriumsCount";
            this.tb_AuditoriumsCount.Size = new System.Drawing.Size(120, 20);
            this.panelControl5.Controls.Add(this.voicePlaceCountPanelControl);
            this.voicePlaceCountPanelControl.Location = new System.Drawing.Point(2, 62);
            this.voicePlaceCountPanelControl.Name = "voicePlaceCountPanelControl";
            this.voicePlaceCountPanelControl.Size = new System.Drawing.Size(614, 28);
            this.voicePlaceCountPanelControl.Controls.Add(this.voicePlaceCountLabelControl);
            this.voicePlaceCountPanelControl.Controls.Add(this.voicePlaceCountTextEdit);
            this.voicePlaceCountLabelControl.Location = new System.Drawing.Point(4, 6);
            this.voicePlaceCountLabelControl.Name = "voicePlaceCountLabelControl";
            this.voicePlaceCountLabelControl.Text = "Мест для устной части:";
            this.voicePlaceCountTextEdit.Location = new System.Drawing.Point(190, 3);
            this.voicePlaceCountTextEdit.Name = "voicePlaceCountTextEdit";
            this.voicePlaceCountTextEdit.Size = new System.Drawing.Size(120, 20);
            // panelControl1
            this.pgAdditionalParams.Controls.Add(this.panelControl1);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Location = new System.Drawing.Point(8, 8);
            this.panelControl1.Size = new System.Drawing.Size(620, 60);
            this.panelControl1.Controls.Add(this.ebVideoControl);
            this.ebVideoControl.Location = new System.Drawing.Point(6, 4);
            this.ebVideoControl.Name = "ebVideoControl";
            this.ebVideoControl.Properties.Caption = "Видеонаблюдение";
            this.ebVideoControl.Size = new System.Drawing.Size(400, 19);
            this.panelControl1.Controls.Add(this.rgStuffVidecontrol);
            this.rgStuffVidecontrol.Location = new System.Drawing.Point(6, 30);
            this.rgStuffVidecontrol.Name = "rgStuffVidecontrol";
            this.rgStuffVidecontrol.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "В аудиториях"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "В аудиториях и штабе")});
            this.rgStuffVidecontrol.Size = new System.Drawing.Size(400, 22);
            // panelControl2
            this.pgAdditionalParams.Controls.Add(this.panelControl2);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Location = new System.Drawing.Point(8, 74);
            this.panelControl2.Size = new System.Drawing.Size(620, 164);
            this.panelControl2.Controls.Add(this.lbTypeOfPPE);
            this.lbTypeOfPPE.Location = new System.Drawing.Point(6, 4);
            this.lbTypeOfPPE.Name = "lbTypeOfPPE";
            this.lbTypeOfPPE.Text = "Тип ППЭ:";
            this.lbTypeOfPPE.Size = new System.Drawing.Size(200, 20);
            this.panelControl2.Controls.Add(this.ebNCP);
            this.ebNCP.Location = new System.Drawing.Point(20, 30);
            this.ebNCP.Name = "ebNCP";
            this.ebNCP.Properties.Caption = "ППЭ на дому (НЦП)";
            this.ebNCP.Size = new System.Drawing.Size(400, 19);
            this.panelControl2.Controls.Add(this.ebPPEatHome);
            this.ebPPEatHome.Location = new System.Drawing.Point(20, 56);
            this.ebPPEatHome.Name = "ebPPEatHome";
            this.ebPPEatHome.Properties.Caption = "ППЭ на дому";
            this.ebPPEatHome.Size = new System.Drawing.Size(400, 19);
            this.panelControl2.Controls.Add(this.ebPPEisTOM);
            this.ebPPEisTOM.Location = new System.Drawing.Point(20, 82);
            this.ebPPEisTOM.Name = "ebPPEisTOM";
            this.ebPPEisTOM.Properties.Caption = "ППЭ в ТОМ";
            this.ebPPEisTOM.Size = new System.Drawing.Size(400, 19);
            this.panelControl2.Controls.Add(this.chHospitalPpe);
            this.chHospitalPpe.Location = new System.Drawing.Point(20, 108);
            this.chHospitalPpe.Name = "chHospitalPpe";
            this.chHospitalPpe.Properties.Caption = "ППЭ в медицинской организации";
            this.chHospitalPpe.Size = new System.Drawing.Size(400, 19);
            this.panelControl2.Controls.Add(this.chJailPpe);
            this.chJailPpe.Location = new System.Drawing.Point(20, 134);
            this.chJailPpe.Name = "chJailPpe";
            this.chJailPpe.Properties.Caption = "ППЭ в учреждении УФСИН";
            this.chJailPpe.Size = new System.Drawing.Size(400, 19);
            // panelControl3
            this.pgAdditionalParams.Controls.Add(this.panelControl3);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Location = new System.Drawing.Point(8, 244);
            this.panelControl3.Size = new System.Drawing.Size(620, 138);
            this.panelControl3.Controls.Add(this.ebRoomForVerbalExam);
            this.ebRoomForVerbalExam.Location = new System.Drawing.Point(6, 4);
            this.ebRoomForVerbalExam.Name = "ebRoomForVerbalExam";
            this.ebRoomForVerbalExam.Properties.Caption = "Есть аудитория для устной части";
            this.ebRoomForVerbalExam.Size = new System.Drawing.Size(400, 19);
            this.panelControl3.Controls.Add(this.lbPPECapacity);
            this.lbPPECapacity.Location = new System.Drawing.Point(6, 30);
            this.lbPPECapacity.Name = "lbPPECapacity";
            this.lbPPECapacity.Text = "Вместимость устной части:";
            this.lbPPECapacity.Size = new System.Drawing.Size(200, 20);
            this.panelControl3.Controls.Add(this.tbPPEVerbalCapacity);
            this.tbPPEVerbalCapacity.Location = new System.Drawing.Point(6, 56);
            this.tbPPEVerbalCapacity.Name = "tbPPEVerbalCapacity";
            this.tbPPEVerbalCapacity.Size = new System.Drawing.Size(120, 20);
            this.panelControl3.Controls.Add(this.lbRoomNumber);
            this.lbRoomNumber.Location = new System.Drawing.Point(6, 82);
            this.lbRoomNumber.Name = "lbRoomNumber";
            this.lbRoomNumber.Text = "Номер аудитории:";
            this.lbRoomNumber.Size = new System.Drawing.Size(200, 20);
            this.panelControl3.Controls.Add(this.tbVerbalRoomNumber);
            this.tbVerbalRoomNumber.Location = new System.Drawing.Point(6, 108);
            this.tbVerbalRoomNumber.Name = "tbVerbalRoomNumber";
            this.tbVerbalRoomNumber.Size = new System.Drawing.Size(120, 20);
            // panelControl4
            this.pgAdditionalParams.Controls.Add(this.panelControl4);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Location = new System.Drawing.Point(8, 388);
            this.panelControl4.Size = new System.Drawing.Size(620, 112);
            this.panelControl4.Controls.Add(this.lbEnableImplementation);
            this.lbEnableImplementation.Location = new System.Drawing.Point(6, 4);
            this.lbEnableImplementation.Name = "lbEnableImplementation";
            this.lbEnableImplementation.Text = "Проводятся:";
            this.lbEnableImplementation.Size = new System.Drawing.Size(200, 20);
            this.panelControl4.Controls.Add(this.ebImplementationEGE);
            this.ebImplementationEGE.Location = new System.Drawing.Point(20, 30);
            this.ebImplementationEGE.Name = "ebImplementationEGE";
            this.ebImplementationEGE.Properties.Caption = "ЕГЭ";
            this.ebImplementationEGE.Size = new System.Drawing.Size(400, 19);
            this.panelControl4.Controls.Add(this.ebImplementationGVE);
            this.ebImplementationGVE.Location = new System.Drawing.Point(20, 56);
            this.ebImplementationGVE.Name = "ebImplementationGVE";
            this.ebImplementationGVE.Properties.Caption = "ГВЭ";
            this.ebImplementationGVE.Size = new System.Drawing.Size(400, 19);
            this.panelControl4.Controls.Add(this.ebImplementationNationalLanguageLiterature);
            this.ebImplementationNationalLanguageLiterature.Location = new System.Drawing.Point(20, 82);
            this.ebImplementationNationalLanguageLiterature.Name = "ebImplementationNationalLanguageLiterature";
            this.ebImplementationNationalLanguageLiterature.Properties.Caption = "Родной язык и литература";
            this.ebImplementationNationalLanguageLiterature.Size = new System.Drawing.Size(400, 19);
            // panelControl6
            this.pgAdditionalParams.Controls.Add(this.panelControl6);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Location = new System.Drawing.Point(8, 506);
            this.panelControl6.Size = new System.Drawing.Size(620, 112);
            this.panelControl6.Controls.Add(this.chPrintEvvetia);
            this.chPrintEvvetia.Location = new System.Drawing.Point(6, 4);
            this.chPrintEvvetia.Name = "chPrintEvvetia";
            this.chPrintEvvetia.Properties.Caption = "Печать КИМ в ППЭ";
            this.chPrintEvvetia.Size = new System.Drawing.Size(400, 19);
            this.panelControl6.Controls.Add(this.chScanInPPe);
            this.chScanInPPe.Location = new System.Drawing.Point(6, 30);
            this.chScanInPPe.Name = "chScanInPPe";
            this.chScanInPPe.Properties.Caption = "Сканирование в ППЭ";
            this.chScanInPPe.Size = new System.Drawing.Size(400, 19);
            this.panelControl6.Controls.Add(this.chBackingPPE);
            this.chBackingPPE.Location = new System.Drawing.Point(6, 56);
            this.chBackingPPE.Name = "chBackingPPE";
            this.chBackingPPE.Properties.Caption = "Резервный ППЭ";
            this.chBackingPPE.Size = new System.Drawing.Size(400, 19);
            this.panelControl6.Controls.Add(this.chFarAwayPPE);
            this.chFarAwayPPE.Location = new System.Drawing.Point(6, 82);
            this.chFarAwayPPE.Name = "chFarAwayPPE";
            this.chFarAwayPPE.Properties.Caption = "Труднодоступный ППЭ";
            this.chFarAwayPPE.Size = new System.Drawing.Size(400, 19);
            //
            // panel3
            //
            this.xtraTabPage3.Controls.Add(this.panel4);
            this.xtraTabPage3.Controls.Add(this.panel3);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(900, 34);
            this.panel3.Controls.Add(this.label3);
            this.label3.Location = new System.Drawing.Point(8, 10);
            this.label3.Name = "label3";
            this.label3.Text = "Аудитории ППЭ";
            this.panel3.Controls.Add(this.btnAddAuditorium);
            this.btnAddAuditorium.Location = new System.Drawing.Point(140, 5);
            this.btnAddAuditorium.Name = "btnAddAuditorium";
            this.btnAddAuditorium.Size = new System.Drawing.Size(94, 23);
            this.btnAddAuditorium.Text = "Добавить";
            this.panel3.Controls.Add(this.btnSaveEditAuditorium);
            this.btnSaveEditAuditorium.Location = new System.Drawing.Point(240, 5);
            this.btnSaveEditAuditorium.Name = "btnSaveEditAuditorium";
            this.btnSaveEditAuditorium.Size = new System.Drawing.Size(94, 23);
            this.btnSaveEditAuditorium.Text = "Изменить";
            this.panel3.Controls.Add(this.btnView);
            this.btnView.Location = new System.Drawing.Point(340, 5);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(94, 23);
            this.btnView.Text = "Просмотр";
            this.panel3.Controls.Add(this.btnDeleteAuditorium);
            this.btnDeleteAuditorium.Location = new System.Drawing.Point(440, 5);
            this.btnDeleteAuditorium.Name = "btnDeleteAuditorium";
            this.btnDeleteAuditorium.Size = new System.Drawing.Size(94, 23);
            this.btnDeleteAuditorium.Text = "Удалить";
            this.panel3.Controls.Add(this.btnReportAuditorium);
            this.btnReportAuditorium.Location = new System.Drawing.Point(540, 5);
            this.btnReportAuditorium.Name = "btnReportAuditorium";
            this.btnReportAuditorium.Size = new System.Drawing.Size(94, 23);
            this.btnReportAuditorium.Text = "Отчёт";
            //
            // panel4
            //
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Name = "panel4";
            this.panel4.Controls.Add(this.gridAuditoriums);
            this.gridAuditoriums.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAuditoriums.MainView = this.gridView3;
            this.gridAuditoriums.Name = "gridAuditoriums";
            this.gridAuditoriums.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView3 });
            //
            // gridView3
            //
            this.gridView3.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                this.FAuditoriumCode,
                this.FAuditoriumName,
                this.FSize,
                this.FVerbalSize,
                this.verbalPlaceCountGridColumn});
            this.gridView3.GridControl = this.gridAuditoriums;
            this.gridView3.Name = "gridView3";
            this.gridView3.OptionsView.ShowGroupPanel = false;
            this.gridView3.OptionsBehavior.Editable = false;
            this.gridView3.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.gridView3_CustomColumnSort);
            //
            // FAuditoriumCode
            //
            this.FAuditoriumCode.Caption = "Код аудитории";
            this.FAuditoriumCode.FieldName = "AuditoriumCode";
            this.FAuditoriumCode.Name = "FAuditoriumCode";
            this.FAuditoriumCode.Visible = true;
            this.FAuditoriumCode.VisibleIndex = 0;
            //
            // FAuditoriumName
            //
            this.FAuditoriumName.Caption = "Наименование";
            this.FAuditoriumName.FieldName = "AuditoriumName";
            this.FAuditoriumName.Name = "FAuditoriumName";
            this.FAuditoriumName.Visible = true;
            this.FAuditoriumName.VisibleIndex = 1;
            //
            // FSize
            //
            this.FSize.Caption = "Мест";
            this.FSize.FieldName = "Size";
            this.FSize.Name = "FSize";
            this.FSize.Visible = true;
            this.FSize.VisibleIndex = 2;
            //
            // FVerbalSize
            //
            this.FVerbalSize.Caption = "Мест для устной части";
            this.FVerbalSize.FieldName = "VerbalSize";
            this.FVerbalSize.Name = "FVerbalSize";
            this.FVerbalSize.Visible = true;
            this.FVerbalSize.VisibleIndex = 3;
            //
            // verbalPlaceCountGridColumn
            //
            this.verbalPlaceCountGridColumn.Caption = "Мест с гарнитурой";
            this.verbalPlaceCountGridColumn.FieldName = "VerbalPlaceCount";
            this.verbalPlaceCountGridColumn.Name = "verbalPlaceCountGridColumn";
            this.verbalPlaceCountGridColumn.Visible = true;
            this.verbalPlaceCountGridColumn.VisibleIndex = 4;
            this.FAuditoriumCode.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            //
            // swosAppointmentControl
            //
            this.xtraTabPage4.Controls.Add(this.swosAppointmentControl);
            this.swosAppointmentControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.swosAppointmentControl.Name = "swosAppointmentControl";
            //
            // swoeAppointmentControl
            //
            this.tab_SWOE.Controls.Add(this.swoeAppointmentControl);
            this.swoeAppointmentControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.swoeAppointmentControl.Name = "swoeAppointmentControl";
            //
            // StationParticipantGrid
            //
            this.xtraTabPage5.Controls.Add(this.StationParticipantGrid);
            this.StationParticipantGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StationParticipantGrid.MainView = this.StationParticipantView;
            this.StationParticipantGrid.Name = "StationParticipantGrid";
            this.StationParticipantGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repositoryItemHyperLinkEdit1 });
            this.StationParticipantGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.StationParticipantView });
            //
            // StationParticipantView
            //
            this.StationParticipantView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                this.gridColumn2,
                this.gridColumn3,
                this.gridColumn4,
                this.gridColumn5});
            this.StationParticipantView.GridControl = this.StationParticipantGrid;
            this.StationParticipantView.Name = "StationParticipantView";
            this.StationParticipantView.OptionsView.ShowGroupPanel = false;
            this.StationParticipantView.OptionsBehavior.Editable = false;
            //
            // gridColumn2
            //
            this.gridColumn2.Caption = "Код ОО";
            this.gridColumn2.FieldName = "SchoolCode";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 0;
            //
            // gridColumn3
            //
            this.gridColumn3.Caption = "ОО";
            this.gridColumn3.FieldName = "SchoolName";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 1;
            //
            // gridColumn4
            //
            this.gridColumn4.Caption = "Участник";
            this.gridColumn4.FieldName = "Participant";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 2;
            //
            // gridColumn5
            //
            this.gridColumn5.Caption = "Предмет";
            this.gridColumn5.FieldName = "Subject";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 3;
            this.gridColumn2.ColumnEdit = this.repositoryItemHyperLinkEdit1;
            this.ddlPCenters.Properties.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.ddlPCenters_Properties_Closed);
            //
            // PPECardControl
            //
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.cardButtonsControl1);
            this.Name = "PPECardControl";
            this.Size = new System.Drawing.Size(900, 700);
            ((System.ComponentModel.ISupportInitialize)(this.gridStations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAuditoriums)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StationParticipantGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StationParticipantView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
