namespace RBD.Client.Forms.Reporting.Planing
{
    partial class OpusPassReportDialog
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
        void InitializeComponent()
        {
            this.p_print = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.b_print = new DevExpress.XtraEditors.SimpleButton();
            this.l_stationName = new System.Windows.Forms.Label();
            this.l_stationCode = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.l_left = new System.Windows.Forms.Label();
            this.l_count = new System.Windows.Forms.Label();
            this.b_cancel = new DevExpress.XtraEditors.SimpleButton();
            this.p_params = new System.Windows.Forms.Panel();
            this.groupBox3 = new DevExpress.XtraEditors.GroupControl();
            this.endPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.p_exportPrm = new System.Windows.Forms.Panel();
            this.rb_school = new System.Windows.Forms.RadioButton();
            this.rb_single = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cb_type = new DevExpress.XtraEditors.LookUpEdit();
            this.btn_selectFolder = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_exportPath = new System.Windows.Forms.TextBox();
            this.rb_export = new System.Windows.Forms.RadioButton();
            this.p_printPrm = new System.Windows.Forms.Panel();
            this.onlyNewOrChangedRadioButton = new System.Windows.Forms.RadioButton();
            this.allExamsRadioButton = new System.Windows.Forms.RadioButton();
            this.repeatNoActualCheckBox = new System.Windows.Forms.CheckBox();
            this.newOnlyCheckBox = new System.Windows.Forms.CheckBox();
            this.cb_distinct = new System.Windows.Forms.CheckBox();
            this.cb_withoutPreview = new System.Windows.Forms.CheckBox();
            this.rb_print = new System.Windows.Forms.RadioButton();
            this.filterPanel = new System.Windows.Forms.Panel();
            this.ds_government = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.ds_area = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ds_school = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.label8 = new System.Windows.Forms.Label();
            this.examDateSelector = new RBD.Client.Forms.Controls.Reporting.OpusExamDateSelectorControl();
            this.p_print.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.p_params.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.endPanelControl)).BeginInit();
            this.p_exportPrm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_type.Properties)).BeginInit();
            this.p_printPrm.SuspendLayout();
            this.filterPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Location = new System.Drawing.Point(380, 10);
            // 
            // showSimpleButton
            // 
            this.showSimpleButton.Location = new System.Drawing.Point(305, 10);
            // 
            // exportSimpleButton
            // 
            this.exportSimpleButton.Visible = false;
            // 
            // p_print
            // 
            this.p_print.Controls.Add(this.groupBox2);
            this.p_print.Controls.Add(this.groupBox1);
            this.p_print.Controls.Add(this.b_cancel);
            this.p_print.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_print.Location = new System.Drawing.Point(0, 0);
            this.p_print.Name = "p_print";
            this.p_print.Size = new System.Drawing.Size(465, 629);
            this.p_print.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.b_print);
            this.groupBox2.Controls.Add(this.l_stationName);
            this.groupBox2.Controls.Add(this.l_stationCode);
            this.groupBox2.Location = new System.Drawing.Point(12, 123);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(441, 195);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " Следующий отчет ";
            // 
            // b_print
            // 
            this.b_print.Location = new System.Drawing.Point(19, 155);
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
            this.l_stationName.Location = new System.Drawing.Point(17, 60);
            this.l_stationName.Name = "l_stationName";
            this.l_stationName.Size = new System.Drawing.Size(404, 57);
            this.l_stationName.TabIndex = 1;
            this.l_stationName.Text = "Наименование ППЭ: -";
            // 
            // l_stationCode
            // 
            this.l_stationCode.AutoSize = true;
            this.l_stationCode.Location = new System.Drawing.Point(17, 35);
            this.l_stationCode.Name = "l_stationCode";
            this.l_stationCode.Size = new System.Drawing.Size(62, 13);
            this.l_stationCode.TabIndex = 0;
            this.l_stationCode.Text = "Код ППЭ: -";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.l_left);
            this.groupBox1.Controls.Add(this.l_count);
            this.groupBox1.Location = new System.Drawing.Point(12, 17);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(441, 87);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // 
            // l_left
            // 
            this.l_left.AutoSize = true;
            this.l_left.Location = new System.Drawing.Point(17, 47);
            this.l_left.Name = "l_left";
            this.l_left.Size = new System.Drawing.Size(66, 13);
            this.l_left.TabIndex = 6;
            this.l_left.Text = "Осталось: -";
            // 
            // l_count
            // 
            this.l_count.AutoSize = true;
            this.l_count.Location = new System.Drawing.Point(17, 24);
            this.l_count.Name = "l_count";
            this.l_count.Size = new System.Drawing.Size(275, 13);
            this.l_count.TabIndex = 5;
            this.l_count.Text = "Сформировано отчетов: идет формирование отчета";
            // 
            // b_cancel
            // 
            this.b_cancel.Location = new System.Drawing.Point(366, 338);
            this.b_cancel.Name = "b_cancel";
            this.b_cancel.Size = new System.Drawing.Size(75, 23);
            this.b_cancel.TabIndex = 0;
            this.b_cancel.Text = "Отмена";
            this.b_cancel.Click += new System.EventHandler(this.b_cancel_Click);
            // 
            // p_params
            // 
            this.p_params.Controls.Add(this.groupBox3);
            this.p_params.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_params.Location = new System.Drawing.Point(0, 0);
            this.p_params.Name = "p_params";
            this.p_params.Padding = new System.Windows.Forms.Padding(12, 12, 12, 0);
            this.p_params.Size = new System.Drawing.Size(465, 629);
            this.p_params.TabIndex = 1;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.endPanelControl);
            this.groupBox3.Controls.Add(this.p_exportPrm);
            this.groupBox3.Controls.Add(this.rb_export);
            this.groupBox3.Controls.Add(this.p_printPrm);
            this.groupBox3.Controls.Add(this.rb_print);
            this.groupBox3.Controls.Add(this.filterPanel);
            this.groupBox3.Controls.Add(this.examDateSelector);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(12, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(441, 617);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.Text = "Фильтр ";
            // 
            // endPanelControl
            // 
            this.endPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.endPanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.endPanelControl.Location = new System.Drawing.Point(2, 511);
            this.endPanelControl.Name = "endPanelControl";
            this.endPanelControl.Size = new System.Drawing.Size(437, 1);
            this.endPanelControl.TabIndex = 106;
            // 
            // p_exportPrm
            // 
            this.p_exportPrm.Controls.Add(this.rb_school);
            this.p_exportPrm.Controls.Add(this.rb_single);
            this.p_exportPrm.Controls.Add(this.label5);
            this.p_exportPrm.Controls.Add(this.label2);
            this.p_exportPrm.Controls.Add(this.cb_type);
            this.p_exportPrm.Controls.Add(this.btn_selectFolder);
            this.p_exportPrm.Controls.Add(this.label1);
            this.p_exportPrm.Controls.Add(this.tb_exportPath);
            this.p_exportPrm.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_exportPrm.Location = new System.Drawing.Point(2, 376);
            this.p_exportPrm.Name = "p_exportPrm";
            this.p_exportPrm.Size = new System.Drawing.Size(437, 135);
            this.p_exportPrm.TabIndex = 102;
            // 
            // rb_school
            // 
            this.rb_school.AutoSize = true;
            this.rb_school.Location = new System.Drawing.Point(186, 115);
            this.rb_school.Name = "rb_school";
            this.rb_school.Size = new System.Drawing.Size(153, 17);
            this.rb_school.TabIndex = 103;
            this.rb_school.TabStop = true;
            this.rb_school.Text = "Все уведомления для ОО";
            this.rb_school.UseVisualStyleBackColor = true;
            this.rb_school.CheckedChanged += new System.EventHandler(this.groupType_CheckedChanged);
            // 
            // rb_single
            // 
            this.rb_single.AutoSize = true;
            this.rb_single.Location = new System.Drawing.Point(186, 92);
            this.rb_single.Name = "rb_single";
            this.rb_single.Size = new System.Drawing.Size(122, 17);
            this.rb_single.TabIndex = 101;
            this.rb_single.TabStop = true;
            this.rb_single.Text = "Одно уведомление";
            this.rb_single.UseVisualStyleBackColor = true;
            this.rb_single.CheckedChanged += new System.EventHandler(this.groupType_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(56, 94);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(128, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "В один файл включать:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(56, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(145, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Экспортировать в формат:";
            // 
            // cb_type
            // 
            this.cb_type.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_type.Location = new System.Drawing.Point(206, 58);
            this.cb_type.Name = "cb_type";
            this.cb_type.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_type.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.cb_type.Properties.Appearance.Options.UseBackColor = true;
            this.cb_type.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                             new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_type.Properties.NullText = "";
            this.cb_type.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.cb_type.Properties.ShowHeader = false;
            this.cb_type.Size = new System.Drawing.Size(203, 20);
            this.cb_type.TabIndex = 9;
            this.cb_type.EditValueChanged += new System.EventHandler(this.cb_type_EditValueChanged);
            // 
            // btn_selectFolder
            // 
            this.btn_selectFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_selectFolder.Location = new System.Drawing.Point(376, 22);
            this.btn_selectFolder.Name = "btn_selectFolder";
            this.btn_selectFolder.Size = new System.Drawing.Size(33, 23);
            this.btn_selectFolder.TabIndex = 2;
            this.btn_selectFolder.Text = "...";
            this.btn_selectFolder.Click += new System.EventHandler(this.btn_selectFolder_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(56, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Папка для экспорта:";
            // 
            // tb_exportPath
            // 
            this.tb_exportPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_exportPath.Location = new System.Drawing.Point(59, 24);
            this.tb_exportPath.Name = "tb_exportPath";
            this.tb_exportPath.Size = new System.Drawing.Size(311, 21);
            this.tb_exportPath.TabIndex = 0;
            // 
            // rb_export
            // 
            this.rb_export.AutoSize = true;
            this.rb_export.Dock = System.Windows.Forms.DockStyle.Top;
            this.rb_export.Location = new System.Drawing.Point(2, 349);
            this.rb_export.Name = "rb_export";
            this.rb_export.Padding = new System.Windows.Forms.Padding(20, 5, 0, 5);
            this.rb_export.Size = new System.Drawing.Size(437, 27);
            this.rb_export.TabIndex = 100;
            this.rb_export.TabStop = true;
            this.rb_export.Text = "Экспорт уведомлений в файл";
            this.rb_export.UseVisualStyleBackColor = true;
            this.rb_export.CheckedChanged += new System.EventHandler(this.printExport_CheckedChanged);
            // 
            // p_printPrm
            // 
            this.p_printPrm.Controls.Add(this.onlyNewOrChangedRadioButton);
            this.p_printPrm.Controls.Add(this.allExamsRadioButton);
            this.p_printPrm.Controls.Add(this.repeatNoActualCheckBox);
            this.p_printPrm.Controls.Add(this.newOnlyCheckBox);
            this.p_printPrm.Controls.Add(this.cb_distinct);
            this.p_printPrm.Controls.Add(this.cb_withoutPreview);
            this.p_printPrm.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_printPrm.Location = new System.Drawing.Point(2, 220);
            this.p_printPrm.Name = "p_printPrm";
            this.p_printPrm.Size = new System.Drawing.Size(437, 129);
            this.p_printPrm.TabIndex = 101;
            // 
            // onlyNewOrChangedRadioButton
            // 
            this.onlyNewOrChangedRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.onlyNewOrChangedRadioButton.AutoSize = true;
            this.onlyNewOrChangedRadioButton.Location = new System.Drawing.Point(229, 105);
            this.onlyNewOrChangedRadioButton.Name = "onlyNewOrChangedRadioButton";
            this.onlyNewOrChangedRadioButton.Size = new System.Drawing.Size(167, 17);
            this.onlyNewOrChangedRadioButton.TabIndex = 105;
            this.onlyNewOrChangedRadioButton.Text = "Только новые / измененные";
            this.onlyNewOrChangedRadioButton.UseVisualStyleBackColor = true;
            this.onlyNewOrChangedRadioButton.Visible = false;
            // 
            // allExamsRadioButton
            // 
            this.allExamsRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.allExamsRadioButton.AutoSize = true;
            this.allExamsRadioButton.Checked = true;
            this.allExamsRadioButton.Location = new System.Drawing.Point(37, 105);
            this.allExamsRadioButton.Name = "allExamsRadioButton";
            this.allExamsRadioButton.Size = new System.Drawing.Size(155, 17);
            this.allExamsRadioButton.TabIndex = 104;
            this.allExamsRadioButton.TabStop = true;
            this.allExamsRadioButton.Text = "Все экзамены участников";
            this.allExamsRadioButton.UseVisualStyleBackColor = true;
            this.allExamsRadioButton.Visible = false;
            // 
            // repeatNoActualCheckBox
            // 
            this.repeatNoActualCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.repeatNoActualCheckBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.repeatNoActualCheckBox.Location = new System.Drawing.Point(59, 74);
            this.repeatNoActualCheckBox.Name = "repeatNoActualCheckBox";
            this.repeatNoActualCheckBox.Size = new System.Drawing.Size(303, 17);
            this.repeatNoActualCheckBox.TabIndex = 101;
            this.repeatNoActualCheckBox.Text = "Повторно печатать только неактуальные уведомления";
            this.repeatNoActualCheckBox.UseVisualStyleBackColor = true;
            // 
            // newOnlyCheckBox
            // 
            this.newOnlyCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.newOnlyCheckBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.newOnlyCheckBox.Location = new System.Drawing.Point(59, 51);
            this.newOnlyCheckBox.Name = "newOnlyCheckBox";
            this.newOnlyCheckBox.Size = new System.Drawing.Size(303, 17);
            this.newOnlyCheckBox.TabIndex = 100;
            this.newOnlyCheckBox.Text = "Печатать только новые уведомления";
            this.newOnlyCheckBox.UseVisualStyleBackColor = true;
            // 
            // cb_distinct
            // 
            this.cb_distinct.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_distinct.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cb_distinct.Location = new System.Drawing.Point(59, 28);
            this.cb_distinct.Name = "cb_distinct";
            this.cb_distinct.Size = new System.Drawing.Size(303, 17);
            this.cb_distinct.TabIndex = 99;
            this.cb_distinct.Text = "Формировать отчеты отдельно для каждой ОО";
            this.cb_distinct.UseVisualStyleBackColor = true;
            this.cb_distinct.CheckedChanged += new System.EventHandler(this.cb_distinct_CheckedChanged);
            // 
            // cb_withoutPreview
            // 
            this.cb_withoutPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_withoutPreview.Location = new System.Drawing.Point(59, 5);
            this.cb_withoutPreview.Name = "cb_withoutPreview";
            this.cb_withoutPreview.Size = new System.Drawing.Size(303, 17);
            this.cb_withoutPreview.TabIndex = 98;
            this.cb_withoutPreview.Text = "Печатать отчеты без предпросмотра";
            this.cb_withoutPreview.UseVisualStyleBackColor = true;
            this.cb_withoutPreview.CheckedChanged += new System.EventHandler(this.cb_withoutPreview_CheckedChanged);
            // 
            // rb_print
            // 
            this.rb_print.AutoSize = true;
            this.rb_print.Dock = System.Windows.Forms.DockStyle.Top;
            this.rb_print.Location = new System.Drawing.Point(2, 193);
            this.rb_print.Name = "rb_print";
            this.rb_print.Padding = new System.Windows.Forms.Padding(20, 5, 0, 5);
            this.rb_print.Size = new System.Drawing.Size(437, 27);
            this.rb_print.TabIndex = 99;
            this.rb_print.TabStop = true;
            this.rb_print.Text = "Печать уведомлений";
            this.rb_print.UseVisualStyleBackColor = true;
            this.rb_print.CheckedChanged += new System.EventHandler(this.printExport_CheckedChanged);
            // 
            // filterPanel
            // 
            this.filterPanel.Controls.Add(this.ds_government);
            this.filterPanel.Controls.Add(this.ds_area);
            this.filterPanel.Controls.Add(this.label4);
            this.filterPanel.Controls.Add(this.label3);
            this.filterPanel.Controls.Add(this.ds_school);
            this.filterPanel.Controls.Add(this.label8);
            this.filterPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.filterPanel.Location = new System.Drawing.Point(2, 80);
            this.filterPanel.Name = "filterPanel";
            this.filterPanel.Size = new System.Drawing.Size(437, 113);
            this.filterPanel.TabIndex = 103;
            // 
            // ds_government
            // 
            this.ds_government.AllowMultiselect = false;
            this.ds_government.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ds_government.IsChanged = false;
            this.ds_government.Location = new System.Drawing.Point(59, 9);
            this.ds_government.Name = "ds_government";
            this.ds_government.Presenter = null;
            this.ds_government.Selections = null;
            this.ds_government.SingleSelection = null;
            this.ds_government.Size = new System.Drawing.Size(352, 27);
            this.ds_government.TabIndex = 89;
            this.ds_government.Title = null;
            this.ds_government.UndefinedText = null;
            // 
            // ds_area
            // 
            this.ds_area.AllowMultiselect = false;
            this.ds_area.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ds_area.IsChanged = false;
            this.ds_area.Location = new System.Drawing.Point(59, 39);
            this.ds_area.Name = "ds_area";
            this.ds_area.Presenter = null;
            this.ds_area.Selections = null;
            this.ds_area.SingleSelection = null;
            this.ds_area.Size = new System.Drawing.Size(352, 27);
            this.ds_area.TabIndex = 90;
            this.ds_area.Title = null;
            this.ds_area.UndefinedText = null;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 13);
            this.label4.TabIndex = 91;
            this.label4.Text = "МСУ:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 92;
            this.label3.Text = "АТЕ:";
            // 
            // ds_school
            // 
            this.ds_school.AllowMultiselect = false;
            this.ds_school.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ds_school.IsChanged = false;
            this.ds_school.Location = new System.Drawing.Point(59, 69);
            this.ds_school.Name = "ds_school";
            this.ds_school.Presenter = null;
            this.ds_school.Selections = null;
            this.ds_school.SingleSelection = null;
            this.ds_school.Size = new System.Drawing.Size(352, 27);
            this.ds_school.TabIndex = 93;
            this.ds_school.Title = null;
            this.ds_school.UndefinedText = null;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(27, 77);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(27, 13);
            this.label8.TabIndex = 94;
            this.label8.Text = "ОО:";
            // 
            // examDateSelector
            // 
            this.examDateSelector.Dock = System.Windows.Forms.DockStyle.Top;
            this.examDateSelector.Location = new System.Drawing.Point(2, 20);
            this.examDateSelector.Name = "examDateSelector";
            this.examDateSelector.SelectedWave = null;
            this.examDateSelector.Size = new System.Drawing.Size(437, 60);
            this.examDateSelector.TabIndex = 104;
            // 
            // OpusPassReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(465, 672);
            this.ControlBox = false;
            this.Controls.Add(this.p_params);
            this.Controls.Add(this.p_print);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "OpusPassReportDialog";
            this.Text = "Отчет ИС-3 Уведомление на сочинение (изложение)";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PassReportDialog_KeyPress);
            this.Controls.SetChildIndex(this.p_print, 0);
            this.Controls.SetChildIndex(this.p_params, 0);
            this.p_print.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.p_params.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.endPanelControl)).EndInit();
            this.p_exportPrm.ResumeLayout(false);
            this.p_exportPrm.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_type.Properties)).EndInit();
            this.p_printPrm.ResumeLayout(false);
            this.p_printPrm.PerformLayout();
            this.filterPanel.ResumeLayout(false);
            this.filterPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Panel p_print;
        private DevExpress.XtraEditors.SimpleButton b_cancel;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.SimpleButton b_print;
        private System.Windows.Forms.Label l_stationName;
        private System.Windows.Forms.Label l_stationCode;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label l_left;
        private System.Windows.Forms.Label l_count;
        private System.Windows.Forms.Panel p_params;
        private System.Windows.Forms.Label label8;
        private Controls.ControlCommon.DictionarySelector ds_school;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private Controls.ControlCommon.DictionarySelector ds_area;
        private Controls.ControlCommon.DictionarySelector ds_government;
        private System.Windows.Forms.RadioButton rb_export;
        private System.Windows.Forms.RadioButton rb_print;
        private System.Windows.Forms.Panel p_exportPrm;
        private System.Windows.Forms.Panel p_printPrm;
        private System.Windows.Forms.CheckBox cb_distinct;
        private System.Windows.Forms.CheckBox cb_withoutPreview;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb_exportPath;
        private DevExpress.XtraEditors.SimpleButton btn_selectFolder;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.LookUpEdit cb_type;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton rb_single;
        private System.Windows.Forms.Panel filterPanel;
        private System.Windows.Forms.RadioButton allExamsRadioButton;
        private System.Windows.Forms.CheckBox repeatNoActualCheckBox;
        private System.Windows.Forms.CheckBox newOnlyCheckBox;
        private System.Windows.Forms.RadioButton onlyNewOrChangedRadioButton;
        private Controls.Reporting.OpusExamDateSelectorControl examDateSelector;
        private System.Windows.Forms.RadioButton rb_school;
        private DevExpress.XtraEditors.GroupControl groupBox3;
        private DevExpress.XtraEditors.PanelControl endPanelControl;
    }
}
