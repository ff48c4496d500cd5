namespace RBD.Client.Forms.Controls.Planning
{
    partial class ParticipantsPPEAppointment
    {
        #region Component Designer generated code

        /// <summary>
        /// Filters on the left, subjects on the right, the appointment commands below, the
        /// participants' tree and the stations in the middle.
        /// </summary>
        private void InitializeComponent()
        {
            this.radioParticipant = new DevExpress.XtraEditors.RadioGroup();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.notAppoint = new DevExpress.XtraEditors.TextEdit();
            this.participantSelected = new DevExpress.XtraEditors.TextEdit();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.participantLimit = new DevExpress.XtraEditors.CheckEdit();
            this.checkSelectAll = new System.Windows.Forms.Button();
            this.checkUnSelect = new System.Windows.Forms.Button();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.radioGroupType = new DevExpress.XtraEditors.RadioGroup();
            this.cb_Subjects = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.bt_HasAppointCache = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.cb_ExamDates = new DevExpress.XtraEditors.LookUpEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ppeLimit = new DevExpress.XtraEditors.CheckEdit();
            this.radioPPE = new DevExpress.XtraEditors.RadioGroup();
            this.label11 = new System.Windows.Forms.Label();
            this.ppePlaceFree = new DevExpress.XtraEditors.TextEdit();
            this.ppeNeedPlace = new DevExpress.XtraEditors.TextEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.participantsPPEAppointmentControl11 = new RBD.Client.Forms.Controls.ControlCommon.ParticipantsPPEAppointmentControl();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.r_subjectList = new DevExpress.XtraEditors.RadioGroup();
            this.dockPanel2 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.label5 = new System.Windows.Forms.Label();
            this.addonPPEFilter = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.cb_selectorType = new DevExpress.XtraEditors.RadioGroup();
            this.dockPanel3 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel3_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.panel6 = new DevExpress.XtraEditors.PanelControl();
            this.bt_cancelAppointParticipant = new System.Windows.Forms.Button();
            this.checkButton1 = new System.Windows.Forms.Button();
            this.checkButton2 = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pn_mainPanel = new DevExpress.XtraEditors.PanelControl();
            this.cb_AppointType = new DevExpress.XtraEditors.LookUpEdit();
            this.p_AppointType = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.p_AppointButtons = new DevExpress.XtraEditors.PanelControl();
            this.bt_cancelAppointPPE = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.pn_infoParticipant = new RBD.Client.Forms.Controls.ControlCommon.TransparentPanel();
            this.l_info = new DevExpress.XtraEditors.LabelControl();
            this.pn_infoStation = new RBD.Client.Forms.Controls.ControlCommon.TransparentPanel();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.pn_FilterChange = new RBD.Client.Forms.Controls.ControlCommon.TransparentPanel();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.pn_SpesialFilter = new DevExpress.XtraEditors.PanelControl();
            this.treeList2 = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemHyperLinkEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.tbAppoint = new DevExpress.XtraEditors.TextEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tbTotal = new DevExpress.XtraEditors.TextEdit();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl8 = new DevExpress.XtraEditors.PanelControl();
            this.gbExamFormaCode = new System.Windows.Forms.GroupBox();
            this.panelControl9 = new DevExpress.XtraEditors.PanelControl();
            this.lookUpExamFormat = new DevExpress.XtraEditors.LookUpEdit();
            this.onlyGiaAllowedCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList2)).BeginInit();
            this.SuspendLayout();
            //
            // dockManager1
            //
            this.dockManager1.Form = this;
            this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] { this.dockPanel1, this.dockPanel2, this.dockPanel3 });
            this.dockManager1.ActivePanelChanged += new DevExpress.XtraBars.Docking.ActivePanelChangedEventHandler(this.dockManager_ActivePanelChanged);
            //
            // dockPanel1
            //
            this.dockPanel1.Controls.Add(this.dockPanel1_Container);
            this.dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.Size = new System.Drawing.Size(300, 500);
            this.dockPanel1.Text = "Параметры распределения";
            //
            // dockPanel1_Container
            //
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            //
            // dockPanel2
            //
            this.dockPanel2.Controls.Add(this.dockPanel2_Container);
            this.dockPanel2.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockPanel2.Name = "dockPanel2";
            this.dockPanel2.Size = new System.Drawing.Size(260, 229);
            this.dockPanel2.Text = "Предметы";
            //
            // dockPanel2_Container
            //
            this.dockPanel2_Container.Name = "dockPanel2_Container";
            //
            // dockPanel3
            //
            this.dockPanel3.Controls.Add(this.dockPanel3_Container);
            this.dockPanel3.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.dockPanel3.Name = "dockPanel3";
            this.dockPanel3.Size = new System.Drawing.Size(900, 120);
            this.dockPanel3.Text = "Распределение";
            //
            // dockPanel3_Container
            //
            this.dockPanel3_Container.Name = "dockPanel3_Container";
            this.dockPanel1_Container.Controls.Add(this.onlyGiaAllowedCheckEdit);
            this.dockPanel1_Container.Controls.Add(this.gbExamFormaCode);
            this.dockPanel1_Container.Controls.Add(this.groupBox2);
            this.dockPanel1_Container.Controls.Add(this.groupBox1);
            //
            // groupBox1
            //
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(300, 150);
            this.groupBox1.Text = "ППЭ";
            this.groupBox1.Controls.Add(this.radioPPE);
            this.groupBox1.Controls.Add(this.ppeLimit);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.ppePlaceFree);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.ppeNeedPlace);
            //
            // radioPPE
            //
            this.radioPPE.Name = "radioPPE";
            this.radioPPE.Location = new System.Drawing.Point(6, 18);
            this.radioPPE.Size = new System.Drawing.Size(285, 70);
            this.radioPPE.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Без отбора"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Все ППЭ"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Только свободные"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "Только с распределёнными")});
            //
            // ppeLimit
            //
            this.ppeLimit.Name = "ppeLimit";
            this.ppeLimit.Location = new System.Drawing.Point(6, 92);
            this.ppeLimit.Size = new System.Drawing.Size(285, 19);
            this.ppeLimit.Properties.Caption = "Учитывать вместимость ППЭ";
            //
            // label11
            //
            this.label11.Name = "label11";
            this.label11.Location = new System.Drawing.Point(6, 118);
            this.label11.Size = new System.Drawing.Size(120, 20);
            this.label11.Text = "Свободных мест:";
            //
            // ppePlaceFree
            //
            this.ppePlaceFree.Name = "ppePlaceFree";
            this.ppePlaceFree.Location = new System.Drawing.Point(128, 115);
            this.ppePlaceFree.Size = new System.Drawing.Size(50, 20);
            this.ppePlaceFree.Properties.ReadOnly = true;
            //
            // label8
            //
            this.label8.Name = "label8";
            this.label8.Location = new System.Drawing.Point(182, 118);
            this.label8.Size = new System.Drawing.Size(60, 20);
            this.label8.Text = "Нужно:";
            //
            // ppeNeedPlace
            //
            this.ppeNeedPlace.Name = "ppeNeedPlace";
            this.ppeNeedPlace.Location = new System.Drawing.Point(240, 115);
            this.ppeNeedPlace.Size = new System.Drawing.Size(50, 20);
            this.ppeNeedPlace.Properties.ReadOnly = true;
            //
            // groupBox2
            //
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(300, 150);
            this.groupBox2.Text = "Участники";
            this.groupBox2.Controls.Add(this.radioParticipant);
            this.groupBox2.Controls.Add(this.participantLimit);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.notAppoint);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.participantSelected);
            //
            // radioParticipant
            //
            this.radioParticipant.Name = "radioParticipant";
            this.radioParticipant.Location = new System.Drawing.Point(6, 18);
            this.radioParticipant.Size = new System.Drawing.Size(285, 70);
            this.radioParticipant.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Все участники"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Нераспределённые"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Распределённые")});
            //
            // participantLimit
            //
            this.participantLimit.Name = "participantLimit";
            this.participantLimit.Location = new System.Drawing.Point(6, 92);
            this.participantLimit.Size = new System.Drawing.Size(285, 19);
            this.participantLimit.Properties.Caption = "Только участники выбранных МСУ/АТЕ";
            //
            // label3
            //
            this.label3.Name = "label3";
            this.label3.Location = new System.Drawing.Point(6, 118);
            this.label3.Size = new System.Drawing.Size(120, 20);
            this.label3.Text = "Не распределено:";
            //
            // notAppoint
            //
            this.notAppoint.Name = "notAppoint";
            this.notAppoint.Location = new System.Drawing.Point(128, 115);
            this.notAppoint.Size = new System.Drawing.Size(50, 20);
            this.notAppoint.Properties.ReadOnly = true;
            //
            // label2
            //
            this.label2.Name = "label2";
            this.label2.Location = new System.Drawing.Point(182, 118);
            this.label2.Size = new System.Drawing.Size(60, 20);
            this.label2.Text = "Выбрано:";
            //
            // participantSelected
            //
            this.participantSelected.Name = "participantSelected";
            this.participantSelected.Location = new System.Drawing.Point(240, 115);
            this.participantSelected.Size = new System.Drawing.Size(50, 20);
            this.participantSelected.Properties.ReadOnly = true;
            //
            // gbExamFormaCode
            //
            this.gbExamFormaCode.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbExamFormaCode.Name = "gbExamFormaCode";
            this.gbExamFormaCode.Size = new System.Drawing.Size(300, 50);
            this.gbExamFormaCode.Text = "Формат экзамена";
            this.gbExamFormaCode.Controls.Add(this.panelControl9);
            //
            // panelControl9
            //
            this.panelControl9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl9.Name = "panelControl9";
            this.panelControl9.Controls.Add(this.lookUpExamFormat);
            //
            // lookUpExamFormat
            //
            this.lookUpExamFormat.Name = "lookUpExamFormat";
            this.lookUpExamFormat.Location = new System.Drawing.Point(4, 4);
            this.lookUpExamFormat.Size = new System.Drawing.Size(280, 20);
            //
            // onlyGiaAllowedCheckEdit
            //
            this.onlyGiaAllowedCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.onlyGiaAllowedCheckEdit.Name = "onlyGiaAllowedCheckEdit";
            this.onlyGiaAllowedCheckEdit.Properties.Caption = "Только допущенные к ГИА";
            this.dockPanel2_Container.Controls.Add(this.r_subjectList);
            this.dockPanel2_Container.Controls.Add(this.panelControl1);
            this.dockPanel2_Container.Controls.Add(this.pn_SpesialFilter);
            //
            // pn_SpesialFilter
            //
            this.pn_SpesialFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.pn_SpesialFilter.Name = "pn_SpesialFilter";
            this.pn_SpesialFilter.Size = new System.Drawing.Size(260, 29);
            this.pn_SpesialFilter.Controls.Add(this.label5);
            this.pn_SpesialFilter.Controls.Add(this.cb_selectorType);
            this.pn_SpesialFilter.Controls.Add(this.addonPPEFilter);
            //
            // label5
            //
            this.label5.Name = "label5";
            this.label5.Location = new System.Drawing.Point(2, 6);
            this.label5.Size = new System.Drawing.Size(40, 20);
            this.label5.Text = "ППЭ:";
            //
            // cb_selectorType
            //
            this.cb_selectorType.Name = "cb_selectorType";
            this.cb_selectorType.Location = new System.Drawing.Point(42, 3);
            this.cb_selectorType.Size = new System.Drawing.Size(100, 22);
            this.cb_selectorType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "МСУ"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "АТЕ")});
            //
            // addonPPEFilter
            //
            this.addonPPEFilter.Name = "addonPPEFilter";
            this.addonPPEFilter.Location = new System.Drawing.Point(146, 3);
            this.addonPPEFilter.Size = new System.Drawing.Size(110, 22);
            //
            // panelControl1
            //
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(260, 56);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.cb_Subjects);
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.cb_ExamDates);
            //
            // labelControl3
            //
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Location = new System.Drawing.Point(4, 6);
            this.labelControl3.Size = new System.Drawing.Size(80, 14);
            this.labelControl3.Text = "Доп. предмет:";
            //
            // cb_Subjects
            //
            this.cb_Subjects.Name = "cb_Subjects";
            this.cb_Subjects.Location = new System.Drawing.Point(88, 3);
            this.cb_Subjects.Size = new System.Drawing.Size(166, 20);
            this.cb_Subjects.EditValueChanged += new System.EventHandler(this.cb_Subjects_EditValueChanged);
            //
            // labelControl4
            //
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Location = new System.Drawing.Point(4, 32);
            this.labelControl4.Size = new System.Drawing.Size(80, 14);
            this.labelControl4.Text = "Дата:";
            //
            // cb_ExamDates
            //
            this.cb_ExamDates.Name = "cb_ExamDates";
            this.cb_ExamDates.Location = new System.Drawing.Point(88, 29);
            this.cb_ExamDates.Size = new System.Drawing.Size(166, 20);
            //
            // r_subjectList
            //
            this.r_subjectList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.r_subjectList.Name = "r_subjectList";
            this.dockPanel3_Container.Controls.Add(this.p_AppointType);
            this.dockPanel3_Container.Controls.Add(this.panel6);
            this.dockPanel3_Container.Controls.Add(this.groupBox3);
            this.dockPanel3_Container.Controls.Add(this.p_AppointButtons);
            //
            // p_AppointButtons
            //
            this.p_AppointButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.p_AppointButtons.Name = "p_AppointButtons";
            this.p_AppointButtons.Size = new System.Drawing.Size(250, 100);
            this.p_AppointButtons.Controls.Add(this.simpleButton1);
            this.p_AppointButtons.Controls.Add(this.bt_HasAppointCache);
            this.p_AppointButtons.Controls.Add(this.bt_cancelAppointParticipant);
            this.p_AppointButtons.Controls.Add(this.bt_cancelAppointPPE);
            //
            // simpleButton1
            //
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Location = new System.Drawing.Point(6, 4);
            this.simpleButton1.Size = new System.Drawing.Size(238, 23);
            this.simpleButton1.Text = "Распределить";
            this.simpleButton1.Click += new System.EventHandler(this.checkButton3_CheckedChanged);
            //
            // bt_HasAppointCache
            //
            this.bt_HasAppointCache.Name = "bt_HasAppointCache";
            this.bt_HasAppointCache.Location = new System.Drawing.Point(6, 30);
            this.bt_HasAppointCache.Size = new System.Drawing.Size(238, 23);
            this.bt_HasAppointCache.Text = "Отменить последнее действие";
            this.bt_HasAppointCache.Click += new System.EventHandler(this.simpleButton3_Click);
            this.bt_HasAppointCache.Enabled = false;
            //
            // bt_cancelAppointParticipant
            //
            this.bt_cancelAppointParticipant.Name = "bt_cancelAppointParticipant";
            this.bt_cancelAppointParticipant.Location = new System.Drawing.Point(6, 56);
            this.bt_cancelAppointParticipant.Size = new System.Drawing.Size(238, 23);
            this.bt_cancelAppointParticipant.Text = "Отменить распределение участников";
            this.bt_cancelAppointParticipant.Click += new System.EventHandler(this.cancelAppointParticipant_Click);
            //
            // bt_cancelAppointPPE
            //
            this.bt_cancelAppointPPE.Name = "bt_cancelAppointPPE";
            this.bt_cancelAppointPPE.Location = new System.Drawing.Point(6, 82);
            this.bt_cancelAppointPPE.Size = new System.Drawing.Size(238, 23);
            this.bt_cancelAppointPPE.Text = "Отменить распределение в ППЭ";
            this.bt_cancelAppointPPE.Click += new System.EventHandler(this.cancelAppointPPE_Click);
            //
            // groupBox3
            //
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(170, 100);
            this.groupBox3.Text = "Итого";
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.tbTotal);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.tbAppoint);
            //
            // label6
            //
            this.label6.Name = "label6";
            this.label6.Location = new System.Drawing.Point(6, 22);
            this.label6.Size = new System.Drawing.Size(90, 20);
            this.label6.Text = "Всего:";
            //
            // tbTotal
            //
            this.tbTotal.Name = "tbTotal";
            this.tbTotal.Location = new System.Drawing.Point(100, 19);
            this.tbTotal.Size = new System.Drawing.Size(60, 20);
            this.tbTotal.Properties.ReadOnly = true;
            //
            // label7
            //
            this.label7.Name = "label7";
            this.label7.Location = new System.Drawing.Point(6, 48);
            this.label7.Size = new System.Drawing.Size(90, 20);
            this.label7.Text = "Распределено:";
            //
            // tbAppoint
            //
            this.tbAppoint.Name = "tbAppoint";
            this.tbAppoint.Location = new System.Drawing.Point(100, 45);
            this.tbAppoint.Size = new System.Drawing.Size(60, 20);
            this.tbAppoint.Properties.ReadOnly = true;
            //
            // panel6
            //
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(480, 30);
            this.panel6.Controls.Add(this.labelControl1);
            this.panel6.Controls.Add(this.cb_AppointType);
            //
            // labelControl1
            //
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Location = new System.Drawing.Point(6, 8);
            this.labelControl1.Size = new System.Drawing.Size(110, 14);
            this.labelControl1.Text = "Тип распределения:";
            //
            // cb_AppointType
            //
            this.cb_AppointType.Name = "cb_AppointType";
            this.cb_AppointType.Location = new System.Drawing.Point(120, 5);
            this.cb_AppointType.Size = new System.Drawing.Size(340, 20);
            this.cb_AppointType.EditValueChanged += new System.EventHandler(this.cb_AppointType_EditValueChanged);
            //
            // p_AppointType
            //
            this.p_AppointType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_AppointType.Name = "p_AppointType";
            //
            // pn_mainPanel
            //
            this.pn_mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pn_mainPanel.Name = "pn_mainPanel";
            this.pn_mainPanel.Controls.Add(this.panel1);
            //
            // panel1
            //
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.panel1.Controls.Add(this.splitContainer1);
            //
            // splitContainer1
            //
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.SplitterDistance = 320;
            this.splitContainer1.Panel1.Controls.Add(this.pn_infoParticipant);
            this.splitContainer1.Panel1.Controls.Add(this.treeList2);
            this.splitContainer1.Panel1.Controls.Add(this.panelControl2);
            this.splitContainer1.Panel2.Controls.Add(this.pn_infoStation);
            this.splitContainer1.Panel2.Controls.Add(this.participantsPPEAppointmentControl11);
            this.splitContainer1.Panel2.Controls.Add(this.panelControl4);
            //
            // panelControl2
            //
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(320, 58);
            this.panelControl2.Controls.Add(this.radioGroupType);
            this.panelControl2.Controls.Add(this.checkButton1);
            this.panelControl2.Controls.Add(this.checkButton2);
            //
            // radioGroupType
            //
            this.radioGroupType.Name = "radioGroupType";
            this.radioGroupType.Location = new System.Drawing.Point(4, 2);
            this.radioGroupType.Size = new System.Drawing.Size(310, 24);
            this.radioGroupType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "По ОО"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "По классам"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Списком участников")});
            //
            // checkButton1
            //
            this.checkButton1.Name = "checkButton1";
            this.checkButton1.Location = new System.Drawing.Point(4, 30);
            this.checkButton1.Size = new System.Drawing.Size(110, 23);
            this.checkButton1.Text = "Выбрать всех";
            this.checkButton1.Click += new System.EventHandler(this.checkButton1_CheckedChanged);
            //
            // checkButton2
            //
            this.checkButton2.Name = "checkButton2";
            this.checkButton2.Location = new System.Drawing.Point(118, 30);
            this.checkButton2.Size = new System.Drawing.Size(110, 23);
            this.checkButton2.Text = "Снять выбор";
            this.checkButton2.Click += new System.EventHandler(this.checkButton2_CheckedChanged);
            //
            // treeList2
            //
            this.treeList2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList2.Name = "treeList2";
            this.treeList2.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.treeListColumn5, this.treeListColumn6, this.treeListColumn7, this.treeListColumn8 });
            this.treeList2.OptionsBehavior.Editable = false;
            this.treeList2.OptionsView.ShowCheckBoxes = true;
            this.treeList2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repositoryItemHyperLinkEdit2 });
            this.treeList2.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeList2_AfterCheckNode);
            this.treeList2.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(this.treeList2_AfterExpand);
            this.treeList2.BeforeCheckNode += new DevExpress.XtraTreeList.CheckNodeEventHandler(this.treeList2_BeforeCheckNode);
            this.treeList2.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.treeList2_CustomDrawNodeCell);
            this.treeList2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeList2_MouseDown);
            this.treeList2.MouseLeave += new System.EventHandler(this.treeList2_MouseLeave);
            this.treeList2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeList2_MouseMove);
            //
            // treeListColumn5
            //
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.Caption = "Наименование";
            this.treeListColumn5.FieldName = "Fio";
            this.treeListColumn5.VisibleIndex = 0;
            this.treeListColumn5.Width = 220;
            //
            // treeListColumn6
            //
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.Caption = "Всего";
            this.treeListColumn6.FieldName = "Всего";
            this.treeListColumn6.VisibleIndex = 1;
            this.treeListColumn6.Width = 60;
            //
            // treeListColumn7
            //
            this.treeListColumn7.Name = "treeListColumn7";
            this.treeListColumn7.Caption = "Не распределено";
            this.treeListColumn7.FieldName = "Не распределено";
            this.treeListColumn7.VisibleIndex = 2;
            this.treeListColumn7.Width = 90;
            //
            // treeListColumn8
            //
            this.treeListColumn8.Name = "treeListColumn8";
            this.treeListColumn8.Caption = "Код ППЭ";
            this.treeListColumn8.FieldName = "Код ППЭ";
            this.treeListColumn8.VisibleIndex = 3;
            this.treeListColumn8.Width = 90;
            this.treeListColumn8.ColumnEdit = this.repositoryItemHyperLinkEdit2;
            //
            // repositoryItemHyperLinkEdit2
            //
            this.repositoryItemHyperLinkEdit2.Name = "repositoryItemHyperLinkEdit2";
            //
            // pn_infoParticipant
            //
            this.pn_infoParticipant.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pn_infoParticipant.Name = "pn_infoParticipant";
            this.pn_infoParticipant.Visible = false;
            this.pn_infoParticipant.Controls.Add(this.l_info);
            //
            // l_info
            //
            this.l_info.Name = "l_info";
            this.l_info.Location = new System.Drawing.Point(20, 20);
            this.l_info.Size = new System.Drawing.Size(300, 14);
            this.l_info.Text = "Нет данных";
            //
            // pn_infoStation
            //
            this.pn_infoStation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pn_infoStation.Name = "pn_infoStation";
            this.pn_infoStation.Visible = false;
            this.pn_infoStation.Controls.Add(this.labelControl2);
            //
            // labelControl2
            //
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Location = new System.Drawing.Point(20, 20);
            this.labelControl2.Size = new System.Drawing.Size(300, 14);
            this.labelControl2.Text = "Нет данных";
            //
            // pn_FilterChange
            //
            this.pn_FilterChange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pn_FilterChange.Name = "pn_FilterChange";
            this.pn_FilterChange.Visible = false;
            this.pn_FilterChange.Controls.Add(this.labelControl5);
            //
            // labelControl5
            //
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Location = new System.Drawing.Point(20, 20);
            this.labelControl5.Size = new System.Drawing.Size(300, 14);
            this.labelControl5.Text = "Параметры поиска изменены. Нажмите «Найти».";
            //
            // panelControl4
            //
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(500, 32);
            this.panelControl4.Controls.Add(this.checkSelectAll);
            this.panelControl4.Controls.Add(this.checkUnSelect);
            //
            // checkSelectAll
            //
            this.checkSelectAll.Name = "checkSelectAll";
            this.checkSelectAll.Location = new System.Drawing.Point(4, 4);
            this.checkSelectAll.Size = new System.Drawing.Size(110, 23);
            this.checkSelectAll.Text = "Выбрать все ППЭ";
            this.checkSelectAll.Click += new System.EventHandler(this.checkSelectAll_CheckedChanged);
            //
            // checkUnSelect
            //
            this.checkUnSelect.Name = "checkUnSelect";
            this.checkUnSelect.Location = new System.Drawing.Point(118, 4);
            this.checkUnSelect.Size = new System.Drawing.Size(110, 23);
            this.checkUnSelect.Text = "Снять выбор";
            this.checkUnSelect.Click += new System.EventHandler(this.checkUnSelect_CheckedChanged);
            //
            // participantsPPEAppointmentControl11
            //
            this.participantsPPEAppointmentControl11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.participantsPPEAppointmentControl11.Name = "participantsPPEAppointmentControl11";
            //
            // toolTipController1
            //
            this.toolTipController1.CalcSize += new DevExpress.Utils.ToolTipControllerCalcSizeEventHandler(this.toolTipController1_CalcSize);
            //
            // ParticipantsPPEAppointment
            //
            this.Controls.Add(this.pn_FilterChange);
            this.Controls.Add(this.pn_mainPanel);
            this.Controls.Add(this.dockPanel2);
            this.Controls.Add(this.dockPanel1);
            this.Controls.Add(this.dockPanel3);
            this.Name = "ParticipantsPPEAppointment";
            this.Size = new System.Drawing.Size(1100, 700);
            this.Load += new System.EventHandler(this.ParticipantsPPEAppointment_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
