namespace RBD.Client.Forms.Controls.Planning
{
    partial class AutomaticSeatingParametersStandardAndVoiceControl
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.useNotAppointedAuditoryPanel = new DevExpress.XtraEditors.PanelControl();
            this.cb_UseNotAppointedAuditory = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.tb_NoDecision = new DevExpress.XtraEditors.TextEdit();
            this.label_noDecision = new DevExpress.XtraEditors.LabelControl();
            this.tb_NoGiaAllowed = new DevExpress.XtraEditors.TextEdit();
            this.lb_NoGiaAllowed = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.useNotAppointedAuditoryPanel)).BeginInit();
            this.useNotAppointedAuditoryPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_UseNotAppointedAuditory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_NoDecision.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_NoGiaAllowed.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // useNotAppointedAuditoryPanel
            // 
            this.useNotAppointedAuditoryPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.useNotAppointedAuditoryPanel.Controls.Add(this.cb_UseNotAppointedAuditory);
            this.useNotAppointedAuditoryPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.useNotAppointedAuditoryPanel.Location = new System.Drawing.Point(0, 0);
            this.useNotAppointedAuditoryPanel.Name = "useNotAppointedAuditoryPanel";
            this.useNotAppointedAuditoryPanel.Size = new System.Drawing.Size(947, 21);
            this.useNotAppointedAuditoryPanel.TabIndex = 18;
            // 
            // cb_UseNotAppointedAuditory
            // 
            this.cb_UseNotAppointedAuditory.Dock = System.Windows.Forms.DockStyle.Left;
            this.cb_UseNotAppointedAuditory.Location = new System.Drawing.Point(0, 0);
            this.cb_UseNotAppointedAuditory.Name = "cb_UseNotAppointedAuditory";
            this.cb_UseNotAppointedAuditory.Properties.AutoWidth = true;
            this.cb_UseNotAppointedAuditory.Properties.Caption = "Назначить аудитории автоматически";
            this.cb_UseNotAppointedAuditory.Size = new System.Drawing.Size(215, 19);
            this.cb_UseNotAppointedAuditory.TabIndex = 2;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.tb_NoDecision);
            this.panelControl1.Controls.Add(this.label_noDecision);
            this.panelControl1.Controls.Add(this.tb_NoGiaAllowed);
            this.panelControl1.Controls.Add(this.lb_NoGiaAllowed);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 21);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(947, 21);
            this.panelControl1.TabIndex = 22;
            // 
            // tb_NoDecision
            // 
            this.tb_NoDecision.Dock = System.Windows.Forms.DockStyle.Left;
            this.tb_NoDecision.EditValue = "0";
            this.tb_NoDecision.Enabled = false;
            this.tb_NoDecision.Location = new System.Drawing.Point(635, 0);
            this.tb_NoDecision.Name = "tb_NoDecision";
            this.tb_NoDecision.Properties.Appearance.Options.UseTextOptions = true;
            this.tb_NoDecision.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tb_NoDecision.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.tb_NoDecision.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.tb_NoDecision.Properties.Mask.EditMask = "[1-5]";
            this.tb_NoDecision.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tb_NoDecision.Properties.MaxLength = 1;
            this.tb_NoDecision.Properties.ReadOnly = true;
            this.tb_NoDecision.Size = new System.Drawing.Size(49, 20);
            this.tb_NoDecision.TabIndex = 13;
            // 
            // label_noDecision
            // 
            this.label_noDecision.Dock = System.Windows.Forms.DockStyle.Left;
            this.label_noDecision.Location = new System.Drawing.Point(296, 0);
            this.label_noDecision.Name = "label_noDecision";
            this.label_noDecision.Padding = new System.Windows.Forms.Padding(10, 3, 5, 0);
            this.label_noDecision.Size = new System.Drawing.Size(339, 16);
            this.label_noDecision.TabIndex = 12;
            this.label_noDecision.Text = "Нет решения по участникам, удаленным без права пересдачи :";
            // 
            // tb_NoGiaAllowed
            // 
            this.tb_NoGiaAllowed.Dock = System.Windows.Forms.DockStyle.Left;
            this.tb_NoGiaAllowed.EditValue = "0";
            this.tb_NoGiaAllowed.Enabled = false;
            this.tb_NoGiaAllowed.Location = new System.Drawing.Point(247, 0);
            this.tb_NoGiaAllowed.Name = "tb_NoGiaAllowed";
            this.tb_NoGiaAllowed.Properties.Appearance.Options.UseTextOptions = true;
            this.tb_NoGiaAllowed.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tb_NoGiaAllowed.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.tb_NoGiaAllowed.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.tb_NoGiaAllowed.Properties.Mask.EditMask = "[1-5]";
            this.tb_NoGiaAllowed.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tb_NoGiaAllowed.Properties.MaxLength = 1;
            this.tb_NoGiaAllowed.Properties.ReadOnly = true;
            this.tb_NoGiaAllowed.Size = new System.Drawing.Size(49, 20);
            this.tb_NoGiaAllowed.TabIndex = 9;
            // 
            // lb_NoGiaAllowed
            // 
            this.lb_NoGiaAllowed.Dock = System.Windows.Forms.DockStyle.Left;
            this.lb_NoGiaAllowed.Location = new System.Drawing.Point(0, 0);
            this.lb_NoGiaAllowed.Name = "lb_NoGiaAllowed";
            this.lb_NoGiaAllowed.Padding = new System.Windows.Forms.Padding(10, 3, 5, 0);
            this.lb_NoGiaAllowed.Size = new System.Drawing.Size(247, 16);
            this.lb_NoGiaAllowed.TabIndex = 8;
            this.lb_NoGiaAllowed.Text = "Количество участников без \"Допуска к ГИА\":";
            // 
            // AutomaticSeatingParametersStandardAndVoiceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.useNotAppointedAuditoryPanel);
            this.Name = "AutomaticSeatingParametersStandardAndVoiceControl";
            this.Padding = new System.Windows.Forms.Padding(0);
            ((System.ComponentModel.ISupportInitialize)(this.useNotAppointedAuditoryPanel)).EndInit();
            this.useNotAppointedAuditoryPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cb_UseNotAppointedAuditory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_NoDecision.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_NoGiaAllowed.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl useNotAppointedAuditoryPanel;
        private DevExpress.XtraEditors.CheckEdit cb_UseNotAppointedAuditory;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.TextEdit tb_NoDecision;
        private DevExpress.XtraEditors.LabelControl label_noDecision;
        private DevExpress.XtraEditors.TextEdit tb_NoGiaAllowed;
        private DevExpress.XtraEditors.LabelControl lb_NoGiaAllowed;
    }
}
