namespace RBD.Client.Forms.Controls.Planning {
    partial class AuditoriumsAppointmentParametersForm {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pn_main = new DevExpress.XtraEditors.PanelControl();
            this.bt_ApplyFreeAuditoriums = new DevExpress.XtraEditors.SimpleButton();
            this.bt_CancelApplying = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.voiceParametersPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.ce_ExcludeSpec = new DevExpress.XtraEditors.CheckEdit();
            this.cb_LimitAuditoriumsOnly = new DevExpress.XtraEditors.CheckEdit();
            this.cb_IgnoreLimitPotentialPreparation = new DevExpress.XtraEditors.CheckEdit();
            this.chNotUseExecuteAuditoriums = new DevExpress.XtraEditors.CheckEdit();
            this.videoControlCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rgAuditoriumsCreterion = new DevExpress.XtraEditors.RadioGroup();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.existAuditoriumAppointGroupBox = new System.Windows.Forms.GroupBox();
            this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
            this.stationCodesLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.lb_Total = new DevExpress.XtraEditors.LabelControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rgAuditoriumSpecialization = new DevExpress.XtraEditors.RadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.pn_main)).BeginInit();
            this.pn_main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.voiceParametersPanelControl)).BeginInit();
            this.voiceParametersPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ce_ExcludeSpec.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_LimitAuditoriumsOnly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_IgnoreLimitPotentialPreparation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chNotUseExecuteAuditoriums.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.videoControlCheckEdit.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgAuditoriumsCreterion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.existAuditoriumAppointGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgAuditoriumSpecialization.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pn_main
            // 
            this.pn_main.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pn_main.Controls.Add(this.bt_ApplyFreeAuditoriums);
            this.pn_main.Controls.Add(this.bt_CancelApplying);
            this.pn_main.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pn_main.Location = new System.Drawing.Point(0, 469);
            this.pn_main.Name = "pn_main";
            this.pn_main.Size = new System.Drawing.Size(478, 29);
            this.pn_main.TabIndex = 6;
            // 
            // bt_ApplyFreeAuditoriums
            // 
            this.bt_ApplyFreeAuditoriums.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_ApplyFreeAuditoriums.Dock = System.Windows.Forms.DockStyle.Right;
            this.bt_ApplyFreeAuditoriums.Location = new System.Drawing.Point(268, 0);
            this.bt_ApplyFreeAuditoriums.Name = "bt_ApplyFreeAuditoriums";
            this.bt_ApplyFreeAuditoriums.Size = new System.Drawing.Size(109, 29);
            this.bt_ApplyFreeAuditoriums.TabIndex = 7;
            this.bt_ApplyFreeAuditoriums.Text = "ОК";
            // 
            // bt_CancelApplying
            // 
            this.bt_CancelApplying.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_CancelApplying.Dock = System.Windows.Forms.DockStyle.Right;
            this.bt_CancelApplying.Location = new System.Drawing.Point(377, 0);
            this.bt_CancelApplying.Name = "bt_CancelApplying";
            this.bt_CancelApplying.Size = new System.Drawing.Size(101, 29);
            this.bt_CancelApplying.TabIndex = 8;
            this.bt_CancelApplying.Text = "Закрыть";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.voiceParametersPanelControl);
            this.panelControl1.Controls.Add(this.groupBox2);
            this.panelControl1.Controls.Add(this.panelControl2);
            this.panelControl1.Controls.Add(this.existAuditoriumAppointGroupBox);
            this.panelControl1.Controls.Add(this.groupBox1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(20);
            this.panelControl1.Size = new System.Drawing.Size(478, 469);
            this.panelControl1.TabIndex = 7;
            // 
            // voiceParametersPanelControl
            // 
            this.voiceParametersPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.voiceParametersPanelControl.Controls.Add(this.ce_ExcludeSpec);
            this.voiceParametersPanelControl.Controls.Add(this.cb_LimitAuditoriumsOnly);
            this.voiceParametersPanelControl.Controls.Add(this.cb_IgnoreLimitPotentialPreparation);
            this.voiceParametersPanelControl.Controls.Add(this.chNotUseExecuteAuditoriums);
            this.voiceParametersPanelControl.Controls.Add(this.videoControlCheckEdit);
            this.voiceParametersPanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.voiceParametersPanelControl.Location = new System.Drawing.Point(20, 209);
            this.voiceParametersPanelControl.Name = "voiceParametersPanelControl";
            this.voiceParametersPanelControl.Padding = new System.Windows.Forms.Padding(0, 10, 10, 10);
            this.voiceParametersPanelControl.Size = new System.Drawing.Size(438, 127);
            this.voiceParametersPanelControl.TabIndex = 3;
            // 
            // ce_ExcludeSpec
            // 
            this.ce_ExcludeSpec.Dock = System.Windows.Forms.DockStyle.Top;
            this.ce_ExcludeSpec.Location = new System.Drawing.Point(0, 86);
            this.ce_ExcludeSpec.Name = "ce_ExcludeSpec";
            this.ce_ExcludeSpec.Properties.Caption = "Исключать спец. аудитории";
            this.ce_ExcludeSpec.Size = new System.Drawing.Size(428, 19);
            this.ce_ExcludeSpec.TabIndex = 42;
            // 
            // cb_LimitAuditoriumsOnly
            // 
            this.cb_LimitAuditoriumsOnly.Dock = System.Windows.Forms.DockStyle.Top;
            this.cb_LimitAuditoriumsOnly.Location = new System.Drawing.Point(0, 67);
            this.cb_LimitAuditoriumsOnly.Name = "cb_LimitAuditoriumsOnly";
            this.cb_LimitAuditoriumsOnly.Properties.Caption = "Показывать данные только по специализированной рассадке";
            this.cb_LimitAuditoriumsOnly.Size = new System.Drawing.Size(428, 19);
            this.cb_LimitAuditoriumsOnly.TabIndex = 41;
            // 
            // cb_IgnoreLimitPotentialPreparation
            // 
            this.cb_IgnoreLimitPotentialPreparation.Dock = System.Windows.Forms.DockStyle.Top;
            this.cb_IgnoreLimitPotentialPreparation.Location = new System.Drawing.Point(0, 48);
            this.cb_IgnoreLimitPotentialPreparation.Name = "cb_IgnoreLimitPotentialPreparation";
            this.cb_IgnoreLimitPotentialPreparation.Properties.AutoWidth = true;
            this.cb_IgnoreLimitPotentialPreparation.Properties.Caption = "Не учитывать признак спец. рассадки при рассадке в аудитории подготовки";
            this.cb_IgnoreLimitPotentialPreparation.Size = new System.Drawing.Size(420, 19);
            this.cb_IgnoreLimitPotentialPreparation.TabIndex = 1;
            // 
            // chNotUseExecuteAuditoriums
            // 
            this.chNotUseExecuteAuditoriums.Dock = System.Windows.Forms.DockStyle.Top;
            this.chNotUseExecuteAuditoriums.Location = new System.Drawing.Point(0, 29);
            this.chNotUseExecuteAuditoriums.Name = "chNotUseExecuteAuditoriums";
            this.chNotUseExecuteAuditoriums.Properties.Caption = "Исключать аудитории проведения";
            this.chNotUseExecuteAuditoriums.Size = new System.Drawing.Size(428, 19);
            this.chNotUseExecuteAuditoriums.TabIndex = 40;
            // 
            // videoControlCheckEdit
            // 
            this.videoControlCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.videoControlCheckEdit.EditValue = true;
            this.videoControlCheckEdit.Location = new System.Drawing.Point(0, 10);
            this.videoControlCheckEdit.Name = "videoControlCheckEdit";
            this.videoControlCheckEdit.Properties.Caption = "Использовать только аудитории ППЭ с наличием online видеонаблюдения";
            this.videoControlCheckEdit.Size = new System.Drawing.Size(428, 19);
            this.videoControlCheckEdit.TabIndex = 39;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.rgAuditoriumsCreterion);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(20, 129);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(10);
            this.groupBox2.Size = new System.Drawing.Size(438, 80);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Критерий оптимизации использования аудиторий ППЭ";
            // 
            // rgAuditoriumsCreterion
            // 
            this.rgAuditoriumsCreterion.Dock = System.Windows.Forms.DockStyle.Top;
            this.rgAuditoriumsCreterion.EditValue = 0;
            this.rgAuditoriumsCreterion.Location = new System.Drawing.Point(10, 24);
            this.rgAuditoriumsCreterion.Name = "rgAuditoriumsCreterion";
            this.rgAuditoriumsCreterion.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Минимизация кол-ва аудиторий"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Минимизация кол-ва свободных мест")});
            this.rgAuditoriumsCreterion.Size = new System.Drawing.Size(418, 45);
            this.rgAuditoriumsCreterion.TabIndex = 1;
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(20, 119);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Padding = new System.Windows.Forms.Padding(0, 10, 10, 10);
            this.panelControl2.Size = new System.Drawing.Size(438, 10);
            this.panelControl2.TabIndex = 6;
            // 
            // existAuditoriumAppointGroupBox
            // 
            this.existAuditoriumAppointGroupBox.AutoSize = true;
            this.existAuditoriumAppointGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.existAuditoriumAppointGroupBox.Controls.Add(this.radioGroup1);
            this.existAuditoriumAppointGroupBox.Controls.Add(this.stationCodesLabelControl);
            this.existAuditoriumAppointGroupBox.Controls.Add(this.lb_Total);
            this.existAuditoriumAppointGroupBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.existAuditoriumAppointGroupBox.ForeColor = System.Drawing.Color.Red;
            this.existAuditoriumAppointGroupBox.Location = new System.Drawing.Point(20, 332);
            this.existAuditoriumAppointGroupBox.Name = "existAuditoriumAppointGroupBox";
            this.existAuditoriumAppointGroupBox.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.existAuditoriumAppointGroupBox.Size = new System.Drawing.Size(438, 117);
            this.existAuditoriumAppointGroupBox.TabIndex = 5;
            this.existAuditoriumAppointGroupBox.TabStop = false;
            // 
            // radioGroup1
            // 
            this.radioGroup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioGroup1.EditValue = 0;
            this.radioGroup1.Location = new System.Drawing.Point(10, 62);
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroup1.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.radioGroup1.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroup1.Properties.Appearance.Options.UseForeColor = true;
            this.radioGroup1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0,"Пропустить ППЭ с назначенными аудиториями"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Удалить существующие назначения")});
            this.radioGroup1.Size = new System.Drawing.Size(418, 45);
            this.radioGroup1.TabIndex = 44;
            // 
            // stationCodesLabelControl
            // 
            this.stationCodesLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.stationCodesLabelControl.Appearance.Options.UseFont = true;
            this.stationCodesLabelControl.Appearance.Options.UseTextOptions = true;
            this.stationCodesLabelControl.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.stationCodesLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.stationCodesLabelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.stationCodesLabelControl.Location = new System.Drawing.Point(10, 29);
            this.stationCodesLabelControl.Name = "stationCodesLabelControl";
            this.stationCodesLabelControl.Padding = new System.Windows.Forms.Padding(20, 10, 0, 10);
            this.stationCodesLabelControl.Size = new System.Drawing.Size(418, 33);
            this.stationCodesLabelControl.TabIndex = 43;
            this.stationCodesLabelControl.Text = "1001, 1002, 1003, 1004, 1005";
            // 
            // lb_Total
            // 
            this.lb_Total.Dock = System.Windows.Forms.DockStyle.Top;
            this.lb_Total.Location = new System.Drawing.Point(10, 14);
            this.lb_Total.Name = "lb_Total";
            this.lb_Total.Padding = new System.Windows.Forms.Padding(10, 2, 0, 0);
            this.lb_Total.Size = new System.Drawing.Size(279, 15);
            this.lb_Total.TabIndex = 45;
            this.lb_Total.Text = "В ППЭ уже есть назначенные на экзамен аудитории:";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.rgAuditoriumSpecialization);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(20, 20);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(10);
            this.groupBox1.Size = new System.Drawing.Size(438, 99);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Параметры учета предметной специализации аудиторий";
            // 
            // rgAuditoriumSpecialization
            // 
            this.rgAuditoriumSpecialization.Dock = System.Windows.Forms.DockStyle.Top;
            this.rgAuditoriumSpecialization.EditValue = 0;
            this.rgAuditoriumSpecialization.Location = new System.Drawing.Point(10, 24);
            this.rgAuditoriumSpecialization.Name = "rgAuditoriumSpecialization";
            this.rgAuditoriumSpecialization.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Специализация аудиторий не должна совпадать с экзаменом"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Специализация аудиторий должна совпадать с экзаменом"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "Не учитывать предметную специализацию аудиторий")});
            this.rgAuditoriumSpecialization.Size = new System.Drawing.Size(418, 66);
            this.rgAuditoriumSpecialization.TabIndex = 0;
            // 
            // AuditoriumsAppointmentParametersForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(478, 498);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.pn_main);
            this.Name = "AuditoriumsAppointmentParametersForm";
            this.Text = "Параметры для автоматического назначения аудиторий";
            ((System.ComponentModel.ISupportInitialize)(this.pn_main)).EndInit();
            this.pn_main.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.voiceParametersPanelControl)).EndInit();
            this.voiceParametersPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ce_ExcludeSpec.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_LimitAuditoriumsOnly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_IgnoreLimitPotentialPreparation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chNotUseExecuteAuditoriums.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.videoControlCheckEdit.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgAuditoriumsCreterion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.existAuditoriumAppointGroupBox.ResumeLayout(false);
            this.existAuditoriumAppointGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgAuditoriumSpecialization.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.PanelControl pn_main;

        private DevExpress.XtraEditors.SimpleButton bt_ApplyFreeAuditoriums;
        private DevExpress.XtraEditors.SimpleButton bt_CancelApplying;
        private DevExpress.XtraEditors.PanelControl voiceParametersPanelControl;
        private DevExpress.XtraEditors.CheckEdit cb_IgnoreLimitPotentialPreparation;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.RadioGroup rgAuditoriumsCreterion;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.RadioGroup rgAuditoriumSpecialization;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.CheckEdit chNotUseExecuteAuditoriums;
        private DevExpress.XtraEditors.CheckEdit videoControlCheckEdit;
        private System.Windows.Forms.GroupBox existAuditoriumAppointGroupBox;
        private DevExpress.XtraEditors.RadioGroup radioGroup1;
        private DevExpress.XtraEditors.LabelControl stationCodesLabelControl;
        private DevExpress.XtraEditors.LabelControl lb_Total;
        private DevExpress.XtraEditors.CheckEdit cb_LimitAuditoriumsOnly;
        private DevExpress.XtraEditors.CheckEdit ce_ExcludeSpec;
        private DevExpress.XtraEditors.PanelControl panelControl2;
    }
}
