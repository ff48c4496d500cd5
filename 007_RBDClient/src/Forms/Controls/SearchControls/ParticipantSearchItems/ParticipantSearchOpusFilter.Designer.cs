namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems {
    partial class ParticipantSearchOpusFilter {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.cb_OpusResult = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.tb_VariantNumber = new DevExpress.XtraEditors.TextEdit();
            this.cb_Status = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.cbSearchType = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.cbSubjects = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.cbDates = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.cbWave = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.subjectsLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.bt_Close = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_OpusResult.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_VariantNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Status.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSearchType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSubjects.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbWave.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.cb_OpusResult);
            this.panelControl2.Controls.Add(this.labelControl7);
            this.panelControl2.Controls.Add(this.labelControl6);
            this.panelControl2.Controls.Add(this.tb_VariantNumber);
            this.panelControl2.Controls.Add(this.cb_Status);
            this.panelControl2.Controls.Add(this.labelControl8);
            this.panelControl2.Controls.Add(this.cbSearchType);
            this.panelControl2.Controls.Add(this.labelControl5);
            this.panelControl2.Controls.Add(this.cbSubjects);
            this.panelControl2.Controls.Add(this.cbDates);
            this.panelControl2.Controls.Add(this.cbWave);
            this.panelControl2.Controls.Add(this.labelControl3);
            this.panelControl2.Controls.Add(this.subjectsLabelControl);
            this.panelControl2.Controls.Add(this.labelControl2);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(100, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(893, 87);
            this.panelControl2.TabIndex = 11;
            this.panelControl2.Paint += new System.Windows.Forms.PaintEventHandler(this.panelControl2_Paint);
            // 
            // cb_OpusResult
            // 
            this.cb_OpusResult.Location = new System.Drawing.Point(706, 60);
            this.cb_OpusResult.Name = "cb_OpusResult";
            this.cb_OpusResult.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_OpusResult.Properties.Items.AddRange(new object[] {
            "",
            "Зачет",
            "Незачет",
            "Нет результата"});
            this.cb_OpusResult.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cb_OpusResult.Size = new System.Drawing.Size(161, 20);
            this.cb_OpusResult.TabIndex = 77;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Options.UseTextOptions = true;
            this.labelControl7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl7.Location = new System.Drawing.Point(584, 56);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(116, 26);
            this.labelControl7.TabIndex = 76;
            this.labelControl7.Text = "Результат \r\nсочинения/изложения:";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(12, 63);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(97, 13);
            this.labelControl6.TabIndex = 75;
            this.labelControl6.Text = "Статус обработки:";
            // 
            // tb_VariantNumber
            // 
            this.tb_VariantNumber.Location = new System.Drawing.Point(706, 34);
            this.tb_VariantNumber.Name = "tb_VariantNumber";
            this.tb_VariantNumber.Properties.Mask.EditMask = "\\d{1,}";
            this.tb_VariantNumber.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tb_VariantNumber.Size = new System.Drawing.Size(161, 20);
            this.tb_VariantNumber.TabIndex = 72;
            // 
            // cb_Status
            // 
            this.cb_Status.Location = new System.Drawing.Point(115, 60);
            this.cb_Status.Name = "cb_Status";
            this.cb_Status.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cb_Status.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.cb_Status.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_Status.Properties.NullText = "Любой";
            this.cb_Status.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.cb_Status.Properties.ShowHeader = false;
            this.cb_Status.Size = new System.Drawing.Size(454, 20);
            this.cb_Status.TabIndex = 74;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(590, 37);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(110, 13);
            this.labelControl8.TabIndex = 73;
            this.labelControl8.Text = "Номер темы (текста):";
            // 
            // cbSearchType
            // 
            this.cbSearchType.Location = new System.Drawing.Point(93, 8);
            this.cbSearchType.Name = "cbSearchType";
            this.cbSearchType.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cbSearchType.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.cbSearchType.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cbSearchType.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.cbSearchType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbSearchType.Properties.DropDownRows = 8;
            this.cbSearchType.Properties.NullText = "Выберите из списка";
            this.cbSearchType.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.cbSearchType.Properties.ShowHeader = false;
            this.cbSearchType.Size = new System.Drawing.Size(774, 20);
            this.cbSearchType.TabIndex = 71;
            this.cbSearchType.EditValueChanged += new System.EventHandler(this.cbSearchType_EditValueChanged);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(12, 11);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(75, 13);
            this.labelControl5.TabIndex = 70;
            this.labelControl5.Text = "Метод поиска:";
            // 
            // cbSubjects
            // 
            this.cbSubjects.EditValue = "";
            this.cbSubjects.Location = new System.Drawing.Point(452, 34);
            this.cbSubjects.Name = "cbSubjects";
            this.cbSubjects.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbSubjects.Properties.DropDownRows = 5;
            this.cbSubjects.Properties.PopupFormSize = new System.Drawing.Size(200, 300);
            this.cbSubjects.Properties.SelectAllItemCaption = "Выбрать все";
            this.cbSubjects.Properties.ShowButtons = false;
            this.cbSubjects.Size = new System.Drawing.Size(117, 20);
            this.cbSubjects.TabIndex = 68;
            // 
            // cbDates
            // 
            this.cbDates.EditValue = "";
            this.cbDates.Location = new System.Drawing.Point(239, 34);
            this.cbDates.Name = "cbDates";
            this.cbDates.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbDates.Properties.DropDownRows = 5;
            this.cbDates.Properties.PopupFormSize = new System.Drawing.Size(200, 300);
            this.cbDates.Properties.SelectAllItemCaption = "Выбрать все";
            this.cbDates.Properties.ShowButtons = false;
            this.cbDates.Size = new System.Drawing.Size(137, 20);
            this.cbDates.TabIndex = 67;
            // 
            // cbWave
            // 
            this.cbWave.EditValue = "";
            this.cbWave.Location = new System.Drawing.Point(47, 34);
            this.cbWave.Name = "cbWave";
            this.cbWave.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbWave.Properties.DropDownRows = 5;
            this.cbWave.Properties.PopupFormSize = new System.Drawing.Size(200, 300);
            this.cbWave.Properties.SelectAllItemCaption = "Выбрать все";
            this.cbWave.Properties.ShowButtons = false;
            this.cbWave.Size = new System.Drawing.Size(150, 20);
            this.cbWave.TabIndex = 14;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(203, 37);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(30, 13);
            this.labelControl3.TabIndex = 17;
            this.labelControl3.Text = "Дата:";
            // 
            // subjectsLabelControl
            // 
            this.subjectsLabelControl.Location = new System.Drawing.Point(382, 37);
            this.subjectsLabelControl.Name = "subjectsLabelControl";
            this.subjectsLabelControl.Size = new System.Drawing.Size(64, 13);
            this.subjectsLabelControl.TabIndex = 16;
            this.subjectsLabelControl.Text = "Вид работы:";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 37);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(29, 13);
            this.labelControl2.TabIndex = 16;
            this.labelControl2.Text = "Этап:";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(100, 87);
            this.panelControl1.TabIndex = 10;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl1.Location = new System.Drawing.Point(0, 0);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.labelControl1.Size = new System.Drawing.Size(74, 41);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Фильтр по\r\nсочинениям/\r\nизложениям";
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.bt_Close);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl3.Location = new System.Drawing.Point(973, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(20, 87);
            this.panelControl3.TabIndex = 57;
            // 
            // bt_Close
            // 
            this.bt_Close.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.bt_Close.Dock = System.Windows.Forms.DockStyle.Top;
            this.bt_Close.Image = global::RBD.Client.Properties.Resources.stop;
            this.bt_Close.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.bt_Close.Location = new System.Drawing.Point(0, 0);
            this.bt_Close.Name = "bt_Close";
            this.bt_Close.Size = new System.Drawing.Size(20, 23);
            this.bt_Close.TabIndex = 22;
            this.bt_Close.Click += new System.EventHandler(this.bt_Close_Click);
            // 
            // ParticipantSearchOpusFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Name = "ParticipantSearchOpusFilter";
            this.Size = new System.Drawing.Size(993, 87);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_OpusResult.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_VariantNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Status.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSearchType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSubjects.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbWave.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cbSubjects;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cbDates;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cbWave;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl subjectsLabelControl;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.SimpleButton bt_Close;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LookUpEdit cbSearchType;
        private DevExpress.XtraEditors.ComboBoxEdit cb_OpusResult;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit tb_VariantNumber;
        private DevExpress.XtraEditors.LookUpEdit cb_Status;
        private DevExpress.XtraEditors.LabelControl labelControl8;
    }
}
