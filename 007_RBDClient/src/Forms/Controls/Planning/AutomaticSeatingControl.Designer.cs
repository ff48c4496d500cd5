namespace RBD.Client.Forms.Controls.Planning
{
    partial class AutomaticSeatingControl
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
            System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ApplayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.отменитьРассадкуВыбранныхППЭToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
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
            this.cb_ShowWithUnappointedOnly = new DevExpress.XtraEditors.CheckEdit();
            this.pnAction = new DevExpress.XtraEditors.PanelControl();
            this.manualSeatingSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.bt_unappointedparticipants = new DevExpress.XtraEditors.SimpleButton();
            this.bt_ApplyAppointing = new DevExpress.XtraEditors.SimpleButton();
            this.bt_CancelAppointing = new DevExpress.XtraEditors.DropDownButton();
            this.xtraTabControl2 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.paramsParentPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.automaticSeatingParametersStandardAndVoiceControl1 = new AutomaticSeatingParametersStandardAndVoiceControl();
            this.automaticSeatingParametersVoiceControl1 = new AutomaticSeatingParametersVoiceControl();
            this.automaticSeatingParametersControl1 = new AutomaticSeatingParametersControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControlAppointing = new DevExpress.XtraGrid.GridControl();
            this.gridViewAppointing = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.choose = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cb_choose = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.FStationCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.FStationName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.fSubjects = new DevExpress.XtraGrid.Columns.GridColumn();
            this.fParticipantsAppointed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.fLimitedParticipantsAppointed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.fAuditoriumsAppointed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.fOrganizersAppointed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.fParticipantsUnseated = new DevExpress.XtraGrid.Columns.GridColumn();
            this.seatingDateGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.maxQueueNumberGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.waveList = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.label1 = new System.Windows.Forms.Label();
            this.checkButton1 = new System.Windows.Forms.Button();
            this.checkButton2 = new System.Windows.Forms.Button();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.bt_cancelAppointParticipant = new System.Windows.Forms.Button();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            this.lookUpEdit1 = new DevExpress.XtraEditors.LookUpEdit();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.toolTipExamInfo = new DevExpress.Utils.ToolTipController(this.components);
            contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ShowWithUnappointedOnly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnAction)).BeginInit();
            this.pnAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).BeginInit();
            this.xtraTabControl2.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paramsParentPanelControl)).BeginInit();
            this.paramsParentPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAppointing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAppointing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_choose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.waveList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.ApplayToolStripMenuItem,
            this.toolStripMenuItem2,
            this.toolStripSeparator1,
            this.отменитьРассадкуВыбранныхППЭToolStripMenuItem});
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new System.Drawing.Size(283, 98);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(282, 22);
            this.toolStripMenuItem1.Text = "Проверить возможность рассадки";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // ApplayToolStripMenuItem
            // 
            this.ApplayToolStripMenuItem.Name = "ApplayToolStripMenuItem";
            this.ApplayToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.ApplayToolStripMenuItem.Text = "Выполнить рассадку выбранных ППЭ";
            this.ApplayToolStripMenuItem.Click += new System.EventHandler(this.выполнитьРассадкуToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(282, 22);
            this.toolStripMenuItem2.Text = "Ручная рассадка";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(279, 6);
            // 
            // отменитьРассадкуВыбранныхППЭToolStripMenuItem
            // 
            this.отменитьРассадкуВыбранныхППЭToolStripMenuItem.Name = "отменитьРассадкуВыбранныхППЭToolStripMenuItem";
            this.отменитьРассадкуВыбранныхППЭToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.отменитьРассадкуВыбранныхППЭToolStripMenuItem.Text = "Отменить рассадку выбранных ППЭ";
            this.отменитьРассадкуВыбранныхППЭToolStripMenuItem.Click += new System.EventHandler(this.отменитьРассадкуВыбранныхППЭToolStripMenuItem_Click);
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
            // cb_ShowWithUnappointedOnly
            // 
            this.cb_ShowWithUnappointedOnly.Dock = System.Windows.Forms.DockStyle.Top;
            this.cb_ShowWithUnappointedOnly.Location = new System.Drawing.Point(0, 0);
            this.cb_ShowWithUnappointedOnly.Name = "cb_ShowWithUnappointedOnly";
            this.cb_ShowWithUnappointedOnly.Properties.Caption = "Показать только ППЭ с невыполненной рассадкой";
            this.cb_ShowWithUnappointedOnly.Size = new System.Drawing.Size(810, 19);
            this.cb_ShowWithUnappointedOnly.TabIndex = 6;
            // 
            // pnAction
            // 
            this.pnAction.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnAction.Controls.Add(this.manualSeatingSimpleButton);
            this.pnAction.Controls.Add(this.bt_unappointedparticipants);
            this.pnAction.Controls.Add(this.bt_ApplyAppointing);
            this.pnAction.Controls.Add(this.bt_CancelAppointing);
            this.pnAction.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnAction.Location = new System.Drawing.Point(0, 653);
            this.pnAction.Name = "pnAction";
            this.pnAction.Size = new System.Drawing.Size(810, 29);
            this.pnAction.TabIndex = 5;
            this.pnAction.Click += new System.EventHandler(this.pnAction_Click);
            // 
            // manualSeatingSimpleButton
            // 
            this.manualSeatingSimpleButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.manualSeatingSimpleButton.Location = new System.Drawing.Point(548, 0);
            this.manualSeatingSimpleButton.Name = "manualSeatingSimpleButton";
            this.manualSeatingSimpleButton.Size = new System.Drawing.Size(104, 29);
            this.manualSeatingSimpleButton.TabIndex = 6;
            this.manualSeatingSimpleButton.Text = "Ручная рассадка";
            this.manualSeatingSimpleButton.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // bt_unappointedparticipants
            // 
            this.bt_unappointedparticipants.Dock = System.Windows.Forms.DockStyle.Right;
            this.bt_unappointedparticipants.Location = new System.Drawing.Point(652, 0);
            this.bt_unappointedparticipants.Name = "bt_unappointedparticipants";
            this.bt_unappointedparticipants.Size = new System.Drawing.Size(158, 29);
            this.bt_unappointedparticipants.TabIndex = 5;
            this.bt_unappointedparticipants.Text = "Нерассаженные участники";
            this.bt_unappointedparticipants.Click += new System.EventHandler(this.bt_unappointedparticipants_Click);
            // 
            // bt_ApplyAppointing
            // 
            this.bt_ApplyAppointing.Dock = System.Windows.Forms.DockStyle.Left;
            this.bt_ApplyAppointing.Location = new System.Drawing.Point(135, 0);
            this.bt_ApplyAppointing.Name = "bt_ApplyAppointing";
            this.bt_ApplyAppointing.Size = new System.Drawing.Size(126, 29);
            this.bt_ApplyAppointing.TabIndex = 4;
            this.bt_ApplyAppointing.Text = "Выполнить рассадку";
            this.bt_ApplyAppointing.Click += new System.EventHandler(this.bt_ApplyAppointing_Click);
            // 
            // bt_CancelAppointing
            // 
            this.bt_CancelAppointing.Dock = System.Windows.Forms.DockStyle.Left;
            this.bt_CancelAppointing.Location = new System.Drawing.Point(0, 0);
            this.bt_CancelAppointing.Name = "bt_CancelAppointing";
            this.bt_CancelAppointing.Size = new System.Drawing.Size(135, 29);
            this.bt_CancelAppointing.TabIndex = 7;
            this.bt_CancelAppointing.Text = "Отменить рассадку";
            this.bt_CancelAppointing.Click += new System.EventHandler(this.dropDownButton1_Click);
            // 
            // xtraTabControl2
            // 
            this.xtraTabControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.xtraTabControl2.Location = new System.Drawing.Point(0, 19);
            this.xtraTabControl2.Name = "xtraTabControl2";
            this.xtraTabControl2.SelectedTabPage = this.xtraTabPage3;
            this.xtraTabControl2.Size = new System.Drawing.Size(810, 232);
            this.xtraTabControl2.TabIndex = 9;
            this.xtraTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage3});
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.paramsParentPanelControl);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(801, 201);
            this.xtraTabPage3.Text = "Параметры выполнения рассадки";
            // 
            // paramsParentPanelControl
            // 
            this.paramsParentPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.paramsParentPanelControl.Controls.Add(this.automaticSeatingParametersStandardAndVoiceControl1);
            this.paramsParentPanelControl.Controls.Add(this.automaticSeatingParametersVoiceControl1);
            this.paramsParentPanelControl.Controls.Add(this.automaticSeatingParametersControl1);
            this.paramsParentPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paramsParentPanelControl.Location = new System.Drawing.Point(0, 0);
            this.paramsParentPanelControl.Name = "paramsParentPanelControl";
            this.paramsParentPanelControl.Padding = new System.Windows.Forms.Padding(5);
            this.paramsParentPanelControl.Size = new System.Drawing.Size(801, 201);
            this.paramsParentPanelControl.TabIndex = 12;
            // 
            // automaticSeatingParametersStandardAndVoiceControl1
            // 
            this.automaticSeatingParametersStandardAndVoiceControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.automaticSeatingParametersStandardAndVoiceControl1.Location = new System.Drawing.Point(5, 201);
            this.automaticSeatingParametersStandardAndVoiceControl1.Name = "automaticSeatingParametersStandardAndVoiceControl1";
            this.automaticSeatingParametersStandardAndVoiceControl1.Size = new System.Drawing.Size(791, 53);
            this.automaticSeatingParametersStandardAndVoiceControl1.TabIndex = 2;
            // 
            // automaticSeatingParametersVoiceControl1
            // 
            this.automaticSeatingParametersVoiceControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.automaticSeatingParametersVoiceControl1.Location = new System.Drawing.Point(5, 160);
            this.automaticSeatingParametersVoiceControl1.Name = "automaticSeatingParametersVoiceControl1";
            this.automaticSeatingParametersVoiceControl1.Size = new System.Drawing.Size(791, 52);
            this.automaticSeatingParametersVoiceControl1.TabIndex = 1;
            // 
            // automaticSeatingParametersControl1
            // 
            this.automaticSeatingParametersControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.automaticSeatingParametersControl1.Location = new System.Drawing.Point(5, 5);
            this.automaticSeatingParametersControl1.Name = "automaticSeatingParametersControl1";
            this.automaticSeatingParametersControl1.Size = new System.Drawing.Size(791, 155);
            this.automaticSeatingParametersControl1.TabIndex = 0;
            // 
            // gridView1
            // 
            this.gridView1.Name = "gridView1";
            // 
            // gridControlAppointing
            // 
            this.gridControlAppointing.ContextMenuStrip = contextMenuStrip1;
            this.gridControlAppointing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlAppointing.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlAppointing.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControlAppointing.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlAppointing.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlAppointing.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlAppointing.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            gridLevelNode1.RelationName = "Level1";
            this.gridControlAppointing.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridControlAppointing.Location = new System.Drawing.Point(0, 23);
            this.gridControlAppointing.MainView = this.gridViewAppointing;
            this.gridControlAppointing.Name = "gridControlAppointing";
            this.gridControlAppointing.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cb_choose,
            this.waveList,
            this.repositoryItemHyperLinkEdit1});
            this.gridControlAppointing.Size = new System.Drawing.Size(810, 379);
            this.gridControlAppointing.TabIndex = 3;
            this.gridControlAppointing.UseEmbeddedNavigator = true;
            this.gridControlAppointing.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAppointing,
            this.gridView3});
            // 
            // gridViewAppointing
            // 
            this.gridViewAppointing.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewAppointing.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewAppointing.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewAppointing.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewAppointing.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewAppointing.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewAppointing.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewAppointing.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewAppointing.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewAppointing.Appearance.OddRow.Options.UseImage = true;
            this.gridViewAppointing.Appearance.Row.Options.UseBackColor = true;
            this.gridViewAppointing.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewAppointing.Appearance.Row.Options.UseImage = true;
            this.gridViewAppointing.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewAppointing.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewAppointing.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewAppointing.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewAppointing.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewAppointing.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewAppointing.ColumnPanelRowHeight = 35;
            this.gridViewAppointing.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.choose,
            this.FStationCode,
            this.FStationName,
            this.fSubjects,
            this.fParticipantsAppointed,
            this.fLimitedParticipantsAppointed,
            this.fAuditoriumsAppointed,
            this.fOrganizersAppointed,
            this.fParticipantsUnseated,
            this.seatingDateGridColumn,
            this.maxQueueNumberGridColumn,
            this.gridColumn9});
            this.gridViewAppointing.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewAppointing.DetailHeight = 390;
            this.gridViewAppointing.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewAppointing.GridControl = this.gridControlAppointing;
            this.gridViewAppointing.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewAppointing.Name = "gridViewAppointing";
            this.gridViewAppointing.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewAppointing.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewAppointing.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridViewAppointing.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewAppointing.OptionsFilter.AllowFilterEditor = false;
            this.gridViewAppointing.OptionsMenu.EnableColumnMenu = false;
            this.gridViewAppointing.OptionsMenu.EnableFooterMenu = false;
            this.gridViewAppointing.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewAppointing.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewAppointing.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewAppointing.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewAppointing.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewAppointing.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.gridViewAppointing.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewAppointing.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewAppointing.OptionsView.ShowDetailButtons = false;
            this.gridViewAppointing.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridViewAppointing.OptionsView.ShowGroupPanel = false;
            this.gridViewAppointing.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridViewAppointing.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.FStationCode, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewAppointing.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridViewAppointing_RowClick_1);
            this.gridViewAppointing.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewAppointing_CustomDrawCell);
            this.gridViewAppointing.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridViewAppointing_CustomRowCellEdit);
            this.gridViewAppointing.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridViewAppointing_MouseMove);
            this.gridViewAppointing.MouseLeave += new System.EventHandler(this.gridViewAppointing_MouseLeave);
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
            this.choose.OptionsColumn.AllowEdit = false;
            this.choose.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.choose.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.choose.Visible = true;
            this.choose.VisibleIndex = 0;
            this.choose.Width = 62;
            // 
            // cb_choose
            // 
            this.cb_choose.AutoHeight = false;
            this.cb_choose.Name = "cb_choose";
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
            this.FStationCode.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.FStationCode.FieldName = "StationCode";
            this.FStationCode.MaxWidth = 100;
            this.FStationCode.Name = "FStationCode";
            this.FStationCode.OptionsColumn.AllowEdit = false;
            this.FStationCode.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.FStationCode.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.FStationCode.Visible = true;
            this.FStationCode.VisibleIndex = 1;
            this.FStationCode.Width = 84;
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
            this.FStationName.Width = 104;
            // 
            // fSubjects
            // 
            this.fSubjects.Caption = "Предметы";
            this.fSubjects.FieldName = "Subjects";
            this.fSubjects.Name = "fSubjects";
            this.fSubjects.OptionsColumn.AllowEdit = false;
            this.fSubjects.Visible = true;
            this.fSubjects.VisibleIndex = 3;
            this.fSubjects.Width = 74;
            // 
            // fParticipantsAppointed
            // 
            this.fParticipantsAppointed.AppearanceCell.Options.UseTextOptions = true;
            this.fParticipantsAppointed.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.fParticipantsAppointed.AppearanceHeader.Options.UseTextOptions = true;
            this.fParticipantsAppointed.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.fParticipantsAppointed.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.fParticipantsAppointed.Caption = "Распределено участников (из них без допуска к ГИА)";
            this.fParticipantsAppointed.FieldName = "ParticipantsAppointedText";
            this.fParticipantsAppointed.Name = "fParticipantsAppointed";
            this.fParticipantsAppointed.OptionsColumn.AllowEdit = false;
            this.fParticipantsAppointed.Visible = true;
            this.fParticipantsAppointed.VisibleIndex = 4;
            this.fParticipantsAppointed.Width = 79;
            // 
            // fLimitedParticipantsAppointed
            // 
            this.fLimitedParticipantsAppointed.AppearanceHeader.Options.UseTextOptions = true;
            this.fLimitedParticipantsAppointed.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.fLimitedParticipantsAppointed.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.fLimitedParticipantsAppointed.Caption = "Участников со спец. рассадкой";
            this.fLimitedParticipantsAppointed.FieldName = "LimitedParticipantsAppointed";
            this.fLimitedParticipantsAppointed.Name = "fLimitedParticipantsAppointed";
            this.fLimitedParticipantsAppointed.OptionsColumn.AllowEdit = false;
            this.fLimitedParticipantsAppointed.Visible = true;
            this.fLimitedParticipantsAppointed.VisibleIndex = 5;
            // 
            // fAuditoriumsAppointed
            // 
            this.fAuditoriumsAppointed.AppearanceHeader.Options.UseTextOptions = true;
            this.fAuditoriumsAppointed.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.fAuditoriumsAppointed.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.fAuditoriumsAppointed.Caption = "Назначено аудиторий";
            this.fAuditoriumsAppointed.FieldName = "AuditoriumsAppointed";
            this.fAuditoriumsAppointed.Name = "fAuditoriumsAppointed";
            this.fAuditoriumsAppointed.OptionsColumn.AllowEdit = false;
            this.fAuditoriumsAppointed.Visible = true;
            this.fAuditoriumsAppointed.VisibleIndex = 6;
            this.fAuditoriumsAppointed.Width = 85;
            // 
            // fOrganizersAppointed
            // 
            this.fOrganizersAppointed.AppearanceHeader.Options.UseTextOptions = true;
            this.fOrganizersAppointed.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.fOrganizersAppointed.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.fOrganizersAppointed.Caption = "Назначено организаторов ";
            this.fOrganizersAppointed.FieldName = "OrganizersAppointed";
            this.fOrganizersAppointed.Name = "fOrganizersAppointed";
            this.fOrganizersAppointed.OptionsColumn.AllowEdit = false;
            this.fOrganizersAppointed.Visible = true;
            this.fOrganizersAppointed.VisibleIndex = 7;
            this.fOrganizersAppointed.Width = 71;
            // 
            // fParticipantsUnseated
            // 
            this.fParticipantsUnseated.AppearanceHeader.Options.UseTextOptions = true;
            this.fParticipantsUnseated.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.fParticipantsUnseated.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.fParticipantsUnseated.Caption = "Не рассажено участников";
            this.fParticipantsUnseated.FieldName = "ParticipantsUnseated";
            this.fParticipantsUnseated.Name = "fParticipantsUnseated";
            this.fParticipantsUnseated.OptionsColumn.AllowEdit = false;
            this.fParticipantsUnseated.Visible = true;
            this.fParticipantsUnseated.VisibleIndex = 8;
            this.fParticipantsUnseated.Width = 71;
            // 
            // seatingDateGridColumn
            // 
            this.seatingDateGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.seatingDateGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.seatingDateGridColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.seatingDateGridColumn.Caption = "Рассадка выполнена";
            this.seatingDateGridColumn.FieldName = "SeatingDateString";
            this.seatingDateGridColumn.Name = "seatingDateGridColumn";
            this.seatingDateGridColumn.OptionsColumn.AllowEdit = false;
            this.seatingDateGridColumn.Visible = true;
            this.seatingDateGridColumn.VisibleIndex = 10;
            this.seatingDateGridColumn.Width = 71;
            // 
            // maxQueueNumberGridColumn
            // 
            this.maxQueueNumberGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.maxQueueNumberGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.maxQueueNumberGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.maxQueueNumberGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.maxQueueNumberGridColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.maxQueueNumberGridColumn.Caption = "Макс. длина очереди";
            this.maxQueueNumberGridColumn.FieldName = "MaxQueueNumber";
            this.maxQueueNumberGridColumn.Name = "maxQueueNumberGridColumn";
            this.maxQueueNumberGridColumn.OptionsColumn.AllowEdit = false;
            this.maxQueueNumberGridColumn.Visible = true;
            this.maxQueueNumberGridColumn.VisibleIndex = 9;
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "Отчет";
            this.gridColumn9.ColumnEdit = this.repositoryItemHyperLinkEdit1;
            this.gridColumn9.FieldName = "Status";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.OptionsColumn.AllowEdit = false;
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 11;
            this.gridColumn9.Width = 84;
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
            // gridView3
            // 
            this.gridView3.GridControl = this.gridControlAppointing;
            this.gridView3.Name = "gridView3";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.checkButton1);
            this.panelControl1.Controls.Add(this.checkButton2);
            this.panelControl1.Controls.Add(this.panelControl6);
            this.panelControl1.Controls.Add(this.bt_cancelAppointParticipant);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(810, 23);
            this.panelControl1.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(5, 3, 0, 0);
            this.label1.Size = new System.Drawing.Size(99, 16);
            this.label1.TabIndex = 14;
            this.label1.Text = "Перечень ППЭ";
            // 
            // checkButton1
            // 
            this.checkButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.checkButton1.Image = global::RBD.Client.Properties.Resources.select_all;
            this.checkButton1.Location = new System.Drawing.Point(721, 0);
            this.checkButton1.Name = "checkButton1";
            this.checkButton1.Size = new System.Drawing.Size(23, 23);
            this.checkButton1.TabIndex = 11;
            this.checkButton1.Click += new System.EventHandler(this.bt_SelectAll_Click);
            // 
            // checkButton2
            // 
            this.checkButton2.Dock = System.Windows.Forms.DockStyle.Right;
            this.checkButton2.Image = global::RBD.Client.Properties.Resources.select_none;
            this.checkButton2.Location = new System.Drawing.Point(744, 0);
            this.checkButton2.Name = "checkButton2";
            this.checkButton2.Size = new System.Drawing.Size(22, 23);
            this.checkButton2.TabIndex = 10;
            this.checkButton2.Click += new System.EventHandler(this.bt_UnselectAll_Click);
            // 
            // panelControl6
            // 
            this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl6.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl6.Location = new System.Drawing.Point(766, 0);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(20, 23);
            this.panelControl6.TabIndex = 13;
            // 
            // bt_cancelAppointParticipant
            // 
            this.bt_cancelAppointParticipant.Dock = System.Windows.Forms.DockStyle.Right;
            this.bt_cancelAppointParticipant.Image = global::RBD.Client.Properties.Resources.remove;
            this.bt_cancelAppointParticipant.Location = new System.Drawing.Point(786, 0);
            this.bt_cancelAppointParticipant.Name = "bt_cancelAppointParticipant";
            this.bt_cancelAppointParticipant.Size = new System.Drawing.Size(24, 23);
            this.bt_cancelAppointParticipant.TabIndex = 12;
            this.bt_cancelAppointParticipant.Click += new System.EventHandler(this.bt_cancelAppointParticipant_Click);
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.checkEdit1);
            this.xtraTabPage2.Controls.Add(this.labelControl2);
            this.xtraTabPage2.Controls.Add(this.checkEdit2);
            this.xtraTabPage2.Controls.Add(this.checkEdit3);
            this.xtraTabPage2.Controls.Add(this.lookUpEdit1);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(801, 70);
            this.xtraTabPage2.Text = "Параметры выполнения рассадки";
            // 
            // checkEdit1
            // 
            this.checkEdit1.Location = new System.Drawing.Point(535, 48);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "Показать только ППЭ с невыполненной рассадкой";
            this.checkEdit1.Size = new System.Drawing.Size(299, 19);
            this.checkEdit1.TabIndex = 6;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(6, 10);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(168, 13);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "Порядок заполнения аудиторий:";
            // 
            // checkEdit2
            // 
            this.checkEdit2.Location = new System.Drawing.Point(4, 50);
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.Caption = "Разрешить рассадку «обычных» участников в специальные аудитории";
            this.checkEdit2.Size = new System.Drawing.Size(396, 19);
            this.checkEdit2.TabIndex = 2;
            // 
            // checkEdit3
            // 
            this.checkEdit3.Location = new System.Drawing.Point(4, 30);
            this.checkEdit3.Name = "checkEdit3";
            this.checkEdit3.Properties.Caption = "Участников с признаком спец. рассадки рассаживать только в специальные аудитории ";
            this.checkEdit3.Size = new System.Drawing.Size(482, 19);
            this.checkEdit3.TabIndex = 1;
            // 
            // lookUpEdit1
            // 
            this.lookUpEdit1.Location = new System.Drawing.Point(180, 7);
            this.lookUpEdit1.Name = "lookUpEdit1";
            this.lookUpEdit1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.lookUpEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit1.Properties.NullText = "Выберите порядок";
            this.lookUpEdit1.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.lookUpEdit1.Properties.ShowHeader = false;
            this.lookUpEdit1.Size = new System.Drawing.Size(372, 20);
            this.lookUpEdit1.TabIndex = 0;
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.panelControl5);
            this.panelControl4.Controls.Add(this.xtraTabControl2);
            this.panelControl4.Controls.Add(this.cb_ShowWithUnappointedOnly);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl4.Location = new System.Drawing.Point(0, 0);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(810, 653);
            this.panelControl4.TabIndex = 12;
            // 
            // panelControl5
            // 
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.gridControlAppointing);
            this.panelControl5.Controls.Add(this.panelControl1);
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl5.Location = new System.Drawing.Point(0, 251);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(810, 402);
            this.panelControl5.TabIndex = 11;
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
            // AutomaticSeatingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl4);
            this.Controls.Add(this.pnAction);
            this.MinimumSize = new System.Drawing.Size(810, 0);
            this.Name = "AutomaticSeatingControl";
            this.Size = new System.Drawing.Size(810, 682);
            contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ShowWithUnappointedOnly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnAction)).EndInit();
            this.pnAction.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).EndInit();
            this.xtraTabControl2.ResumeLayout(false);
            this.xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.paramsParentPanelControl)).EndInit();
            this.paramsParentPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAppointing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAppointing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_choose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.waveList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit cb_ShowWithUnappointedOnly;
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
        private DevExpress.XtraEditors.PanelControl pnAction;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton bt_ApplyAppointing;
        private DevExpress.XtraGrid.GridControl gridControlAppointing;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAppointing;
        private DevExpress.XtraGrid.Columns.GridColumn choose;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cb_choose;
        private DevExpress.XtraGrid.Columns.GridColumn FStationCode;
        private DevExpress.XtraGrid.Columns.GridColumn FStationName;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit waveList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraGrid.Columns.GridColumn fSubjects;
        private DevExpress.XtraGrid.Columns.GridColumn fParticipantsAppointed;
        private DevExpress.XtraGrid.Columns.GridColumn fLimitedParticipantsAppointed;
        private DevExpress.XtraGrid.Columns.GridColumn fAuditoriumsAppointed;
        private DevExpress.XtraGrid.Columns.GridColumn fOrganizersAppointed;
        private DevExpress.XtraGrid.Columns.GridColumn fParticipantsUnseated;
        private DevExpress.XtraGrid.Columns.GridColumn seatingDateGridColumn;
        private DevExpress.XtraEditors.SimpleButton bt_unappointedparticipants;
        private DevExpress.XtraEditors.SimpleButton manualSeatingSimpleButton;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem ApplayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem отменитьРассадкуВыбранныхППЭToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit1;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private System.Windows.Forms.Button checkButton1;
        private System.Windows.Forms.Button checkButton2;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private System.Windows.Forms.Button bt_cancelAppointParticipant;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.Utils.ToolTipController toolTipExamInfo;
        private DevExpress.XtraEditors.DropDownButton bt_CancelAppointing;
        private DevExpress.XtraEditors.PanelControl paramsParentPanelControl;
        private DevExpress.XtraGrid.Columns.GridColumn maxQueueNumberGridColumn;
        private AutomaticSeatingParametersVoiceControl automaticSeatingParametersVoiceControl1;
        private AutomaticSeatingParametersControl automaticSeatingParametersControl1;
        private AutomaticSeatingParametersStandardAndVoiceControl automaticSeatingParametersStandardAndVoiceControl1;
    }
}
