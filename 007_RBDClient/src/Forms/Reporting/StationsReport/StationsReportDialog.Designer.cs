namespace RBD.Client.Forms.Reporting.StationsReport
{
    partial class StationsReportDialog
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
            this.p_print = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.progressBarlabel = new System.Windows.Forms.Label();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.exportToPdfButton = new DevExpress.XtraEditors.SimpleButton();
            this.b_printAll = new DevExpress.XtraEditors.SimpleButton();
            this.b_next = new DevExpress.XtraEditors.SimpleButton();
            this.b_print = new DevExpress.XtraEditors.SimpleButton();
            this.l_stationName = new System.Windows.Forms.Label();
            this.l_stationCode = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.l_left = new System.Windows.Forms.Label();
            this.l_count = new System.Windows.Forms.Label();
            this.b_cancel = new DevExpress.XtraEditors.SimpleButton();
            this.p_params = new System.Windows.Forms.Panel();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.formByAuditoriumsCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.withSeatingRadioButton = new System.Windows.Forms.RadioButton();
            this.withoutSeatingRadioButton = new System.Windows.Forms.RadioButton();
            this.rbdLabelControl1 = new RBD.Client.Forms.Controls.ControlCommon.RbdLabelControl();
            this.cb_printPublicObserverFio = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtBx_examDate = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtBx_wave = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtBx_subjects = new System.Windows.Forms.TextBox();
            this.bnt_selectExams = new DevExpress.XtraEditors.SimpleButton();
            this.cb_audNumber = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cb_Ppe132ParticipantAuditoriumsOnly = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cb_withoutPreview = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cb_printAgentFIO = new System.Windows.Forms.CheckBox();
            this.cb_printDirectorFIO = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ds_station = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.ds_government = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lbl_Message = new System.Windows.Forms.Label();
            this.b_loadList = new DevExpress.XtraEditors.SimpleButton();
            this.b_saveList = new DevExpress.XtraEditors.SimpleButton();
            this.grd_reports = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.b_selectNone = new DevExpress.XtraEditors.SimpleButton();
            this.b_selectAll = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonReport = new DevExpress.XtraEditors.SimpleButton();
            this.p_print.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.p_params.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd_reports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // p_print
            // 
            this.p_print.Controls.Add(this.groupBox2);
            this.p_print.Controls.Add(this.groupBox1);
            this.p_print.Controls.Add(this.b_cancel);
            this.p_print.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_print.Location = new System.Drawing.Point(0, 0);
            this.p_print.Name = "p_print";
            this.p_print.Size = new System.Drawing.Size(564, 713);
            this.p_print.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.progressBarlabel);
            this.groupBox2.Controls.Add(this.progressBarControl1);
            this.groupBox2.Controls.Add(this.exportToPdfButton);
            this.groupBox2.Controls.Add(this.b_printAll);
            this.groupBox2.Controls.Add(this.b_next);
            this.groupBox2.Controls.Add(this.b_print);
            this.groupBox2.Controls.Add(this.l_stationName);
            this.groupBox2.Controls.Add(this.l_stationCode);
            this.groupBox2.Location = new System.Drawing.Point(22, 110);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(520, 189);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " Следующий отчет ";
            // 
            // progressBarlabel
            // 
            this.progressBarlabel.AutoSize = true;
            this.progressBarlabel.Location = new System.Drawing.Point(17, 103);
            this.progressBarlabel.MaximumSize = new System.Drawing.Size(487, 13);
            this.progressBarlabel.Name = "progressBarlabel";
            this.progressBarlabel.Size = new System.Drawing.Size(134, 13);
            this.progressBarlabel.TabIndex = 7;
            this.progressBarlabel.Text = "Подождите, пожалуйста";
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Location = new System.Drawing.Point(16, 119);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.ShowTitle = true;
            this.progressBarControl1.Properties.Step = 1;
            this.progressBarControl1.Size = new System.Drawing.Size(487, 18);
            this.progressBarControl1.TabIndex = 6;
            // 
            // exportToPdfButton
            // 
            this.exportToPdfButton.Location = new System.Drawing.Point(377, 154);
            this.exportToPdfButton.Name = "exportToPdfButton";
            this.exportToPdfButton.Size = new System.Drawing.Size(107, 23);
            this.exportToPdfButton.TabIndex = 5;
            this.exportToPdfButton.Text = "Экспорт";
            this.exportToPdfButton.Click += new System.EventHandler(this.exportToPdfButton_Click);
            // 
            // b_printAll
            // 
            this.b_printAll.Location = new System.Drawing.Point(264, 154);
            this.b_printAll.Name = "b_printAll";
            this.b_printAll.Size = new System.Drawing.Size(107, 23);
            this.b_printAll.TabIndex = 4;
            this.b_printAll.Text = "Печатать все";
            this.b_printAll.Click += new System.EventHandler(this.b_printAll_Click_1);
            // 
            // b_next
            // 
            this.b_next.Location = new System.Drawing.Point(129, 154);
            this.b_next.Name = "b_next";
            this.b_next.Size = new System.Drawing.Size(129, 23);
            this.b_next.TabIndex = 3;
            this.b_next.Text = "Пропустить ППЭ";
            this.b_next.Click += new System.EventHandler(this.b_next_Click);
            // 
            // b_print
            // 
            this.b_print.Location = new System.Drawing.Point(16, 154);
            this.b_print.Name = "b_print";
            this.b_print.Size = new System.Drawing.Size(107, 23);
            this.b_print.TabIndex = 2;
            this.b_print.Text = "На печать";
            this.b_print.Click += new System.EventHandler(this.b_print_Click);
            // 
            // l_stationName
            // 
            this.l_stationName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.l_stationName.Location = new System.Drawing.Point(13, 50);
            this.l_stationName.Name = "l_stationName";
            this.l_stationName.Size = new System.Drawing.Size(483, 53);
            this.l_stationName.TabIndex = 1;
            this.l_stationName.Text = "Наименование ППЭ: Школа с углубленным изучением иностранных языков";
            // 
            // l_stationCode
            // 
            this.l_stationCode.AutoSize = true;
            this.l_stationCode.Location = new System.Drawing.Point(14, 28);
            this.l_stationCode.Name = "l_stationCode";
            this.l_stationCode.Size = new System.Drawing.Size(82, 13);
            this.l_stationCode.TabIndex = 0;
            this.l_stationCode.Text = "Код ППЭ: 1092";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.l_left);
            this.groupBox1.Controls.Add(this.l_count);
            this.groupBox1.Location = new System.Drawing.Point(22, 17);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(520, 87);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // 
            // l_left
            // 
            this.l_left.AutoSize = true;
            this.l_left.Location = new System.Drawing.Point(17, 47);
            this.l_left.Name = "l_left";
            this.l_left.Size = new System.Drawing.Size(74, 13);
            this.l_left.TabIndex = 6;
            this.l_left.Text = "Осталось: 12";
            // 
            // l_count
            // 
            this.l_count.AutoSize = true;
            this.l_count.Location = new System.Drawing.Point(17, 24);
            this.l_count.Name = "l_count";
            this.l_count.Size = new System.Drawing.Size(169, 13);
            this.l_count.TabIndex = 5;
            this.l_count.Text = "Сформировано отчетов: 3 из 15";
            // 
            // b_cancel
            // 
            this.b_cancel.Location = new System.Drawing.Point(467, 305);
            this.b_cancel.Name = "b_cancel";
            this.b_cancel.Size = new System.Drawing.Size(75, 23);
            this.b_cancel.TabIndex = 0;
            this.b_cancel.Text = "Отмена";
            this.b_cancel.Click += new System.EventHandler(this.b_cancel_Click);
            // 
            // p_params
            // 
            this.p_params.Controls.Add(this.btnExport);
            this.p_params.Controls.Add(this.tabControl1);
            this.p_params.Controls.Add(this.buttonCancel);
            this.p_params.Controls.Add(this.buttonReport);
            this.p_params.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_params.Location = new System.Drawing.Point(0, 0);
            this.p_params.Name = "p_params";
            this.p_params.Size = new System.Drawing.Size(564, 713);
            this.p_params.TabIndex = 1;
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.Location = new System.Drawing.Point(12, 678);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 8;
            this.btnExport.Text = "Экспорт";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(540, 660);
            this.tabControl1.TabIndex = 7;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.formByAuditoriumsCheckBox);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.withSeatingRadioButton);
            this.tabPage1.Controls.Add(this.withoutSeatingRadioButton);
            this.tabPage1.Controls.Add(this.rbdLabelControl1);
            this.tabPage1.Controls.Add(this.cb_printPublicObserverFio);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.txtBx_examDate);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.txtBx_wave);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.txtBx_subjects);
            this.tabPage1.Controls.Add(this.bnt_selectExams);
            this.tabPage1.Controls.Add(this.cb_audNumber);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.cb_Ppe132ParticipantAuditoriumsOnly);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.cb_withoutPreview);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.cb_printAgentFIO);
            this.tabPage1.Controls.Add(this.cb_printDirectorFIO);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.ds_station);
            this.tabPage1.Controls.Add(this.ds_government);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(532, 634);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Фильтр";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // formByAuditoriumsCheckBox
            // 
            this.formByAuditoriumsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.formByAuditoriumsCheckBox.Location = new System.Drawing.Point(115, 589);
            this.formByAuditoriumsCheckBox.Name = "formByAuditoriumsCheckBox";
            this.formByAuditoriumsCheckBox.Size = new System.Drawing.Size(394, 17);
            this.formByAuditoriumsCheckBox.TabIndex = 111;
            this.formByAuditoriumsCheckBox.Text = "Формировать отчеты по количеству используемых аудиторий";
            this.formByAuditoriumsCheckBox.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 570);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(359, 13);
            this.label1.TabIndex = 110;
            this.label1.Text = "Настройка отчетов ППЭ-12-02, ППЭ-12-03, ППЭ-12-04-МАШ, ППЭ-16:";
            // 
            // withSeatingRadioButton
            // 
            this.withSeatingRadioButton.AutoSize = true;
            this.withSeatingRadioButton.Checked = true;
            this.withSeatingRadioButton.Location = new System.Drawing.Point(115, 380);
            this.withSeatingRadioButton.Name = "withSeatingRadioButton";
            this.withSeatingRadioButton.Size = new System.Drawing.Size(382, 17);
            this.withSeatingRadioButton.TabIndex = 109;
            this.withSeatingRadioButton.TabStop = true;
            this.withSeatingRadioButton.Text = "Печатать отчеты для ППЭ с выполненной автоматической рассадкой";
            this.withSeatingRadioButton.UseVisualStyleBackColor = true;
            this.withSeatingRadioButton.CheckedChanged += new System.EventHandler(this.withSeatingRadioButton_CheckedChanged);
            // 
            // withoutSeatingRadioButton
            // 
            this.withoutSeatingRadioButton.AutoSize = true;
            this.withoutSeatingRadioButton.Location = new System.Drawing.Point(115, 405);
            this.withoutSeatingRadioButton.Name = "withoutSeatingRadioButton";
            this.withoutSeatingRadioButton.Size = new System.Drawing.Size(388, 17);
            this.withoutSeatingRadioButton.TabIndex = 108;
            this.withoutSeatingRadioButton.Text = "Печатать отчеты для ППЭ без выполненной автоматической рассадки";
            this.withoutSeatingRadioButton.UseVisualStyleBackColor = true;
            this.withoutSeatingRadioButton.CheckedChanged += new System.EventHandler(this.withoutSeatingRadioButton_CheckedChanged);
            // 
            // rbdLabelControl1
            // 
            this.rbdLabelControl1.BackColor = System.Drawing.Color.Transparent;
            this.rbdLabelControl1.LabelText = "";
            this.rbdLabelControl1.Location = new System.Drawing.Point(420, 194);
            this.rbdLabelControl1.MaximumSize = new System.Drawing.Size(9999, 18);
            this.rbdLabelControl1.MinimumSize = new System.Drawing.Size(20, 18);
            this.rbdLabelControl1.Name = "rbdLabelControl1";
            this.rbdLabelControl1.Size = new System.Drawing.Size(20, 18);
            this.rbdLabelControl1.TabIndex = 107;
            this.rbdLabelControl1.ToolTip = "Если на экзамен в ППЭ назначено более двух членов ГЭК, то поля с ФИО членов ГЭК не будут автоматически заполняться";
            // 
            // cb_printPublicObserverFio
            // 
            this.cb_printPublicObserverFio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_printPublicObserverFio.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cb_printPublicObserverFio.Location = new System.Drawing.Point(115, 319);
            this.cb_printPublicObserverFio.Name = "cb_printPublicObserverFio";
            this.cb_printPublicObserverFio.Size = new System.Drawing.Size(394, 19);
            this.cb_printPublicObserverFio.TabIndex = 105;
            this.cb_printPublicObserverFio.Text = "Сортировать отчеты по предметам";
            this.cb_printPublicObserverFio.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cb_printPublicObserverFio.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(23, 303);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(212, 13);
            this.label11.TabIndex = 104;
            this.label11.Text = "Параметры сортировки отчетных форм:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(23, 364);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(155, 13);
            this.label10.TabIndex = 101;
            this.label10.Text = "Рассадка в аудиториях ППЭ:";
            // 
            // txtBx_examDate
            // 
            this.txtBx_examDate.Location = new System.Drawing.Point(115, 67);
            this.txtBx_examDate.Name = "txtBx_examDate";
            this.txtBx_examDate.ReadOnly = true;
            this.txtBx_examDate.Size = new System.Drawing.Size(304, 21);
            this.txtBx_examDate.TabIndex = 100;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(20, 70);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(86, 13);
            this.label9.TabIndex = 99;
            this.label9.Text = "Дата экзамена:";
            // 
            // txtBx_wave
            // 
            this.txtBx_wave.Location = new System.Drawing.Point(115, 40);
            this.txtBx_wave.Name = "txtBx_wave";
            this.txtBx_wave.ReadOnly = true;
            this.txtBx_wave.Size = new System.Drawing.Size(304, 21);
            this.txtBx_wave.TabIndex = 98;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(75, 44);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(36, 13);
            this.label8.TabIndex = 97;
            this.label8.Text = "Этап:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(46, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 13);
            this.label5.TabIndex = 96;
            this.label5.Text = "Предметы:";
            // 
            // txtBx_subjects
            // 
            this.txtBx_subjects.Location = new System.Drawing.Point(115, 14);
            this.txtBx_subjects.Name = "txtBx_subjects";
            this.txtBx_subjects.ReadOnly = true;
            this.txtBx_subjects.Size = new System.Drawing.Size(304, 21);
            this.txtBx_subjects.TabIndex = 95;
            // 
            // bnt_selectExams
            // 
            this.bnt_selectExams.Location = new System.Drawing.Point(425, 14);
            this.bnt_selectExams.Name = "bnt_selectExams";
            this.bnt_selectExams.Size = new System.Drawing.Size(91, 73);
            this.bnt_selectExams.TabIndex = 94;
            this.bnt_selectExams.Text = "Расписание\nГИА";
            this.bnt_selectExams.Click += new System.EventHandler(this.bnt_selectExams_Click);
            // 
            // cb_audNumber
            // 
            this.cb_audNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_audNumber.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cb_audNumber.Location = new System.Drawing.Point(115, 528);
            this.cb_audNumber.Name = "cb_audNumber";
            this.cb_audNumber.Size = new System.Drawing.Size(394, 19);
            this.cb_audNumber.TabIndex = 93;
            this.cb_audNumber.Text = "Номер ряда в координатах места аудитории обозначать цифрой";
            this.cb_audNumber.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cb_audNumber.UseVisualStyleBackColor = true;
            this.cb_audNumber.CheckedChanged += new System.EventHandler(this.cb_audNumber_CheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(23, 508);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(226, 13);
            this.label7.TabIndex = 92;
            this.label7.Text = "Настройка отчетов ППЭ-05-01, ППЭ-05-02:";
            // 
            // cb_Ppe132ParticipantAuditoriumsOnly
            // 
            this.cb_Ppe132ParticipantAuditoriumsOnly.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_Ppe132ParticipantAuditoriumsOnly.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cb_Ppe132ParticipantAuditoriumsOnly.Location = new System.Drawing.Point(115, 467);
            this.cb_Ppe132ParticipantAuditoriumsOnly.Name = "cb_Ppe132ParticipantAuditoriumsOnly";
            this.cb_Ppe132ParticipantAuditoriumsOnly.Size = new System.Drawing.Size(394, 21);
            this.cb_Ppe132ParticipantAuditoriumsOnly.TabIndex = 90;
            this.cb_Ppe132ParticipantAuditoriumsOnly.Text = "Выводить только аудитории с распределёнными участниками";
            this.cb_Ppe132ParticipantAuditoriumsOnly.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cb_Ppe132ParticipantAuditoriumsOnly.UseVisualStyleBackColor = true;
            this.cb_Ppe132ParticipantAuditoriumsOnly.CheckedChanged += new System.EventHandler(this.cb_Ppe132ParticipantAuditoriumsOnly_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 448);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(195, 13);
            this.label2.TabIndex = 89;
            this.label2.Text = "Настройка отчетов ППЭ-13-02-МАШ:";
            // 
            // cb_withoutPreview
            // 
            this.cb_withoutPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_withoutPreview.Location = new System.Drawing.Point(115, 259);
            this.cb_withoutPreview.Name = "cb_withoutPreview";
            this.cb_withoutPreview.Size = new System.Drawing.Size(394, 17);
            this.cb_withoutPreview.TabIndex = 79;
            this.cb_withoutPreview.Text = "Печатать отчеты без предпросмотра";
            this.cb_withoutPreview.UseVisualStyleBackColor = true;
            this.cb_withoutPreview.CheckedChanged += new System.EventHandler(this.cb_preview_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(23, 240);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(189, 13);
            this.label6.TabIndex = 78;
            this.label6.Text = "Параметры печати отчетных форм:";
            // 
            // cb_printAgentFIO
            // 
            this.cb_printAgentFIO.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_printAgentFIO.Location = new System.Drawing.Point(115, 195);
            this.cb_printAgentFIO.Name = "cb_printAgentFIO";
            this.cb_printAgentFIO.Size = new System.Drawing.Size(340, 17);
            this.cb_printAgentFIO.TabIndex = 72;
            this.cb_printAgentFIO.Text = "Впечатывать в формы ФИО члена ГЭК";
            this.cb_printAgentFIO.UseVisualStyleBackColor = true;
            this.cb_printAgentFIO.CheckedChanged += new System.EventHandler(this.cb_printAgentFIO_CheckedChanged);
            // 
            // cb_printDirectorFIO
            // 
            this.cb_printDirectorFIO.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_printDirectorFIO.Location = new System.Drawing.Point(115, 172);
            this.cb_printDirectorFIO.Name = "cb_printDirectorFIO";
            this.cb_printDirectorFIO.Size = new System.Drawing.Size(394, 17);
            this.cb_printDirectorFIO.TabIndex = 71;
            this.cb_printDirectorFIO.Text = "Впечатывать в формы ФИО руководителя ОО";
            this.cb_printDirectorFIO.UseVisualStyleBackColor = true;
            this.cb_printDirectorFIO.CheckedChanged += new System.EventHandler(this.cb_printDirectorFIO_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(76, 131);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 13);
            this.label3.TabIndex = 70;
            this.label3.Text = "ППЭ:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(66, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 13);
            this.label4.TabIndex = 69;
            this.label4.Text = "МСУ:";
            // 
            // ds_station
            // 
            this.ds_station.AllowMultiselect = false;
            this.ds_station.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ds_station.IsChanged = false;
            this.ds_station.Location = new System.Drawing.Point(115, 124);
            this.ds_station.Name = "ds_station";
            this.ds_station.Presenter = null;
            this.ds_station.Selections = null;
            this.ds_station.SingleSelection = null;
            this.ds_station.Size = new System.Drawing.Size(380, 27);
            this.ds_station.TabIndex = 68;
            this.ds_station.Title = null;
            this.ds_station.UndefinedText = null;
            // 
            // ds_government
            // 
            this.ds_government.AllowMultiselect = false;
            this.ds_government.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ds_government.IsChanged = false;
            this.ds_government.Location = new System.Drawing.Point(115, 96);
            this.ds_government.Name = "ds_government";
            this.ds_government.Presenter = null;
            this.ds_government.Selections = null;
            this.ds_government.SingleSelection = null;
            this.ds_government.Size = new System.Drawing.Size(380, 27);
            this.ds_government.TabIndex = 67;
            this.ds_government.Title = null;
            this.ds_government.UndefinedText = null;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.lbl_Message);
            this.tabPage2.Controls.Add(this.b_loadList);
            this.tabPage2.Controls.Add(this.b_saveList);
            this.tabPage2.Controls.Add(this.grd_reports);
            this.tabPage2.Controls.Add(this.b_selectNone);
            this.tabPage2.Controls.Add(this.b_selectAll);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(532, 561);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Список отчетов";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // lbl_Message
            // 
            this.lbl_Message.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lbl_Message.Location = new System.Drawing.Point(15, 598);
            this.lbl_Message.Name = "lbl_Message";
            this.lbl_Message.Size = new System.Drawing.Size(497, 37);
            this.lbl_Message.TabIndex = 6;
            this.lbl_Message.Text = "label11";
            // 
            // b_loadList
            // 
            this.b_loadList.Location = new System.Drawing.Point(442, 563);
            this.b_loadList.Name = "b_loadList";
            this.b_loadList.Size = new System.Drawing.Size(70, 23);
            this.b_loadList.TabIndex = 5;
            this.b_loadList.Text = "Загрузить";
            this.b_loadList.Click += new System.EventHandler(this.b_loadList_Click);
            // 
            // b_saveList
            // 
            this.b_saveList.Location = new System.Drawing.Point(366, 563);
            this.b_saveList.Name = "b_saveList";
            this.b_saveList.Size = new System.Drawing.Size(72, 23);
            this.b_saveList.TabIndex = 4;
            this.b_saveList.Text = "Сохранить";
            this.b_saveList.Click += new System.EventHandler(this.b_saveList_Click);
            // 
            // grd_reports
            // 
            this.grd_reports.Location = new System.Drawing.Point(18, 17);
            this.grd_reports.MainView = this.gridView1;
            this.grd_reports.Name = "grd_reports";
            this.grd_reports.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemSpinEdit1});
            this.grd_reports.Size = new System.Drawing.Size(494, 540);
            this.grd_reports.TabIndex = 3;
            this.grd_reports.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3});
            this.gridView1.GridControl = this.grd_reports;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.OptionsView.ShowVertLines = false;
            this.gridView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridView1_KeyPress);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = " ";
            this.gridColumn1.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumn1.FieldName = "Check";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.FixedWidth = true;
            this.gridColumn1.OptionsColumn.ShowCaption = false;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 30;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Caption = "";
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Форма отчета";
            this.gridColumn2.FieldName = "ReportName";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 387;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Кол-во";
            this.gridColumn3.ColumnEdit = this.repositoryItemSpinEdit1;
            this.gridColumn3.FieldName = "Count";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            this.gridColumn3.Width = 73;
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit1.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemSpinEdit1.IsFloatValue = false;
            this.repositoryItemSpinEdit1.Mask.EditMask = "N00";
            this.repositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.repositoryItemSpinEdit1.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // b_selectNone
            // 
            this.b_selectNone.Location = new System.Drawing.Point(106, 563);
            this.b_selectNone.Name = "b_selectNone";
            this.b_selectNone.Size = new System.Drawing.Size(75, 23);
            this.b_selectNone.TabIndex = 2;
            this.b_selectNone.Text = "Убрать все";
            this.b_selectNone.Click += new System.EventHandler(this.b_selectNone_Click);
            // 
            // b_selectAll
            // 
            this.b_selectAll.Location = new System.Drawing.Point(18, 563);
            this.b_selectAll.Name = "b_selectAll";
            this.b_selectAll.Size = new System.Drawing.Size(82, 23);
            this.b_selectAll.TabIndex = 1;
            this.b_selectAll.Text = "Выбрать все";
            this.b_selectAll.Click += new System.EventHandler(this.b_selectAll_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(477, 678);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Отмена";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonReport
            // 
            this.buttonReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonReport.Location = new System.Drawing.Point(396, 678);
            this.buttonReport.Name = "buttonReport";
            this.buttonReport.Size = new System.Drawing.Size(75, 23);
            this.buttonReport.TabIndex = 5;
            this.buttonReport.Text = "Отчет";
            this.buttonReport.Click += new System.EventHandler(this.buttonReport_Click);
            // 
            // StationsReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(564, 713);
            this.ControlBox = false;
            this.Controls.Add(this.p_params);
            this.Controls.Add(this.p_print);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "StationsReportDialog";
            this.Text = "Отчетность ППЭ";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.StationsReportDialog_KeyPress);
            this.p_print.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.p_params.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grd_reports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel p_print;
        private System.Windows.Forms.Panel p_params;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.CheckBox cb_printAgentFIO;
        private System.Windows.Forms.CheckBox cb_printDirectorFIO;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector ds_station;
        private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector ds_government;
        private System.Windows.Forms.TabPage tabPage2;
        private DevExpress.XtraEditors.SimpleButton b_selectNone;
        private DevExpress.XtraEditors.SimpleButton b_selectAll;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.SimpleButton buttonReport;
        private DevExpress.XtraEditors.SimpleButton b_cancel;
        private System.Windows.Forms.CheckBox cb_withoutPreview;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.SimpleButton b_print;
        private System.Windows.Forms.Label l_stationName;
        private System.Windows.Forms.Label l_stationCode;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label l_left;
        private System.Windows.Forms.Label l_count;
        private DevExpress.XtraGrid.GridControl grd_reports;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraEditors.SimpleButton b_next;
        private DevExpress.XtraEditors.SimpleButton b_loadList;
        private DevExpress.XtraEditors.SimpleButton b_saveList;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox cb_Ppe132ParticipantAuditoriumsOnly;
        private System.Windows.Forms.CheckBox cb_audNumber;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.SimpleButton bnt_selectExams;
        private System.Windows.Forms.TextBox txtBx_subjects;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtBx_examDate;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtBx_wave;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lbl_Message;
        private System.Windows.Forms.CheckBox cb_printPublicObserverFio;
        private System.Windows.Forms.Label label11;
        private DevExpress.XtraEditors.SimpleButton b_printAll;
        private RBD.Client.Forms.Controls.ControlCommon.RbdLabelControl rbdLabelControl1;
        private DevExpress.XtraEditors.SimpleButton exportToPdfButton;
        private DevExpress.XtraEditors.SimpleButton btnExport;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private System.Windows.Forms.Label progressBarlabel;
        private System.Windows.Forms.RadioButton withSeatingRadioButton;
        private System.Windows.Forms.RadioButton withoutSeatingRadioButton;
        private System.Windows.Forms.CheckBox formByAuditoriumsCheckBox;
        private System.Windows.Forms.Label label1;
    }
}
