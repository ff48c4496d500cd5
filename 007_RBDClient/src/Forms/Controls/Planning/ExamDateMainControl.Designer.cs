namespace RBD.Client.Forms.Controls.Planning {
    partial class ExamDateMainControl {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.lbExamForm = new System.Windows.Forms.Label();
            this.cbExamForm = new DevExpress.XtraEditors.ComboBoxEdit();
            this.testTypeLabel = new System.Windows.Forms.Label();
            this.testTypeComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cb_waves = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.comboSecond = new DevExpress.XtraEditors.ComboBoxEdit();
            this.xtraScrollableControl3 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.examsScrollableControl = new DevExpress.XtraEditors.XtraScrollableControl();
            this.checkEdit7 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit8 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit9 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit10 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit6 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            this.subjectsPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.comboMain = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.btExecute = new DevExpress.XtraEditors.SimpleButton();
            this.clearSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.selectSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.cbExamForm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.testTypeComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_waves.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSecond.Properties)).BeginInit();
            this.xtraScrollableControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.examsScrollableControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subjectsPanelControl)).BeginInit();
            this.subjectsPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboMain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbExamForm
            // 
            this.lbExamForm.AutoSize = true;
            this.lbExamForm.Location = new System.Drawing.Point(5, 34);
            this.lbExamForm.Name = "lbExamForm";
            this.lbExamForm.Size = new System.Drawing.Size(88, 13);
            this.lbExamForm.TabIndex = 29;
            this.lbExamForm.Text = "Форма экзамена";
            // 
            // cbExamForm
            // 
            this.cbExamForm.EnterMoveNextControl = true;
            this.cbExamForm.Location = new System.Drawing.Point(98, 31);
            this.cbExamForm.Name = "cbExamForm";
            this.cbExamForm.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.cbExamForm.Properties.AppearanceReadOnly.BackColor2 = System.Drawing.Color.White;
            this.cbExamForm.Properties.AppearanceReadOnly.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.cbExamForm.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cbExamForm.Properties.AppearanceReadOnly.Options.UseBorderColor = true;
            this.cbExamForm.Properties.AutoComplete = false;
            this.cbExamForm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbExamForm.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbExamForm.Size = new System.Drawing.Size(115, 20);
            this.cbExamForm.TabIndex = 28;
            // 
            // testTypeLabel
            // 
            this.testTypeLabel.Location = new System.Drawing.Point(8, 8);
            this.testTypeLabel.Name = "testTypeLabel";
            this.testTypeLabel.Size = new System.Drawing.Size(85, 13);
            this.testTypeLabel.TabIndex = 27;
            this.testTypeLabel.Text = "Форма ГИА";
            this.testTypeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // testTypeComboBoxEdit
            // 
            this.testTypeComboBoxEdit.EnterMoveNextControl = true;
            this.testTypeComboBoxEdit.Location = new System.Drawing.Point(98, 5);
            this.testTypeComboBoxEdit.Name = "testTypeComboBoxEdit";
            this.testTypeComboBoxEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.testTypeComboBoxEdit.Properties.AppearanceReadOnly.BackColor2 = System.Drawing.Color.White;
            this.testTypeComboBoxEdit.Properties.AppearanceReadOnly.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.testTypeComboBoxEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.testTypeComboBoxEdit.Properties.AppearanceReadOnly.Options.UseBorderColor = true;
            this.testTypeComboBoxEdit.Properties.AutoComplete = false;
            this.testTypeComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.testTypeComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.testTypeComboBoxEdit.Size = new System.Drawing.Size(115, 20);
            this.testTypeComboBoxEdit.TabIndex = 26;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(320, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 13);
            this.label3.TabIndex = 25;
            this.label3.Text = "Резервная дата";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(214, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 13);
            this.label1.TabIndex = 22;
            this.label1.Text = "Основная дата";
            // 
            // cb_waves
            // 
            this.cb_waves.EditValue = 2;
            this.cb_waves.Location = new System.Drawing.Point(50, 6);
            this.cb_waves.Name = "cb_waves";
            this.cb_waves.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cb_waves.Properties.Appearance.Options.UseBackColor = true;
            this.cb_waves.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cb_waves.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0D, "Досрочный февральский"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Досрочный"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Основной"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "Дополнительный")});
            this.cb_waves.Size = new System.Drawing.Size(370, 48);
            this.cb_waves.TabIndex = 21;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(13, 10);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(29, 13);
            this.labelControl1.TabIndex = 20;
            this.labelControl1.Text = "Этап:";
            // 
            // comboSecond
            // 
            this.comboSecond.Location = new System.Drawing.Point(325, 31);
            this.comboSecond.Name = "comboSecond";
            this.comboSecond.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboSecond.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboSecond.Size = new System.Drawing.Size(100, 20);
            this.comboSecond.TabIndex = 19;
            this.comboSecond.EditValueChanged += new System.EventHandler(this.comboBoxEdit_EditValueChanged);
            // 
            // xtraScrollableControl3
            // 
            this.xtraScrollableControl3.Appearance.BackColor = System.Drawing.Color.White;
            this.xtraScrollableControl3.Appearance.Options.UseBackColor = true;
            this.xtraScrollableControl3.Controls.Add(this.panelControl1);
            this.xtraScrollableControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl3.Location = new System.Drawing.Point(2, 2);
            this.xtraScrollableControl3.Name = "xtraScrollableControl3";
            this.xtraScrollableControl3.Size = new System.Drawing.Size(431, 358);
            this.xtraScrollableControl3.TabIndex = 18;
            this.xtraScrollableControl3.Resize += new System.EventHandler(this.xtraScrollableControl3_Resize);
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.examsScrollableControl);
            this.panelControl1.Controls.Add(this.subjectsPanelControl);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(414, 369);
            this.panelControl1.TabIndex = 2;
            // 
            // examsScrollableControl
            // 
            this.examsScrollableControl.Appearance.BackColor = System.Drawing.Color.White;
            this.examsScrollableControl.Appearance.Options.UseBackColor = true;
            this.examsScrollableControl.Controls.Add(this.checkEdit7);
            this.examsScrollableControl.Controls.Add(this.checkEdit8);
            this.examsScrollableControl.Controls.Add(this.checkEdit9);
            this.examsScrollableControl.Controls.Add(this.checkEdit10);
            this.examsScrollableControl.Controls.Add(this.checkEdit6);
            this.examsScrollableControl.Controls.Add(this.checkEdit5);
            this.examsScrollableControl.Controls.Add(this.checkEdit4);
            this.examsScrollableControl.Controls.Add(this.checkEdit3);
            this.examsScrollableControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.examsScrollableControl.Location = new System.Drawing.Point(211, 0);
            this.examsScrollableControl.Name = "examsScrollableControl";
            this.examsScrollableControl.Size = new System.Drawing.Size(203, 369);
            this.examsScrollableControl.TabIndex = 1;
            // 
            // checkEdit7
            // 
            this.checkEdit7.Location = new System.Drawing.Point(107, 62);
            this.checkEdit7.Name = "checkEdit7";
            this.checkEdit7.Properties.Caption = "29.05.2015";
            this.checkEdit7.Size = new System.Drawing.Size(95, 19);
            this.checkEdit7.TabIndex = 12;
            // 
            // checkEdit8
            // 
            this.checkEdit8.Location = new System.Drawing.Point(107, 43);
            this.checkEdit8.Name = "checkEdit8";
            this.checkEdit8.Properties.Caption = "29.05.2015";
            this.checkEdit8.Size = new System.Drawing.Size(95, 19);
            this.checkEdit8.TabIndex = 11;
            // 
            // checkEdit9
            // 
            this.checkEdit9.Location = new System.Drawing.Point(107, 24);
            this.checkEdit9.Name = "checkEdit9";
            this.checkEdit9.Properties.Caption = "29.05.2015";
            this.checkEdit9.Size = new System.Drawing.Size(95, 19);
            this.checkEdit9.TabIndex = 10;
            // 
            // checkEdit10
            // 
            this.checkEdit10.Location = new System.Drawing.Point(107, 5);
            this.checkEdit10.Name = "checkEdit10";
            this.checkEdit10.Properties.Caption = "29.05.2015";
            this.checkEdit10.Size = new System.Drawing.Size(95, 19);
            this.checkEdit10.TabIndex = 9;
            // 
            // checkEdit6
            // 
            this.checkEdit6.Location = new System.Drawing.Point(8, 62);
            this.checkEdit6.Name = "checkEdit6";
            this.checkEdit6.Properties.Caption = "29.05.2015";
            this.checkEdit6.Size = new System.Drawing.Size(95, 19);
            this.checkEdit6.TabIndex = 8;
            // 
            // checkEdit5
            // 
            this.checkEdit5.Location = new System.Drawing.Point(8, 43);
            this.checkEdit5.Name = "checkEdit5";
            this.checkEdit5.Properties.Caption = "29.05.2015";
            this.checkEdit5.Size = new System.Drawing.Size(95, 19);
            this.checkEdit5.TabIndex = 7;
            // 
            // checkEdit4
            // 
            this.checkEdit4.Location = new System.Drawing.Point(8, 24);
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Caption = "29.05.2015";
            this.checkEdit4.Size = new System.Drawing.Size(95, 19);
            this.checkEdit4.TabIndex = 6;
            // 
            // checkEdit3
            // 
            this.checkEdit3.Location = new System.Drawing.Point(8, 5);
            this.checkEdit3.Name = "checkEdit3";
            this.checkEdit3.Properties.Caption = "29.05.2015";
            this.checkEdit3.Size = new System.Drawing.Size(93, 19);
            this.checkEdit3.TabIndex = 5;
            // 
            // subjectsPanelControl
            // 
            this.subjectsPanelControl.Appearance.BackColor = System.Drawing.Color.White;
            this.subjectsPanelControl.Appearance.Options.UseBackColor = true;
            this.subjectsPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.subjectsPanelControl.Controls.Add(this.labelControl5);
            this.subjectsPanelControl.Controls.Add(this.labelControl4);
            this.subjectsPanelControl.Controls.Add(this.labelControl3);
            this.subjectsPanelControl.Controls.Add(this.labelControl2);
            this.subjectsPanelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.subjectsPanelControl.Location = new System.Drawing.Point(0, 0);
            this.subjectsPanelControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.subjectsPanelControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.subjectsPanelControl.Name = "subjectsPanelControl";
            this.subjectsPanelControl.Padding = new System.Windows.Forms.Padding(5);
            this.subjectsPanelControl.Size = new System.Drawing.Size(211, 369);
            this.subjectsPanelControl.TabIndex = 0;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(8, 65);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(81, 13);
            this.labelControl5.TabIndex = 3;
            this.labelControl5.Text = "Испанский язык";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(8, 46);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(61, 13);
            this.labelControl4.TabIndex = 2;
            this.labelControl4.Text = "Литература";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(8, 27);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(62, 13);
            this.labelControl3.TabIndex = 1;
            this.labelControl3.Text = "Математика";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(8, 8);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(68, 13);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "Русский язык";
            // 
            // comboMain
            // 
            this.comboMain.Location = new System.Drawing.Point(219, 31);
            this.comboMain.Name = "comboMain";
            this.comboMain.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboMain.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboMain.Size = new System.Drawing.Size(100, 20);
            this.comboMain.TabIndex = 16;
            this.comboMain.EditValueChanged += new System.EventHandler(this.comboBoxEdit_EditValueChanged);
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.xtraScrollableControl3);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(0, 114);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(435, 362);
            this.panelControl3.TabIndex = 30;
            // 
            // panelControl4
            // 
            this.panelControl4.Controls.Add(this.btExecute);
            this.panelControl4.Controls.Add(this.clearSimpleButton);
            this.panelControl4.Controls.Add(this.selectSimpleButton);
            this.panelControl4.Controls.Add(this.simpleButton1);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl4.Location = new System.Drawing.Point(0, 476);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(435, 31);
            this.panelControl4.TabIndex = 31;
            // 
            // btExecute
            // 
            this.btExecute.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btExecute.Dock = System.Windows.Forms.DockStyle.Right;
            this.btExecute.Location = new System.Drawing.Point(208, 2);
            this.btExecute.Name = "btExecute";
            this.btExecute.Size = new System.Drawing.Size(75, 27);
            this.btExecute.TabIndex = 1;
            this.btExecute.Text = "Показать";
            this.btExecute.Click += new System.EventHandler(this.btExecute_Click);
            // 
            // clearSimpleButton
            // 
            this.clearSimpleButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.clearSimpleButton.Location = new System.Drawing.Point(2, 2);
            this.clearSimpleButton.Name = "clearSimpleButton";
            this.clearSimpleButton.Size = new System.Drawing.Size(75, 27);
            this.clearSimpleButton.TabIndex = 2;
            this.clearSimpleButton.Text = "Очистить";
            this.clearSimpleButton.Click += new System.EventHandler(this.clearSimpleButton_Click);
            // 
            // selectSimpleButton
            // 
            this.selectSimpleButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.selectSimpleButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.selectSimpleButton.Location = new System.Drawing.Point(283, 2);
            this.selectSimpleButton.Name = "selectSimpleButton";
            this.selectSimpleButton.Size = new System.Drawing.Size(75, 27);
            this.selectSimpleButton.TabIndex = 1;
            this.selectSimpleButton.Text = "Выбрать";
            this.selectSimpleButton.Click += new System.EventHandler(this.selectSimpleButton_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.simpleButton1.Location = new System.Drawing.Point(358, 2);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 27);
            this.simpleButton1.TabIndex = 0;
            this.simpleButton1.Text = "Отмена";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // panelControl5
            // 
            this.panelControl5.AutoSize = true;
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.labelControl1);
            this.panelControl5.Controls.Add(this.cb_waves);
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl5.Location = new System.Drawing.Point(0, 0);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(435, 57);
            this.panelControl5.TabIndex = 32;
            // 
            // panelControl6
            // 
            this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl6.Controls.Add(this.comboMain);
            this.panelControl6.Controls.Add(this.comboSecond);
            this.panelControl6.Controls.Add(this.label1);
            this.panelControl6.Controls.Add(this.label3);
            this.panelControl6.Controls.Add(this.lbExamForm);
            this.panelControl6.Controls.Add(this.testTypeComboBoxEdit);
            this.panelControl6.Controls.Add(this.cbExamForm);
            this.panelControl6.Controls.Add(this.testTypeLabel);
            this.panelControl6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl6.Location = new System.Drawing.Point(0, 57);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(435, 57);
            this.panelControl6.TabIndex = 33;
            // 
            // ExamDateMainControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(435, 507);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelControl6);
            this.Controls.Add(this.panelControl5);
            this.Controls.Add(this.panelControl4);
            this.MinimumSize = new System.Drawing.Size(451, 464);
            this.Name = "ExamDateMainControl";
            this.Text = "Расписание ГИА";
            ((System.ComponentModel.ISupportInitialize)(this.cbExamForm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.testTypeComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_waves.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSecond.Properties)).EndInit();
            this.xtraScrollableControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.examsScrollableControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subjectsPanelControl)).EndInit();
            this.subjectsPanelControl.ResumeLayout(false);
            this.subjectsPanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboMain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.panelControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            this.panelControl6.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.XtraScrollableControl examsScrollableControl;
        private DevExpress.XtraEditors.CheckEdit checkEdit7;
        private DevExpress.XtraEditors.CheckEdit checkEdit8;
        private DevExpress.XtraEditors.CheckEdit checkEdit9;
        private DevExpress.XtraEditors.CheckEdit checkEdit10;
        private DevExpress.XtraEditors.CheckEdit checkEdit6;
        private DevExpress.XtraEditors.CheckEdit checkEdit5;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private DevExpress.XtraEditors.PanelControl subjectsPanelControl;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit comboMain;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl3;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit comboSecond;
        private System.Windows.Forms.Label lbExamForm;
        private DevExpress.XtraEditors.ComboBoxEdit cbExamForm;
        private System.Windows.Forms.Label testTypeLabel;
        private DevExpress.XtraEditors.ComboBoxEdit testTypeComboBoxEdit;
        protected System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.RadioGroup cb_waves;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.SimpleButton btExecute;
        private DevExpress.XtraEditors.SimpleButton clearSimpleButton;
        private DevExpress.XtraEditors.SimpleButton selectSimpleButton;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.PanelControl panelControl6;
    }
}
