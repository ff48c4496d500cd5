namespace RBD.Client.Forms.Controls.Planning
{
    partial class ExamMainControl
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
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.bt_Clear = new DevExpress.XtraEditors.SimpleButton();
            this.bt_Show = new DevExpress.XtraEditors.SimpleButton();
            this.bt_schedule = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.tb_Subj = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_Wave = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_Date = new DevExpress.XtraEditors.TextEdit();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.dictionarySelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.label4 = new System.Windows.Forms.Label();
            this.teExamForm = new DevExpress.XtraEditors.TextEdit();
            this.cb_selectorType = new DevExpress.XtraEditors.RadioGroup();
            this.pe_Filter = new DevExpress.XtraEditors.PictureEdit();
            this.pn_blank = new DevExpress.XtraEditors.PanelControl();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.testTypeNameLabel = new System.Windows.Forms.Label();
            this.testTypeNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Subj.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Wave.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Date.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teExamForm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_selectorType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pe_Filter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pn_blank)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.testTypeNameTextEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.bt_Clear);
            this.panelControl1.Controls.Add(this.bt_Show);
            this.panelControl1.Controls.Add(this.bt_schedule);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl1.Location = new System.Drawing.Point(641, 2);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(175, 52);
            this.panelControl1.TabIndex = 0;
            // 
            // bt_Clear
            // 
            this.bt_Clear.Dock = System.Windows.Forms.DockStyle.Top;
            this.bt_Clear.Image = global::RBD.Client.Properties.Resources.stop;
            this.bt_Clear.Location = new System.Drawing.Point(68, 25);
            this.bt_Clear.Name = "bt_Clear";
            this.bt_Clear.Size = new System.Drawing.Size(107, 25);
            this.bt_Clear.TabIndex = 3;
            this.bt_Clear.Text = "Очистить";
            this.bt_Clear.Click += new System.EventHandler(this.bt_Clear_Click);
            // 
            // bt_Show
            // 
            this.bt_Show.BackgroundImage = global::RBD.Client.Properties.Resources.ok;
            this.bt_Show.Dock = System.Windows.Forms.DockStyle.Top;
            this.bt_Show.Image = global::RBD.Client.Properties.Resources.ok;
            this.bt_Show.Location = new System.Drawing.Point(68, 0);
            this.bt_Show.Name = "bt_Show";
            this.bt_Show.Size = new System.Drawing.Size(107, 25);
            this.bt_Show.TabIndex = 2;
            this.bt_Show.Text = "Показать";
            this.bt_Show.Click += new System.EventHandler(this.bt_Show_Click);
            // 
            // bt_schedule
            // 
            this.bt_schedule.Appearance.Options.UseTextOptions = true;
            this.bt_schedule.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.bt_schedule.Dock = System.Windows.Forms.DockStyle.Left;
            this.bt_schedule.Location = new System.Drawing.Point(0, 0);
            this.bt_schedule.Name = "bt_schedule";
            this.bt_schedule.Size = new System.Drawing.Size(68, 52);
            this.bt_schedule.TabIndex = 1;
            this.bt_schedule.Text = "Расписание ГИА";
            this.bt_schedule.Click += new System.EventHandler(this.bt_schedule_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.panelControl4);
            this.panelControl2.Controls.Add(this.panelControl3);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 2);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(641, 52);
            this.panelControl2.TabIndex = 1;
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.tb_Subj);
            this.panelControl4.Controls.Add(this.label2);
            this.panelControl4.Controls.Add(this.tb_Wave);
            this.panelControl4.Controls.Add(this.label1);
            this.panelControl4.Controls.Add(this.label3);
            this.panelControl4.Controls.Add(this.tb_Date);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl4.Location = new System.Drawing.Point(0, 0);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
            this.panelControl4.Size = new System.Drawing.Size(641, 24);
            this.panelControl4.TabIndex = 6;
            // 
            // tb_Subj
            // 
            this.tb_Subj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_Subj.Location = new System.Drawing.Point(196, 2);
            this.tb_Subj.Name = "tb_Subj";
            this.tb_Subj.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.tb_Subj.Properties.Appearance.Options.UseBackColor = true;
            this.tb_Subj.Properties.ReadOnly = true;
            this.tb_Subj.Size = new System.Drawing.Size(303, 20);
            this.tb_Subj.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Left;
            this.label2.Location = new System.Drawing.Point(133, 2);
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.label2.Size = new System.Drawing.Size(63, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "Предметы:";
            // 
            // tb_Wave
            // 
            this.tb_Wave.Dock = System.Windows.Forms.DockStyle.Left;
            this.tb_Wave.Location = new System.Drawing.Point(36, 2);
            this.tb_Wave.Name = "tb_Wave";
            this.tb_Wave.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.tb_Wave.Properties.Appearance.Options.UseBackColor = true;
            this.tb_Wave.Properties.ReadOnly = true;
            this.tb_Wave.Size = new System.Drawing.Size(97, 20);
            this.tb_Wave.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Location = new System.Drawing.Point(0, 2);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.label1.Size = new System.Drawing.Size(36, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Этап:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Right;
            this.label3.Location = new System.Drawing.Point(499, 2);
            this.label3.Name = "label3";
            this.label3.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.label3.Size = new System.Drawing.Size(43, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "  Дата:";
            // 
            // tb_Date
            // 
            this.tb_Date.Dock = System.Windows.Forms.DockStyle.Right;
            this.tb_Date.Location = new System.Drawing.Point(542, 2);
            this.tb_Date.Name = "tb_Date";
            this.tb_Date.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.tb_Date.Properties.Appearance.Options.UseBackColor = true;
            this.tb_Date.Properties.ReadOnly = true;
            this.tb_Date.Size = new System.Drawing.Size(97, 20);
            this.tb_Date.TabIndex = 5;
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.dictionarySelector);
            this.panelControl3.Controls.Add(this.panelControl6);
            this.panelControl3.Controls.Add(this.cb_selectorType);
            this.panelControl3.Controls.Add(this.pe_Filter);
            this.panelControl3.Controls.Add(this.pn_blank);
            this.panelControl3.Controls.Add(this.panelControl5);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl3.Location = new System.Drawing.Point(0, 24);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(641, 28);
            this.panelControl3.TabIndex = 3;
            // 
            // dictionarySelector
            // 
            this.dictionarySelector.AllowMultiselect = true;
            this.dictionarySelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dictionarySelector.IsChanged = false;
            this.dictionarySelector.Location = new System.Drawing.Point(160, 0);
            this.dictionarySelector.Name = "dictionarySelector";
            this.dictionarySelector.Presenter = null;
            this.dictionarySelector.Selections = null;
            this.dictionarySelector.SingleSelection = null;
            this.dictionarySelector.Size = new System.Drawing.Size(150, 28);
            this.dictionarySelector.TabIndex = 11;
            this.dictionarySelector.Title = null;
            this.dictionarySelector.UndefinedText = null;
            // 
            // panelControl6
            // 
            this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl6.Controls.Add(this.label4);
            this.panelControl6.Controls.Add(this.teExamForm);
            this.panelControl6.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl6.Location = new System.Drawing.Point(310, 0);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Padding = new System.Windows.Forms.Padding(5, 3, 2, 0);
            this.panelControl6.Size = new System.Drawing.Size(188, 28);
            this.panelControl6.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Right;
            this.label4.Location = new System.Drawing.Point(10, 3);
            this.label4.Name = "label4";
            this.label4.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.label4.Size = new System.Drawing.Size(92, 16);
            this.label4.TabIndex = 6;
            this.label4.Text = "Форма экзамена:";
            // 
            // teExamForm
            // 
            this.teExamForm.Dock = System.Windows.Forms.DockStyle.Right;
            this.teExamForm.Location = new System.Drawing.Point(102, 3);
            this.teExamForm.Name = "teExamForm";
            this.teExamForm.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.teExamForm.Properties.Appearance.Options.UseBackColor = true;
            this.teExamForm.Properties.ReadOnly = true;
            this.teExamForm.Size = new System.Drawing.Size(84, 20);
            this.teExamForm.TabIndex = 7;
            // 
            // cb_selectorType
            // 
            this.cb_selectorType.Dock = System.Windows.Forms.DockStyle.Left;
            this.cb_selectorType.EditValue = 0;
            this.cb_selectorType.Location = new System.Drawing.Point(48, 0);
            this.cb_selectorType.Name = "cb_selectorType";
            this.cb_selectorType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cb_selectorType.Properties.Appearance.Options.UseBackColor = true;
            this.cb_selectorType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cb_selectorType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "МСУ"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "АТЕ")});
            this.cb_selectorType.Size = new System.Drawing.Size(112, 28);
            this.cb_selectorType.TabIndex = 1;
            this.cb_selectorType.SelectedIndexChanged += new System.EventHandler(this.cb_selectorType_SelectedIndexChanged);
            // 
            // pe_Filter
            // 
            this.pe_Filter.Dock = System.Windows.Forms.DockStyle.Left;
            this.pe_Filter.EditValue = global::RBD.Client.Properties.Resources.info;
            this.pe_Filter.Location = new System.Drawing.Point(24, 0);
            this.pe_Filter.Name = "pe_Filter";
            this.pe_Filter.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pe_Filter.Properties.Appearance.Options.UseBackColor = true;
            this.pe_Filter.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pe_Filter.Size = new System.Drawing.Size(24, 28);
            this.pe_Filter.TabIndex = 4;
            this.pe_Filter.VisibleChanged += new System.EventHandler(this.pe_Filter_VisibleChanged);
            // 
            // pn_blank
            // 
            this.pn_blank.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pn_blank.Dock = System.Windows.Forms.DockStyle.Left;
            this.pn_blank.Location = new System.Drawing.Point(0, 0);
            this.pn_blank.Name = "pn_blank";
            this.pn_blank.Size = new System.Drawing.Size(24, 28);
            this.pn_blank.TabIndex = 5;
            // 
            // panelControl5
            // 
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.testTypeNameLabel);
            this.panelControl5.Controls.Add(this.testTypeNameTextEdit);
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl5.Location = new System.Drawing.Point(498, 0);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Padding = new System.Windows.Forms.Padding(5, 3, 2, 0);
            this.panelControl5.Size = new System.Drawing.Size(143, 28);
            this.panelControl5.TabIndex = 8;
            // 
            // testTypeNameLabel
            // 
            this.testTypeNameLabel.AutoSize = true;
            this.testTypeNameLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.testTypeNameLabel.Location = new System.Drawing.Point(7, 3);
            this.testTypeNameLabel.Name = "testTypeNameLabel";
            this.testTypeNameLabel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.testTypeNameLabel.Size = new System.Drawing.Size(66, 16);
            this.testTypeNameLabel.TabIndex = 6;
            this.testTypeNameLabel.Text = "Форма ГИА:";
            // 
            // testTypeNameTextEdit
            // 
            this.testTypeNameTextEdit.Dock = System.Windows.Forms.DockStyle.Right;
            this.testTypeNameTextEdit.Location = new System.Drawing.Point(73, 3);
            this.testTypeNameTextEdit.Name = "testTypeNameTextEdit";
            this.testTypeNameTextEdit.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.testTypeNameTextEdit.Properties.Appearance.Options.UseBackColor = true;
            this.testTypeNameTextEdit.Properties.ReadOnly = true;
            this.testTypeNameTextEdit.Size = new System.Drawing.Size(68, 20);
            this.testTypeNameTextEdit.TabIndex = 7;
            // 
            // ExamMainControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Name = "ExamMainControl";
            this.Padding = new System.Windows.Forms.Padding(0, 2, 2, 0);
            this.Size = new System.Drawing.Size(818, 54);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Subj.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Wave.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Date.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            this.panelControl6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teExamForm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_selectorType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pe_Filter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pn_blank)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.panelControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.testTypeNameTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton bt_Clear;
        private DevExpress.XtraEditors.SimpleButton bt_Show;
        private DevExpress.XtraEditors.SimpleButton bt_schedule;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.RadioGroup cb_selectorType;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PictureEdit pe_Filter;
        private DevExpress.XtraEditors.TextEdit tb_Wave;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit tb_Subj;
        private DevExpress.XtraEditors.TextEdit tb_Date;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PanelControl pn_blank;
        private System.Windows.Forms.Label testTypeNameLabel;
        private DevExpress.XtraEditors.TextEdit testTypeNameTextEdit;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector dictionarySelector;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.TextEdit teExamForm;
    }
}
