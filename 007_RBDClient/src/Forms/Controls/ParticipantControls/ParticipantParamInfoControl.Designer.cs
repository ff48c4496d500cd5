namespace RBD.Client.Forms.Controls.ParticipantControls
{
    partial class ParticipantParamInfoControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.regionLabel = new DevExpress.XtraEditors.LabelControl();
            this.cb_region = new DevExpress.XtraEditors.LookUpEdit();
            this.label16 = new System.Windows.Forms.Label();
            this.tb_Klass = new DevExpress.XtraEditors.TextEdit();
            this.label14 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.cb_ParticipiantCategory = new DevExpress.XtraEditors.LookUpEdit();
            this.categorylabel = new System.Windows.Forms.Label();
            this.bt_ShowReg = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.cb_eduForm = new DevExpress.XtraEditors.LookUpEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.cb_limit = new DevExpress.XtraEditors.LookUpEdit();
            this.rus = new DevExpress.XtraEditors.CheckEdit();
            this.math = new DevExpress.XtraEditors.CheckEdit();
            this.additionalSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.giaAllowedCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.giaTypeComboBoxEdit = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.disabilityCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.ovzDocsSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.opusResultLabel = new System.Windows.Forms.Label();
            this.cheHasValidTest = new System.Windows.Forms.LinkLabel();
            this.hasValidCheckCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.bt_CommentEdit = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.buttonSeparatorPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.outcomingSchoolSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.shoolsSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            ((System.ComponentModel.ISupportInitialize)(this.cb_region.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Klass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipiantCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_eduForm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_limit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.math.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.giaAllowedCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.giaTypeComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.disabilityCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hasValidCheckCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonSeparatorPanelControl)).BeginInit();
            this.SuspendLayout();
            // 
            // regionLabel
            // 
            this.regionLabel.Appearance.ForeColor = System.Drawing.Color.Black;
            this.regionLabel.Appearance.Options.UseForeColor = true;
            this.regionLabel.Location = new System.Drawing.Point(385, 175);
            this.regionLabel.Name = "regionLabel";
            this.regionLabel.Size = new System.Drawing.Size(93, 26);
            this.regionLabel.TabIndex = 1;
            this.regionLabel.Text = "Регион, в котором \r\nзакончил ОО:";
            // 
            // cb_region
            // 
            this.cb_region.Cursor = System.Windows.Forms.Cursors.Default;
            this.cb_region.Enabled = false;
            this.cb_region.Location = new System.Drawing.Point(484, 179);
            this.cb_region.Name = "cb_region";
            this.cb_region.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cb_region.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_region.Properties.NullText = "Выберите из списка";
            this.cb_region.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoSuggest;
            this.cb_region.Properties.ShowHeader = false;
            this.cb_region.Size = new System.Drawing.Size(189, 20);
            this.cb_region.TabIndex = 0;
            this.cb_region.EditValueChanged += new System.EventHandler(this.cb_region_EditValueChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label16.Location = new System.Drawing.Point(358, 155);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(122, 13);
            this.label16.TabIndex = 55;
            this.label16.Text = "Принцип рассадки:";
            // 
            // tb_Klass
            // 
            this.tb_Klass.Enabled = false;
            this.tb_Klass.Location = new System.Drawing.Point(121, 59);
            this.tb_Klass.Name = "tb_Klass";
            this.tb_Klass.Properties.MaxLength = 50;
            this.tb_Klass.Size = new System.Drawing.Size(233, 20);
            this.tb_Klass.TabIndex = 3;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label14.Location = new System.Drawing.Point(72, 63);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(47, 13);
            this.label14.TabIndex = 54;
            this.label14.Text = "Класс:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label23.Location = new System.Drawing.Point(5, 5);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(113, 26);
            this.label23.TabIndex = 53;
            this.label23.Text = "Образовательная\r\nорганизация:";
            this.label23.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cb_ParticipiantCategory
            // 
            this.cb_ParticipiantCategory.Enabled = false;
            this.cb_ParticipiantCategory.Location = new System.Drawing.Point(121, 88);
            this.cb_ParticipiantCategory.Name = "cb_ParticipiantCategory";
            this.cb_ParticipiantCategory.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cb_ParticipiantCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_ParticipiantCategory.Properties.NullText = "Выберите из списка";
            this.cb_ParticipiantCategory.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoSuggest;
            this.cb_ParticipiantCategory.Properties.ShowHeader = false;
            this.cb_ParticipiantCategory.Size = new System.Drawing.Size(551, 20);
            this.cb_ParticipiantCategory.TabIndex = 5;
            this.cb_ParticipiantCategory.EditValueChanged += new System.EventHandler(this.cb_ParticipiantCategory_EditValueChanged);
            // 
            // categorylabel
            // 
            this.categorylabel.AutoSize = true;
            this.categorylabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.categorylabel.Location = new System.Drawing.Point(46, 93);
            this.categorylabel.Name = "categorylabel";
            this.categorylabel.Size = new System.Drawing.Size(73, 13);
            this.categorylabel.TabIndex = 63;
            this.categorylabel.Text = "Категория:";
            this.categorylabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // bt_ShowReg
            // 
            this.bt_ShowReg.Location = new System.Drawing.Point(678, 5);
            this.bt_ShowReg.Name = "bt_ShowReg";
            this.bt_ShowReg.Size = new System.Drawing.Size(62, 22);
            this.bt_ShowReg.TabIndex = 1;
            this.bt_ShowReg.Text = "Все ОО";
            this.bt_ShowReg.Click += new System.EventHandler(this.bt_ShowReg_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.Location = new System.Drawing.Point(371, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(111, 13);
            this.label3.TabIndex = 71;
            this.label3.Text = "Форма обучения:";
            // 
            // cb_eduForm
            // 
            this.cb_eduForm.Enabled = false;
            this.cb_eduForm.Location = new System.Drawing.Point(484, 59);
            this.cb_eduForm.Name = "cb_eduForm";
            this.cb_eduForm.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cb_eduForm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_eduForm.Properties.NullText = "Выберите из списка";
            this.cb_eduForm.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoSuggest;
            this.cb_eduForm.Properties.ShowHeader = false;
            this.cb_eduForm.Size = new System.Drawing.Size(188, 20);
            this.cb_eduForm.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.Location = new System.Drawing.Point(330, 116);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(151, 26);
            this.label4.TabIndex = 75;
            this.label4.Text = "Есть действующие \r\nрезультаты по ГИА:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cb_limit
            // 
            this.cb_limit.Enabled = false;
            this.cb_limit.Location = new System.Drawing.Point(484, 151);
            this.cb_limit.Name = "cb_limit";
            this.cb_limit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cb_limit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_limit.Properties.NullText = "Выберите из списка";
            this.cb_limit.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoSuggest;
            this.cb_limit.Properties.ShowHeader = false;
            this.cb_limit.Size = new System.Drawing.Size(156, 20);
            this.cb_limit.TabIndex = 10;
            // 
            // rus
            // 
            this.rus.Enabled = false;
            this.rus.Location = new System.Drawing.Point(482, 111);
            this.rus.Name = "rus";
            this.rus.Properties.Caption = "по русскому";
            this.rus.Size = new System.Drawing.Size(119, 19);
            this.rus.TabIndex = 7;
            this.rus.CheckedChanged += new System.EventHandler(this.rus_CheckedChanged);
            // 
            // math
            // 
            this.math.Enabled = false;
            this.math.Location = new System.Drawing.Point(482, 129);
            this.math.Name = "math";
            this.math.Properties.Caption = "по математике";
            this.math.Size = new System.Drawing.Size(119, 19);
            this.math.TabIndex = 8;
            this.math.CheckedChanged += new System.EventHandler(this.math_CheckedChanged);
            // 
            // additionalSimpleButton
            // 
            this.additionalSimpleButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.additionalSimpleButton.Location = new System.Drawing.Point(195, 0);
            this.additionalSimpleButton.Name = "additionalSimpleButton";
            this.additionalSimpleButton.Size = new System.Drawing.Size(179, 23);
            this.additionalSimpleButton.TabIndex = 13;
            this.additionalSimpleButton.Text = "Дополнительные параметры";
            this.additionalSimpleButton.Click += new System.EventHandler(this.additionalSimpleButton_Click);
            // 
            // giaAllowedCheckEdit
            // 
            this.giaAllowedCheckEdit.Location = new System.Drawing.Point(119, 129);
            this.giaAllowedCheckEdit.Name = "giaAllowedCheckEdit";
            this.giaAllowedCheckEdit.Properties.Caption = "Допуск к ГИА-9";
            this.giaAllowedCheckEdit.Properties.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.giaAllowedCheckEdit_Properties_EditValueChanging);
            this.giaAllowedCheckEdit.Size = new System.Drawing.Size(106, 19);
            this.giaAllowedCheckEdit.TabIndex = 6;
            this.giaAllowedCheckEdit.CheckedChanged += new System.EventHandler(this.giaAllowedCheckEdit_CheckedChanged);
            // 
            // giaTypeComboBoxEdit
            // 
            this.giaTypeComboBoxEdit.EditValue = "";
            this.giaTypeComboBoxEdit.Location = new System.Drawing.Point(121, 151);
            this.giaTypeComboBoxEdit.Name = "giaTypeComboBoxEdit";
            this.giaTypeComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.giaTypeComboBoxEdit.Properties.PopupFormMinSize = new System.Drawing.Size(0, 120);
            this.giaTypeComboBoxEdit.Properties.SelectAllItemCaption = "Выбрать все";
            this.giaTypeComboBoxEdit.Properties.SelectAllItemVisible = false;
            this.giaTypeComboBoxEdit.Properties.ShowAllItemVisible = false;
            this.giaTypeComboBoxEdit.Properties.ShowButtons = false;
            this.giaTypeComboBoxEdit.Size = new System.Drawing.Size(119, 20);
            this.giaTypeComboBoxEdit.TabIndex = 9;
            this.giaTypeComboBoxEdit.EditValueChanged += new System.EventHandler(this.giaTypeComboBoxEdit_EditValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(34, 155);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 13);
            this.label1.TabIndex = 82;
            this.label1.Text = "Форма ГИА:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // disabilityCheckEdit
            // 
            this.disabilityCheckEdit.Location = new System.Drawing.Point(119, 179);
            this.disabilityCheckEdit.Name = "disabilityCheckEdit";
            this.disabilityCheckEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.disabilityCheckEdit.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.disabilityCheckEdit.Properties.Caption = "Участник с ОВЗ";
            this.disabilityCheckEdit.Size = new System.Drawing.Size(135, 19);
            this.disabilityCheckEdit.TabIndex = 83;
            this.disabilityCheckEdit.CheckedChanged += new System.EventHandler(this.disabilityCheckEdit_CheckedChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(37, 38);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(78, 13);
            this.labelControl1.TabIndex = 86;
            this.labelControl1.Text = "Выпускная ОО:";
            // 
            // ovzDocsSimpleButton
            // 
            this.ovzDocsSimpleButton.Image = global::RBD.Client.Properties.Resources.call;
            this.ovzDocsSimpleButton.Location = new System.Drawing.Point(646, 150);
            this.ovzDocsSimpleButton.Name = "ovzDocsSimpleButton";
            this.ovzDocsSimpleButton.Size = new System.Drawing.Size(27, 23);
            this.ovzDocsSimpleButton.TabIndex = 88;
            this.ovzDocsSimpleButton.Click += new System.EventHandler(this.ovzDocsSimpleButton_Click);
            // 
            // opusResultLabel
            // 
            this.opusResultLabel.AutoSize = true;
            this.opusResultLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.opusResultLabel.ForeColor = System.Drawing.Color.Green;
            this.opusResultLabel.Location = new System.Drawing.Point(6, 114);
            this.opusResultLabel.Name = "opusResultLabel";
            this.opusResultLabel.Size = new System.Drawing.Size(113, 13);
            this.opusResultLabel.TabIndex = 89;
            this.opusResultLabel.Text = "Зачёт: 2016.12.07";
            this.opusResultLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.opusResultLabel.Visible = false;
            // 
            // cheHasValidTest
            // 
            this.cheHasValidTest.AutoSize = true;
            this.cheHasValidTest.Location = new System.Drawing.Point(137, 114);
            this.cheHasValidTest.Name = "cheHasValidTest";
            this.cheHasValidTest.Size = new System.Drawing.Size(137, 13);
            this.cheHasValidTest.TabIndex = 91;
            this.cheHasValidTest.TabStop = true;
            this.cheHasValidTest.Text = "Есть действующий зачёт";
            this.cheHasValidTest.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.cheHasValidTest_LinkClicked);
            // 
            // hasValidCheckCheckEdit
            // 
            this.hasValidCheckCheckEdit.Location = new System.Drawing.Point(119, 111);
            this.hasValidCheckCheckEdit.Name = "hasValidCheckCheckEdit";
            this.hasValidCheckCheckEdit.Properties.AutoWidth = true;
            this.hasValidCheckCheckEdit.Properties.Caption = "";
            this.hasValidCheckCheckEdit.Properties.ReadOnly = true;
            this.hasValidCheckCheckEdit.Properties.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.giaAllowedCheckEdit_Properties_EditValueChanging);
            this.hasValidCheckCheckEdit.Size = new System.Drawing.Size(23, 19);
            this.hasValidCheckCheckEdit.TabIndex = 92;
            // 
            // bt_CommentEdit
            // 
            this.bt_CommentEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.bt_CommentEdit.Location = new System.Drawing.Point(0, 0);
            this.bt_CommentEdit.Name = "bt_CommentEdit";
            this.bt_CommentEdit.Size = new System.Drawing.Size(179, 23);
            this.bt_CommentEdit.TabIndex = 93;
            this.bt_CommentEdit.Text = "Примечания";
            this.bt_CommentEdit.Click += new System.EventHandler(this.bt_CommentEdit_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.additionalSimpleButton);
            this.panelControl1.Controls.Add(this.buttonSeparatorPanelControl);
            this.panelControl1.Controls.Add(this.bt_CommentEdit);
            this.panelControl1.Location = new System.Drawing.Point(121, 205);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(528, 23);
            this.panelControl1.TabIndex = 94;
            // 
            // buttonSeparatorPanelControl
            // 
            this.buttonSeparatorPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonSeparatorPanelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonSeparatorPanelControl.Location = new System.Drawing.Point(179, 0);
            this.buttonSeparatorPanelControl.Name = "buttonSeparatorPanelControl";
            this.buttonSeparatorPanelControl.Size = new System.Drawing.Size(16, 23);
            this.buttonSeparatorPanelControl.TabIndex = 95;
            // 
            // outcomingSchoolSelector
            // 
            this.outcomingSchoolSelector.AllowMultiselect = false;
            this.outcomingSchoolSelector.IsChanged = false;
            this.outcomingSchoolSelector.Location = new System.Drawing.Point(121, 29);
            this.outcomingSchoolSelector.Name = "outcomingSchoolSelector";
            this.outcomingSchoolSelector.Presenter = null;
            this.outcomingSchoolSelector.Selections = null;
            this.outcomingSchoolSelector.SingleSelection = null;
            this.outcomingSchoolSelector.Size = new System.Drawing.Size(551, 27);
            this.outcomingSchoolSelector.TabIndex = 2;
            this.outcomingSchoolSelector.Title = "Справочник ОО";
            this.outcomingSchoolSelector.UndefinedText = null;
            this.outcomingSchoolSelector.OnClick += new System.EventHandler<RBD.Common.EventArgs.CancelHandler>(this.outcomingSchoolSelector_OnClick);
            this.outcomingSchoolSelector.OnSelect += new System.EventHandler(this.outcomingSchoolSelector_OnSelect);
            // 
            // shoolsSelector
            // 
            this.shoolsSelector.AllowMultiselect = false;
            this.shoolsSelector.IsChanged = false;
            this.shoolsSelector.Location = new System.Drawing.Point(121, 3);
            this.shoolsSelector.Name = "shoolsSelector";
            this.shoolsSelector.Presenter = null;
            this.shoolsSelector.Selections = null;
            this.shoolsSelector.SingleSelection = null;
            this.shoolsSelector.Size = new System.Drawing.Size(551, 27);
            this.shoolsSelector.TabIndex = 0;
            this.shoolsSelector.Title = "Справочник ОО";
            this.shoolsSelector.UndefinedText = null;
            this.shoolsSelector.OnClick += new System.EventHandler<RBD.Common.EventArgs.CancelHandler>(this.shoolsSelector_OnClick);
            this.shoolsSelector.OnSelect += new System.EventHandler(this.oySelector_OnSelect);
            // 
            // ParticipantParamInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.cheHasValidTest);
            this.Controls.Add(this.hasValidCheckCheckEdit);
            this.Controls.Add(this.regionLabel);
            this.Controls.Add(this.cb_region);
            this.Controls.Add(this.opusResultLabel);
            this.Controls.Add(this.ovzDocsSimpleButton);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.disabilityCheckEdit);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.giaTypeComboBoxEdit);
            this.Controls.Add(this.giaAllowedCheckEdit);
            this.Controls.Add(this.outcomingSchoolSelector);
            this.Controls.Add(this.math);
            this.Controls.Add(this.rus);
            this.Controls.Add(this.cb_limit);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cb_eduForm);
            this.Controls.Add(this.bt_ShowReg);
            this.Controls.Add(this.cb_ParticipiantCategory);
            this.Controls.Add(this.categorylabel);
            this.Controls.Add(this.shoolsSelector);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.tb_Klass);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label23);
            this.Name = "ParticipantParamInfoControl";
            this.Size = new System.Drawing.Size(744, 245);
            ((System.ComponentModel.ISupportInitialize)(this.cb_region.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Klass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipiantCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_eduForm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_limit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.math.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.giaAllowedCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.giaTypeComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.disabilityCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hasValidCheckCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonSeparatorPanelControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl regionLabel;
        private DevExpress.XtraEditors.LookUpEdit cb_region;
        private System.Windows.Forms.Label label16;
        private DevExpress.XtraEditors.TextEdit tb_Klass;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label23;
        private ControlCommon.DictionarySelector shoolsSelector;
        private DevExpress.XtraEditors.LookUpEdit cb_ParticipiantCategory;
        private System.Windows.Forms.Label categorylabel;
        private DevExpress.XtraEditors.SimpleButton bt_ShowReg;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.LookUpEdit cb_eduForm;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.LookUpEdit cb_limit;
        private DevExpress.XtraEditors.CheckEdit rus;
        private DevExpress.XtraEditors.CheckEdit math;
        private ControlCommon.DictionarySelector outcomingSchoolSelector;
        private DevExpress.XtraEditors.SimpleButton additionalSimpleButton;
        private DevExpress.XtraEditors.CheckEdit giaAllowedCheckEdit;
        private DevExpress.XtraEditors.CheckedComboBoxEdit giaTypeComboBoxEdit;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.CheckEdit disabilityCheckEdit;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton ovzDocsSimpleButton;
        private System.Windows.Forms.Label opusResultLabel;
        private System.Windows.Forms.LinkLabel cheHasValidTest;
        private DevExpress.XtraEditors.CheckEdit hasValidCheckCheckEdit;
        private DevExpress.XtraEditors.SimpleButton bt_CommentEdit;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl buttonSeparatorPanelControl;
    }
}
