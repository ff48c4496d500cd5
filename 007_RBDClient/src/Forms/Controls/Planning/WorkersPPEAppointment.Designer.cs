namespace RBD.Client.Forms.Controls.Planning
{
    partial class WorkersPPEAppointment
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// The screen: filters on top, the stations on the left, the workers' tree on the right,
        /// the appointment type and its parameters below.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTipExamInfo = new DevExpress.Utils.ToolTipController(this.components);
            this.pn_Filter = new DevExpress.XtraEditors.PanelControl();
            this.positionLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.cb_Position = new DevExpress.XtraEditors.LookUpEdit();
            this.workerRoleLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.workerRoleLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.workerSpecLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.workerSpecLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.subjectsLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.cb_subjects = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.rg_workerShowType = new DevExpress.XtraEditors.RadioGroup();
            this.cb_onlyNeedPosition = new DevExpress.XtraEditors.CheckEdit();
            this.cb_onlyAttachStation = new DevExpress.XtraEditors.CheckEdit();
            this.ch_OnlyGveWorkers = new DevExpress.XtraEditors.CheckEdit();
            this.onlyExistCertificateCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.noWorkerOyCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pn_Stations = new DevExpress.XtraEditors.PanelControl();
            this.gridControlStations = new DevExpress.XtraGrid.GridControl();
            this.gridViewStations = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.chooseGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.warningGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.stationCodeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.stationNameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ParticipantAppiontment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PlacesCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.workerCountGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.workerNeedGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pn_StationButtons = new DevExpress.XtraEditors.PanelControl();
            this.button1 = new DevExpress.XtraEditors.SimpleButton();
            this.button2 = new DevExpress.XtraEditors.SimpleButton();
            this.button3 = new DevExpress.XtraEditors.SimpleButton();
            this.selectedStationLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.tb_selectedStation = new DevExpress.XtraEditors.TextEdit();
            this.appointWorkersLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.tb_AppointWorkers = new DevExpress.XtraEditors.TextEdit();
            this.neededLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.tb_Needed = new DevExpress.XtraEditors.TextEdit();
            this.gridPanel = new DevExpress.XtraEditors.PanelControl();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.MainColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.PositionCodeName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.PositionOnExam = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.AttachOnStation = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.workPlace = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.CancelAppoint = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.organizationRoleTreeListColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.certificateExistsTreeListColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.pn_infoWorker = new DevExpress.XtraEditors.PanelControl();
            this.l_info = new DevExpress.XtraEditors.LabelControl();
            this.pn_WorkersTop = new DevExpress.XtraEditors.PanelControl();
            this.rg_selectedType = new DevExpress.XtraEditors.RadioGroup();
            this.filterWorkerFioTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.findWorkerByNameButton = new DevExpress.XtraEditors.SimpleButton();
            this.pn_WorkerButtons = new DevExpress.XtraEditors.PanelControl();
            this.checkButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.checkButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.selectedWorkerLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.tb_selectedWorker = new DevExpress.XtraEditors.TextEdit();
            this.bt_cancelAppointParticipant = new DevExpress.XtraEditors.SimpleButton();
            this.pn_Appoint = new DevExpress.XtraEditors.PanelControl();
            this.appointTypeLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.cb_AppointType = new DevExpress.XtraEditors.LookUpEdit();
            this.pn_AppointContainer = new DevExpress.XtraEditors.PanelControl();
            this.bt_Appoint = new DevExpress.XtraEditors.SimpleButton();
            this.bt_HasAppointCache = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlStations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            //
            // toolTipExamInfo
            //
            this.toolTipExamInfo.CalcSize += new DevExpress.Utils.ToolTipControllerCalcSizeEventHandler(this.toolTipExamInfo_CalcSize);
            //
            // pn_Filter
            //
            this.pn_Filter.Controls.Add(this.positionLabelControl);
            this.pn_Filter.Controls.Add(this.cb_Position);
            this.pn_Filter.Controls.Add(this.workerRoleLabelControl);
            this.pn_Filter.Controls.Add(this.workerRoleLookUpEdit);
            this.pn_Filter.Controls.Add(this.workerSpecLabelControl);
            this.pn_Filter.Controls.Add(this.workerSpecLookUpEdit);
            this.pn_Filter.Controls.Add(this.subjectsLabelControl);
            this.pn_Filter.Controls.Add(this.cb_subjects);
            this.pn_Filter.Controls.Add(this.rg_workerShowType);
            this.pn_Filter.Controls.Add(this.cb_onlyNeedPosition);
            this.pn_Filter.Controls.Add(this.cb_onlyAttachStation);
            this.pn_Filter.Controls.Add(this.ch_OnlyGveWorkers);
            this.pn_Filter.Controls.Add(this.onlyExistCertificateCheckEdit);
            this.pn_Filter.Controls.Add(this.noWorkerOyCheckEdit);
            this.pn_Filter.Dock = System.Windows.Forms.DockStyle.Top;
            this.pn_Filter.Name = "pn_Filter";
            this.pn_Filter.Size = new System.Drawing.Size(1000, 84);
            this.pn_Filter.TabIndex = 0;
            //
            // positionLabelControl
            //
            this.positionLabelControl.Location = new System.Drawing.Point(6, 9);
            this.positionLabelControl.Name = "positionLabelControl";
            this.positionLabelControl.Text = "Должность:";
            //
            // cb_Position
            //
            this.cb_Position.Location = new System.Drawing.Point(90, 6);
            this.cb_Position.Name = "cb_Position";
            this.cb_Position.Size = new System.Drawing.Size(220, 20);
            this.cb_Position.TabIndex = 1;
            this.cb_Position.EditValueChanged += new System.EventHandler(this.cb_Position_EditValueChanged);
            //
            // workerRoleLabelControl
            //
            this.workerRoleLabelControl.Location = new System.Drawing.Point(6, 35);
            this.workerRoleLabelControl.Name = "workerRoleLabelControl";
            this.workerRoleLabelControl.Text = "Роль:";
            //
            // workerRoleLookUpEdit
            //
            this.workerRoleLookUpEdit.Location = new System.Drawing.Point(90, 32);
            this.workerRoleLookUpEdit.Name = "workerRoleLookUpEdit";
            this.workerRoleLookUpEdit.Size = new System.Drawing.Size(220, 20);
            this.workerRoleLookUpEdit.TabIndex = 2;
            //
            // workerSpecLabelControl
            //
            this.workerSpecLabelControl.Location = new System.Drawing.Point(6, 61);
            this.workerSpecLabelControl.Name = "workerSpecLabelControl";
            this.workerSpecLabelControl.Text = "Специализация:";
            //
            // workerSpecLookUpEdit
            //
            this.workerSpecLookUpEdit.Location = new System.Drawing.Point(90, 58);
            this.workerSpecLookUpEdit.Name = "workerSpecLookUpEdit";
            this.workerSpecLookUpEdit.Size = new System.Drawing.Size(220, 20);
            this.workerSpecLookUpEdit.TabIndex = 3;
            //
            // subjectsLabelControl
            //
            this.subjectsLabelControl.Location = new System.Drawing.Point(320, 9);
            this.subjectsLabelControl.Name = "subjectsLabelControl";
            this.subjectsLabelControl.Text = "Предметы:";
            //
            // cb_subjects
            //
            this.cb_subjects.Location = new System.Drawing.Point(390, 6);
            this.cb_subjects.Name = "cb_subjects";
            this.cb_subjects.Size = new System.Drawing.Size(220, 20);
            this.cb_subjects.TabIndex = 4;
            //
            // rg_workerShowType: the index is read as ShowType (1 all, 2 free only, 3 appointed only)
            //
            this.rg_workerShowType.Location = new System.Drawing.Point(320, 32);
            this.rg_workerShowType.Name = "rg_workerShowType";
            this.rg_workerShowType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Без отбора"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Все"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Свободные"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "Назначенные")});
            this.rg_workerShowType.Size = new System.Drawing.Size(290, 46);
            this.rg_workerShowType.TabIndex = 5;
            //
            // cb_onlyNeedPosition
            //
            this.cb_onlyNeedPosition.Location = new System.Drawing.Point(620, 6);
            this.cb_onlyNeedPosition.Name = "cb_onlyNeedPosition";
            this.cb_onlyNeedPosition.Properties.Caption = "Только с необходимой должностью";
            this.cb_onlyNeedPosition.Size = new System.Drawing.Size(230, 19);
            this.cb_onlyNeedPosition.TabIndex = 6;
            //
            // cb_onlyAttachStation
            //
            this.cb_onlyAttachStation.Location = new System.Drawing.Point(620, 31);
            this.cb_onlyAttachStation.Name = "cb_onlyAttachStation";
            this.cb_onlyAttachStation.Properties.Caption = "Только прикреплённые к ППЭ";
            this.cb_onlyAttachStation.Size = new System.Drawing.Size(230, 19);
            this.cb_onlyAttachStation.TabIndex = 7;
            //
            // ch_OnlyGveWorkers
            //
            this.ch_OnlyGveWorkers.Location = new System.Drawing.Point(620, 56);
            this.ch_OnlyGveWorkers.Name = "ch_OnlyGveWorkers";
            this.ch_OnlyGveWorkers.Properties.Caption = "Только работники ГВЭ";
            this.ch_OnlyGveWorkers.Size = new System.Drawing.Size(230, 19);
            this.ch_OnlyGveWorkers.TabIndex = 8;
            this.ch_OnlyGveWorkers.Visible = false;
            //
            // onlyExistCertificateCheckEdit
            //
            this.onlyExistCertificateCheckEdit.Location = new System.Drawing.Point(860, 6);
            this.onlyExistCertificateCheckEdit.Name = "onlyExistCertificateCheckEdit";
            this.onlyExistCertificateCheckEdit.Properties.Caption = "Только с сертификатом";
            this.onlyExistCertificateCheckEdit.Size = new System.Drawing.Size(180, 19);
            this.onlyExistCertificateCheckEdit.TabIndex = 9;
            this.onlyExistCertificateCheckEdit.Visible = false;
            //
            // noWorkerOyCheckEdit
            //
            this.noWorkerOyCheckEdit.Location = new System.Drawing.Point(860, 31);
            this.noWorkerOyCheckEdit.Name = "noWorkerOyCheckEdit";
            this.noWorkerOyCheckEdit.Properties.Caption = "Не назначать в ППЭ на базе ОО - места работы";
            this.noWorkerOyCheckEdit.Size = new System.Drawing.Size(180, 19);
            this.noWorkerOyCheckEdit.TabIndex = 10;
            this.noWorkerOyCheckEdit.Visible = false;
            //
            // splitContainer1
            //
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.pn_Stations);
            this.splitContainer1.Panel1.Controls.Add(this.gridControlStations);
            this.splitContainer1.Panel1.Controls.Add(this.pn_StationButtons);
            this.splitContainer1.Panel2.Controls.Add(this.gridPanel);
            this.splitContainer1.Size = new System.Drawing.Size(1000, 440);
            this.splitContainer1.SplitterDistance = 480;
            this.splitContainer1.TabIndex = 1;
            //
            // pn_Stations: shown over the station list when it is empty
            //
            this.pn_Stations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pn_Stations.Visible = false;
            this.pn_Stations.Name = "pn_Stations";
            this.pn_Stations.TabIndex = 0;
            //
            // gridControlStations
            //
            this.gridControlStations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlStations.MainView = this.gridViewStations;
            this.gridControlStations.Name = "gridControlStations";
            this.gridControlStations.TabIndex = 0;
            this.gridControlStations.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewStations});
            //
            // gridViewStations
            //
            this.gridViewStations.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.chooseGridColumn,
            this.warningGridColumn,
            this.stationCodeGridColumn,
            this.stationNameGridColumn,
            this.ParticipantAppiontment,
            this.PlacesCount,
            this.workerCountGridColumn,
            this.workerNeedGridColumn});
            this.gridViewStations.GridControl = this.gridControlStations;
            this.gridViewStations.Name = "gridViewStations";
            this.gridViewStations.OptionsView.ShowGroupPanel = false;
            this.gridViewStations.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridViewStations_RowClick);
            this.gridViewStations.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridViewStations_CustomRowCellEdit);
            this.gridViewStations.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewStations_CustomUnboundColumnData);
            this.gridViewStations.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewStations_CustomDrawCell);
            this.gridViewStations.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridControlStations_MouseMove);
            this.gridViewStations.MouseLeave += new System.EventHandler(this.gridControlStations_MouseLeave);
            //
            // chooseGridColumn
            //
            this.chooseGridColumn.Caption = " ";
            this.chooseGridColumn.FieldName = "Choose";
            this.chooseGridColumn.Name = "chooseGridColumn";
            this.chooseGridColumn.Visible = true;
            this.chooseGridColumn.VisibleIndex = 0;
            this.chooseGridColumn.Width = 30;
            //
            // warningGridColumn
            //
            this.warningGridColumn.Caption = "!";
            this.warningGridColumn.Name = "warningGridColumn";
            this.warningGridColumn.Visible = true;
            this.warningGridColumn.VisibleIndex = 1;
            this.warningGridColumn.Width = 24;
            //
            // stationCodeGridColumn
            //
            this.stationCodeGridColumn.Caption = "Код ППЭ";
            this.stationCodeGridColumn.FieldName = "StationCode";
            this.stationCodeGridColumn.Name = "stationCodeGridColumn";
            this.stationCodeGridColumn.OptionsColumn.AllowEdit = false;
            this.stationCodeGridColumn.Visible = true;
            this.stationCodeGridColumn.VisibleIndex = 2;
            this.stationCodeGridColumn.Width = 60;
            //
            // stationNameGridColumn
            //
            this.stationNameGridColumn.Caption = "Наименование ППЭ";
            this.stationNameGridColumn.FieldName = "StationName";
            this.stationNameGridColumn.Name = "stationNameGridColumn";
            this.stationNameGridColumn.OptionsColumn.AllowEdit = false;
            this.stationNameGridColumn.Visible = true;
            this.stationNameGridColumn.VisibleIndex = 3;
            this.stationNameGridColumn.Width = 160;
            //
            // ParticipantAppiontment
            //
            this.ParticipantAppiontment.Caption = "Участников";
            this.ParticipantAppiontment.FieldName = "ParticipantCount";
            this.ParticipantAppiontment.Name = "ParticipantAppiontment";
            this.ParticipantAppiontment.OptionsColumn.AllowEdit = false;
            this.ParticipantAppiontment.Visible = true;
            this.ParticipantAppiontment.VisibleIndex = 4;
            //
            // PlacesCount
            //
            this.PlacesCount.Caption = "Используется аудиторий";
            this.PlacesCount.FieldName = "AuditoryCount";
            this.PlacesCount.Name = "PlacesCount";
            this.PlacesCount.OptionsColumn.AllowEdit = false;
            this.PlacesCount.Visible = true;
            this.PlacesCount.VisibleIndex = 5;
            //
            // workerCountGridColumn
            //
            this.workerCountGridColumn.Caption = "Назначено работников";
            this.workerCountGridColumn.FieldName = "WorkerCount";
            this.workerCountGridColumn.Name = "workerCountGridColumn";
            this.workerCountGridColumn.OptionsColumn.AllowEdit = false;
            this.workerCountGridColumn.Visible = true;
            this.workerCountGridColumn.VisibleIndex = 6;
            //
            // workerNeedGridColumn
            //
            this.workerNeedGridColumn.Caption = "Нехватка";
            this.workerNeedGridColumn.FieldName = "AbsoluteWorkerNeededUNBND";
            this.workerNeedGridColumn.Name = "workerNeedGridColumn";
            this.workerNeedGridColumn.OptionsColumn.AllowEdit = false;
            this.workerNeedGridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.workerNeedGridColumn.Visible = true;
            this.workerNeedGridColumn.VisibleIndex = 7;
            //
            // pn_StationButtons
            //
            this.pn_StationButtons.Controls.Add(this.button1);
            this.pn_StationButtons.Controls.Add(this.button2);
            this.pn_StationButtons.Controls.Add(this.button3);
            this.pn_StationButtons.Controls.Add(this.selectedStationLabelControl);
            this.pn_StationButtons.Controls.Add(this.tb_selectedStation);
            this.pn_StationButtons.Controls.Add(this.appointWorkersLabelControl);
            this.pn_StationButtons.Controls.Add(this.tb_AppointWorkers);
            this.pn_StationButtons.Controls.Add(this.neededLabelControl);
            this.pn_StationButtons.Controls.Add(this.tb_Needed);
            this.pn_StationButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pn_StationButtons.Name = "pn_StationButtons";
            this.pn_StationButtons.Size = new System.Drawing.Size(480, 60);
            this.pn_StationButtons.TabIndex = 1;
            //
            // button1
            //
            this.button1.Location = new System.Drawing.Point(6, 5);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(110, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Выбрать все";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            //
            // button2
            //
            this.button2.Location = new System.Drawing.Point(122, 5);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(110, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "Снять выбор";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            //
            // button3
            //
            this.button3.Location = new System.Drawing.Point(238, 5);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(220, 23);
            this.button3.TabIndex = 2;
            this.button3.Text = "Отменить назначение в выбранные ППЭ";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            //
            // selectedStationLabelControl
            //
            this.selectedStationLabelControl.Location = new System.Drawing.Point(6, 37);
            this.selectedStationLabelControl.Name = "selectedStationLabelControl";
            this.selectedStationLabelControl.Text = "Выбрано ППЭ:";
            //
            // tb_selectedStation
            //
            this.tb_selectedStation.Location = new System.Drawing.Point(86, 34);
            this.tb_selectedStation.Name = "tb_selectedStation";
            this.tb_selectedStation.Properties.ReadOnly = true;
            this.tb_selectedStation.Size = new System.Drawing.Size(50, 20);
            this.tb_selectedStation.TabIndex = 3;
            //
            // appointWorkersLabelControl
            //
            this.appointWorkersLabelControl.Location = new System.Drawing.Point(146, 37);
            this.appointWorkersLabelControl.Name = "appointWorkersLabelControl";
            this.appointWorkersLabelControl.Text = "Назначено:";
            //
            // tb_AppointWorkers
            //
            this.tb_AppointWorkers.Location = new System.Drawing.Point(214, 34);
            this.tb_AppointWorkers.Name = "tb_AppointWorkers";
            this.tb_AppointWorkers.Properties.ReadOnly = true;
            this.tb_AppointWorkers.Size = new System.Drawing.Size(50, 20);
            this.tb_AppointWorkers.TabIndex = 4;
            //
            // neededLabelControl
            //
            this.neededLabelControl.Location = new System.Drawing.Point(274, 37);
            this.neededLabelControl.Name = "neededLabelControl";
            this.neededLabelControl.Text = "Необходимо:";
            //
            // tb_Needed
            //
            this.tb_Needed.Location = new System.Drawing.Point(350, 34);
            this.tb_Needed.Name = "tb_Needed";
            this.tb_Needed.Properties.ReadOnly = true;
            this.tb_Needed.Size = new System.Drawing.Size(50, 20);
            this.tb_Needed.TabIndex = 5;
            //
            // gridPanel
            //
            this.gridPanel.Controls.Add(this.treeList1);
            this.gridPanel.Controls.Add(this.pn_infoWorker);
            this.gridPanel.Controls.Add(this.pn_WorkersTop);
            this.gridPanel.Controls.Add(this.pn_WorkerButtons);
            this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPanel.Name = "gridPanel";
            this.gridPanel.TabIndex = 0;
            //
            // treeList1
            //
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.MainColumn,
            this.PositionCodeName,
            this.PositionOnExam,
            this.AttachOnStation,
            this.workPlace,
            this.CancelAppoint,
            this.organizationRoleTreeListColumn,
            this.certificateExistsTreeListColumn});
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.Editable = false;
            this.treeList1.OptionsView.ShowCheckBoxes = true;
            this.treeList1.TabIndex = 0;
            this.treeList1.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeList1_AfterCheckNode);
            this.treeList1.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.treeList1_BeforeExpand);
            this.treeList1.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.treeList1_CustomDrawNodeCell);
            this.treeList1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeList1_MouseDown);
            this.treeList1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeList1_MouseMove);
            this.treeList1.MouseLeave += new System.EventHandler(this.treeList1_MouseLeave);
            //
            // MainColumn: a group row shows its group's name, a worker row the worker's name
            //
            this.MainColumn.Caption = "ФИО";
            this.MainColumn.FieldName = "Fio";
            this.MainColumn.Name = "MainColumn";
            this.MainColumn.VisibleIndex = 0;
            this.MainColumn.Width = 220;
            //
            // PositionCodeName
            //
            this.PositionCodeName.Caption = "Должность";
            this.PositionCodeName.FieldName = "PositionCodeName";
            this.PositionCodeName.Name = "PositionCodeName";
            this.PositionCodeName.VisibleIndex = 1;
            this.PositionCodeName.Width = 120;
            //
            // PositionOnExam
            //
            this.PositionOnExam.Caption = "Должность на экзамене";
            this.PositionOnExam.FieldName = "PositionOnExamName";
            this.PositionOnExam.Name = "PositionOnExam";
            this.PositionOnExam.VisibleIndex = 2;
            this.PositionOnExam.Width = 120;
            //
            // AttachOnStation
            //
            this.AttachOnStation.Caption = "Прикреплён к ППЭ";
            this.AttachOnStation.FieldName = "AttachOnStation";
            this.AttachOnStation.Name = "AttachOnStation";
            this.AttachOnStation.VisibleIndex = -1;
            this.AttachOnStation.Width = 80;
            //
            // workPlace
            //
            this.workPlace.Caption = "Место работы";
            this.workPlace.FieldName = "WorkPlaceNormolize";
            this.workPlace.Name = "workPlace";
            this.workPlace.VisibleIndex = -1;
            this.workPlace.Width = 160;
            //
            // CancelAppoint: a click on a station code cancels that appointment
            //
            this.CancelAppoint.Caption = "Назначен в ППЭ";
            this.CancelAppoint.FieldName = "StationCodeOnExam";
            this.CancelAppoint.Name = "CancelAppoint";
            this.CancelAppoint.VisibleIndex = 3;
            this.CancelAppoint.Width = 90;
            //
            // organizationRoleTreeListColumn
            //
            this.organizationRoleTreeListColumn.Caption = "Роль";
            this.organizationRoleTreeListColumn.FieldName = "OrganizationRoleName";
            this.organizationRoleTreeListColumn.Name = "organizationRoleTreeListColumn";
            this.organizationRoleTreeListColumn.VisibleIndex = 4;
            this.organizationRoleTreeListColumn.Width = 100;
            //
            // certificateExistsTreeListColumn
            //
            this.certificateExistsTreeListColumn.Caption = "Сертификат";
            this.certificateExistsTreeListColumn.FieldName = "CertificateStatusName";
            this.certificateExistsTreeListColumn.Name = "certificateExistsTreeListColumn";
            this.certificateExistsTreeListColumn.VisibleIndex = 5;
            this.certificateExistsTreeListColumn.Width = 90;
            //
            // pn_infoWorker: shown over the tree while it loads or when it is empty
            //
            this.pn_infoWorker.Controls.Add(this.l_info);
            this.pn_infoWorker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pn_infoWorker.Name = "pn_infoWorker";
            this.pn_infoWorker.TabIndex = 1;
            this.pn_infoWorker.Visible = false;
            //
            // l_info
            //
            this.l_info.Location = new System.Drawing.Point(20, 20);
            this.l_info.Name = "l_info";
            this.l_info.Text = "";
            //
            // pn_WorkersTop
            //
            this.pn_WorkersTop.Controls.Add(this.rg_selectedType);
            this.pn_WorkersTop.Controls.Add(this.filterWorkerFioTextEdit);
            this.pn_WorkersTop.Controls.Add(this.findWorkerByNameButton);
            this.pn_WorkersTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pn_WorkersTop.Name = "pn_WorkersTop";
            this.pn_WorkersTop.Size = new System.Drawing.Size(516, 60);
            this.pn_WorkersTop.TabIndex = 2;
            //
            // rg_selectedType: items are the WorkerTypeOrder members, filled by the constructor
            //
            this.rg_selectedType.Location = new System.Drawing.Point(6, 4);
            this.rg_selectedType.Name = "rg_selectedType";
            this.rg_selectedType.Size = new System.Drawing.Size(500, 26);
            this.rg_selectedType.TabIndex = 0;
            this.rg_selectedType.SelectedIndexChanged += new System.EventHandler(this.rg_selectedType_SelectedIndexChanged);
            this.rg_selectedType.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.rg_selectedType_Properties_MouseWheel);
            this.rg_selectedType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rg_selectedType_Properties_KeyDown);
            //
            // filterWorkerFioTextEdit
            //
            this.filterWorkerFioTextEdit.Location = new System.Drawing.Point(6, 34);
            this.filterWorkerFioTextEdit.Name = "filterWorkerFioTextEdit";
            this.filterWorkerFioTextEdit.Size = new System.Drawing.Size(250, 20);
            this.filterWorkerFioTextEdit.TabIndex = 1;
            this.filterWorkerFioTextEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.filterWorkerFioTextEdit_KeyPress_1);
            //
            // findWorkerByNameButton
            //
            this.findWorkerByNameButton.Location = new System.Drawing.Point(262, 32);
            this.findWorkerByNameButton.Name = "findWorkerByNameButton";
            this.findWorkerByNameButton.Size = new System.Drawing.Size(80, 23);
            this.findWorkerByNameButton.TabIndex = 2;
            this.findWorkerByNameButton.Text = "Найти";
            this.findWorkerByNameButton.Click += new System.EventHandler(this.findWorkerByNameButton_Click);
            //
            // pn_WorkerButtons
            //
            this.pn_WorkerButtons.Controls.Add(this.checkButton1);
            this.pn_WorkerButtons.Controls.Add(this.checkButton2);
            this.pn_WorkerButtons.Controls.Add(this.selectedWorkerLabelControl);
            this.pn_WorkerButtons.Controls.Add(this.tb_selectedWorker);
            this.pn_WorkerButtons.Controls.Add(this.bt_cancelAppointParticipant);
            this.pn_WorkerButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pn_WorkerButtons.Name = "pn_WorkerButtons";
            this.pn_WorkerButtons.Size = new System.Drawing.Size(516, 60);
            this.pn_WorkerButtons.TabIndex = 3;
            //
            // checkButton1
            //
            this.checkButton1.Location = new System.Drawing.Point(6, 5);
            this.checkButton1.Name = "checkButton1";
            this.checkButton1.Size = new System.Drawing.Size(110, 23);
            this.checkButton1.TabIndex = 0;
            this.checkButton1.Text = "Выбрать все";
            this.checkButton1.Click += new System.EventHandler(this.checkButton1_Click);
            //
            // checkButton2
            //
            this.checkButton2.Location = new System.Drawing.Point(122, 5);
            this.checkButton2.Name = "checkButton2";
            this.checkButton2.Size = new System.Drawing.Size(110, 23);
            this.checkButton2.TabIndex = 1;
            this.checkButton2.Text = "Снять выбор";
            this.checkButton2.Click += new System.EventHandler(this.checkButton2_Click);
            //
            // selectedWorkerLabelControl
            //
            this.selectedWorkerLabelControl.Location = new System.Drawing.Point(6, 37);
            this.selectedWorkerLabelControl.Name = "selectedWorkerLabelControl";
            this.selectedWorkerLabelControl.Text = "Выбрано работников:";
            //
            // tb_selectedWorker
            //
            this.tb_selectedWorker.Location = new System.Drawing.Point(126, 34);
            this.tb_selectedWorker.Name = "tb_selectedWorker";
            this.tb_selectedWorker.Properties.ReadOnly = true;
            this.tb_selectedWorker.Size = new System.Drawing.Size(50, 20);
            this.tb_selectedWorker.TabIndex = 2;
            //
            // bt_cancelAppointParticipant
            //
            this.bt_cancelAppointParticipant.Location = new System.Drawing.Point(238, 5);
            this.bt_cancelAppointParticipant.Name = "bt_cancelAppointParticipant";
            this.bt_cancelAppointParticipant.Size = new System.Drawing.Size(220, 23);
            this.bt_cancelAppointParticipant.TabIndex = 3;
            this.bt_cancelAppointParticipant.Text = "Отменить назначение работников";
            this.bt_cancelAppointParticipant.Click += new System.EventHandler(this.bt_cancelAppointParticipant_Click);
            //
            // pn_Appoint
            //
            this.pn_Appoint.Controls.Add(this.pn_AppointContainer);
            this.pn_Appoint.Controls.Add(this.appointTypeLabelControl);
            this.pn_Appoint.Controls.Add(this.cb_AppointType);
            this.pn_Appoint.Controls.Add(this.bt_Appoint);
            this.pn_Appoint.Controls.Add(this.bt_HasAppointCache);
            this.pn_Appoint.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pn_Appoint.Name = "pn_Appoint";
            this.pn_Appoint.Size = new System.Drawing.Size(1000, 96);
            this.pn_Appoint.TabIndex = 2;
            //
            // appointTypeLabelControl
            //
            this.appointTypeLabelControl.Location = new System.Drawing.Point(6, 9);
            this.appointTypeLabelControl.Name = "appointTypeLabelControl";
            this.appointTypeLabelControl.Text = "Тип назначения:";
            //
            // cb_AppointType
            //
            this.cb_AppointType.Location = new System.Drawing.Point(100, 6);
            this.cb_AppointType.Name = "cb_AppointType";
            this.cb_AppointType.Size = new System.Drawing.Size(300, 20);
            this.cb_AppointType.TabIndex = 0;
            this.cb_AppointType.EditValueChanged += new System.EventHandler(this.cb_AppointType_EditValueChanged);
            //
            // pn_AppointContainer: holds the parameters of the chosen appointment type
            //
            this.pn_AppointContainer.Location = new System.Drawing.Point(410, 2);
            this.pn_AppointContainer.Name = "pn_AppointContainer";
            this.pn_AppointContainer.Size = new System.Drawing.Size(400, 90);
            this.pn_AppointContainer.TabIndex = 1;
            //
            // bt_Appoint
            //
            this.bt_Appoint.Location = new System.Drawing.Point(6, 34);
            this.bt_Appoint.Name = "bt_Appoint";
            this.bt_Appoint.Size = new System.Drawing.Size(140, 23);
            this.bt_Appoint.TabIndex = 2;
            this.bt_Appoint.Text = "Назначить";
            this.bt_Appoint.Click += new System.EventHandler(this.bt_Appoint_Click);
            //
            // bt_HasAppointCache
            //
            this.bt_HasAppointCache.Enabled = false;
            this.bt_HasAppointCache.Location = new System.Drawing.Point(152, 34);
            this.bt_HasAppointCache.Name = "bt_HasAppointCache";
            this.bt_HasAppointCache.Size = new System.Drawing.Size(200, 23);
            this.bt_HasAppointCache.TabIndex = 3;
            this.bt_HasAppointCache.Text = "Отменить последнее действие";
            this.bt_HasAppointCache.Click += new System.EventHandler(this.bt_HasAppointCache_Click);
            //
            // WorkersPPEAppointment
            //
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.pn_Appoint);
            this.Controls.Add(this.pn_Filter);
            this.Name = "WorkersPPEAppointment";
            this.Size = new System.Drawing.Size(1000, 620);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlStations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.Utils.ToolTipController toolTipExamInfo;
        private DevExpress.XtraEditors.PanelControl pn_Filter;
        private DevExpress.XtraEditors.LabelControl positionLabelControl;
        private DevExpress.XtraEditors.LookUpEdit cb_Position;
        private DevExpress.XtraEditors.LabelControl workerRoleLabelControl;
        private DevExpress.XtraEditors.LookUpEdit workerRoleLookUpEdit;
        private DevExpress.XtraEditors.LabelControl workerSpecLabelControl;
        private DevExpress.XtraEditors.LookUpEdit workerSpecLookUpEdit;
        private DevExpress.XtraEditors.LabelControl subjectsLabelControl;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cb_subjects;
        private DevExpress.XtraEditors.RadioGroup rg_workerShowType;
        private DevExpress.XtraEditors.CheckEdit cb_onlyNeedPosition;
        private DevExpress.XtraEditors.CheckEdit cb_onlyAttachStation;
        private DevExpress.XtraEditors.CheckEdit ch_OnlyGveWorkers;
        private DevExpress.XtraEditors.CheckEdit onlyExistCertificateCheckEdit;
        private DevExpress.XtraEditors.CheckEdit noWorkerOyCheckEdit;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.PanelControl pn_Stations;
        private DevExpress.XtraGrid.GridControl gridControlStations;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewStations;
        private DevExpress.XtraGrid.Columns.GridColumn chooseGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn warningGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn stationCodeGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn stationNameGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ParticipantAppiontment;
        private DevExpress.XtraGrid.Columns.GridColumn PlacesCount;
        private DevExpress.XtraGrid.Columns.GridColumn workerCountGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn workerNeedGridColumn;
        private DevExpress.XtraEditors.PanelControl pn_StationButtons;
        private DevExpress.XtraEditors.SimpleButton button1;
        private DevExpress.XtraEditors.SimpleButton button2;
        private DevExpress.XtraEditors.SimpleButton button3;
        private DevExpress.XtraEditors.LabelControl selectedStationLabelControl;
        private DevExpress.XtraEditors.TextEdit tb_selectedStation;
        private DevExpress.XtraEditors.LabelControl appointWorkersLabelControl;
        private DevExpress.XtraEditors.TextEdit tb_AppointWorkers;
        private DevExpress.XtraEditors.LabelControl neededLabelControl;
        private DevExpress.XtraEditors.TextEdit tb_Needed;
        private DevExpress.XtraEditors.PanelControl gridPanel;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn MainColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn PositionCodeName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn PositionOnExam;
        private DevExpress.XtraTreeList.Columns.TreeListColumn AttachOnStation;
        private DevExpress.XtraTreeList.Columns.TreeListColumn workPlace;
        private DevExpress.XtraTreeList.Columns.TreeListColumn CancelAppoint;
        private DevExpress.XtraTreeList.Columns.TreeListColumn organizationRoleTreeListColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn certificateExistsTreeListColumn;
        private DevExpress.XtraEditors.PanelControl pn_infoWorker;
        private DevExpress.XtraEditors.LabelControl l_info;
        private DevExpress.XtraEditors.PanelControl pn_WorkersTop;
        private DevExpress.XtraEditors.RadioGroup rg_selectedType;
        private DevExpress.XtraEditors.TextEdit filterWorkerFioTextEdit;
        private DevExpress.XtraEditors.SimpleButton findWorkerByNameButton;
        private DevExpress.XtraEditors.PanelControl pn_WorkerButtons;
        private DevExpress.XtraEditors.SimpleButton checkButton1;
        private DevExpress.XtraEditors.SimpleButton checkButton2;
        private DevExpress.XtraEditors.LabelControl selectedWorkerLabelControl;
        private DevExpress.XtraEditors.TextEdit tb_selectedWorker;
        private DevExpress.XtraEditors.SimpleButton bt_cancelAppointParticipant;
        private DevExpress.XtraEditors.PanelControl pn_Appoint;
        private DevExpress.XtraEditors.LabelControl appointTypeLabelControl;
        private DevExpress.XtraEditors.LookUpEdit cb_AppointType;
        private DevExpress.XtraEditors.PanelControl pn_AppointContainer;
        private DevExpress.XtraEditors.SimpleButton bt_Appoint;
        private DevExpress.XtraEditors.SimpleButton bt_HasAppointCache;
    }
}
