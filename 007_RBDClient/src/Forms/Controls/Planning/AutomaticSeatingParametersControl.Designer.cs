namespace RBD.Client.Forms.Controls.Planning
{
    partial class AutomaticSeatingParametersControl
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

        private void InitializeComponent()
        {
            this.paramsPanelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.tb_NoDecision = new DevExpress.XtraEditors.TextEdit();
            this.label_noDecision = new DevExpress.XtraEditors.LabelControl();
            this.tb_NoGiaAllowed = new DevExpress.XtraEditors.TextEdit();
            this.lb_NoGiaAllowed = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.tb_NotAppointed = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.tb_minParticipant = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.pnlUseNotAppointedAuditory = new DevExpress.XtraEditors.PanelControl();
            this.cb_UseNotAppointedAuditory = new DevExpress.XtraEditors.CheckEdit();
            this.paramsPanelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.cb_MinComplect = new DevExpress.XtraEditors.CheckEdit();
            this.paramsPanelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.cb_AllowOrdinarParticipantsInSpecialAuditoriums = new DevExpress.XtraEditors.CheckEdit();
            this.paramsPanelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.cb_SpecialParticipantsInSpecialAuditoriumsStrictly = new DevExpress.XtraEditors.CheckEdit();
            this.paramsPanelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.cb_FillOrder = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.paramsPanelControl6)).BeginInit();
            this.paramsPanelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_NoDecision.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_NoGiaAllowed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_NotAppointed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_minParticipant.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlUseNotAppointedAuditory)).BeginInit();
            this.pnlUseNotAppointedAuditory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_UseNotAppointedAuditory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramsPanelControl4)).BeginInit();
            this.paramsPanelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_MinComplect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramsPanelControl3)).BeginInit();
            this.paramsPanelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_AllowOrdinarParticipantsInSpecialAuditoriums.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramsPanelControl2)).BeginInit();
            this.paramsPanelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_SpecialParticipantsInSpecialAuditoriumsStrictly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramsPanelControl1)).BeginInit();
            this.paramsPanelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_FillOrder.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // paramsPanelControl6
            // 
            this.paramsPanelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.paramsPanelControl6.Controls.Add(this.panelControl3);
            this.paramsPanelControl6.Controls.Add(this.panelControl1);
            this.paramsPanelControl6.Dock = System.Windows.Forms.DockStyle.Top;
            this.paramsPanelControl6.Location = new System.Drawing.Point(0, 109);
            this.paramsPanelControl6.Name = "paramsPanelControl6";
            this.paramsPanelControl6.Size = new System.Drawing.Size(1116, 47);
            this.paramsPanelControl6.TabIndex = 19;
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.tb_NoDecision);
            this.panelControl3.Controls.Add(this.label_noDecision);
            this.panelControl3.Controls.Add(this.tb_NoGiaAllowed);
            this.panelControl3.Controls.Add(this.lb_NoGiaAllowed);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl3.Location = new System.Drawing.Point(0, 20);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.panelControl3.Size = new System.Drawing.Size(1116, 24);
            this.panelControl3.TabIndex = 22;
            // 
            // tb_NoDecision
            // 
            this.tb_NoDecision.Dock = System.Windows.Forms.DockStyle.Left;
            this.tb_NoDecision.EditValue = "0";
            this.tb_NoDecision.Enabled = false;
            this.tb_NoDecision.Location = new System.Drawing.Point(690, 2);
            this.tb_NoDecision.Name = "tb_NoDecision";
            this.tb_NoDecision.Properties.Appearance.Options.UseTextOptions = true;
            this.tb_NoDecision.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.tb_NoDecision.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.tb_NoDecision.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.tb_NoDecision.Properties.Mask.EditMask = "[1-5]";
            this.tb_NoDecision.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tb_NoDecision.Properties.MaxLength = 1;
            this.tb_NoDecision.Properties.ReadOnly = true;
            this.tb_NoDecision.Size = new System.Drawing.Size(49, 20);
            this.tb_NoDecision.TabIndex = 11;
            // 
            // label_noDecision
            // 
            this.label_noDecision.Dock = System.Windows.Forms.DockStyle.Left;
            this.label_noDecision.Location = new System.Drawing.Point(351, 2);
            this.label_noDecision.Name = "label_noDecision";
            this.label_noDecision.Padding = new System.Windows.Forms.Padding(10, 3, 5, 0);
            this.label_noDecision.Size = new System.Drawing.Size(339, 16);
            this.label_noDecision.TabIndex = 10;
            this.label_noDecision.Text = "Нет решения по участникам, удаленным без права пересдачи :";
            // 
            // tb_NoGiaAllowed
            // 
            this.tb_NoGiaAllowed.Dock = System.Windows.Forms.DockStyle.Left;
            this.tb_NoGiaAllowed.EditValue = "0";
            this.tb_NoGiaAllowed.Enabled = false;
            this.tb_NoGiaAllowed.Location = new System.Drawing.Point(302, 2);
            this.tb_NoGiaAllowed.Name = "tb_NoGiaAllowed";
            this.tb_NoGiaAllowed.Properties.Appearance.Options.UseTextOptions = true;
            this.tb_NoGiaAllowed.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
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
            this.lb_NoGiaAllowed.Appearance.Options.UseTextOptions = true;
            this.lb_NoGiaAllowed.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lb_NoGiaAllowed.Dock = System.Windows.Forms.DockStyle.Left;
            this.lb_NoGiaAllowed.Location = new System.Drawing.Point(0, 2);
            this.lb_NoGiaAllowed.MinimumSize = new System.Drawing.Size(302, 16);
            this.lb_NoGiaAllowed.Name = "lb_NoGiaAllowed";
            this.lb_NoGiaAllowed.Padding = new System.Windows.Forms.Padding(0, 3, 5, 0);
            this.lb_NoGiaAllowed.Size = new System.Drawing.Size(302, 16);
            this.lb_NoGiaAllowed.TabIndex = 8;
            this.lb_NoGiaAllowed.Text = "Количество участников без \"Допуска к ГИА\":";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.panelControl2);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1116, 20);
            this.panelControl1.TabIndex = 20;
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.tb_NotAppointed);
            this.panelControl2.Controls.Add(this.labelControl4);
            this.panelControl2.Controls.Add(this.tb_minParticipant);
            this.panelControl2.Controls.Add(this.labelControl3);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(1116, 20);
            this.panelControl2.TabIndex = 21;
            // 
            // tb_NotAppointed
            // 
            this.tb_NotAppointed.Dock = System.Windows.Forms.DockStyle.Left;
            this.tb_NotAppointed.EditValue = "0";
            this.tb_NotAppointed.Enabled = false;
            this.tb_NotAppointed.Location = new System.Drawing.Point(690, 0);
            this.tb_NotAppointed.Name = "tb_NotAppointed";
            this.tb_NotAppointed.Properties.Appearance.Options.UseTextOptions = true;
            this.tb_NotAppointed.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.tb_NotAppointed.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.tb_NotAppointed.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.tb_NotAppointed.Properties.Mask.EditMask = "[1-5]";
            this.tb_NotAppointed.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tb_NotAppointed.Properties.MaxLength = 1;
            this.tb_NotAppointed.Properties.ReadOnly = true;
            this.tb_NotAppointed.Size = new System.Drawing.Size(49, 20);
            this.tb_NotAppointed.TabIndex = 8;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl4.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelControl4.Location = new System.Drawing.Point(351, 0);
            this.labelControl4.MinimumSize = new System.Drawing.Size(339, 16);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Padding = new System.Windows.Forms.Padding(10, 3, 5, 0);
            this.labelControl4.Size = new System.Drawing.Size(339, 16);
            this.labelControl4.TabIndex = 7;
            this.labelControl4.Text = "Количество участников, не распределённых по ППЭ:";
            // 
            // tb_minParticipant
            // 
            this.tb_minParticipant.Dock = System.Windows.Forms.DockStyle.Left;
            this.tb_minParticipant.EditValue = "0";
            this.tb_minParticipant.Location = new System.Drawing.Point(302, 0);
            this.tb_minParticipant.Name = "tb_minParticipant";
            this.tb_minParticipant.Properties.Appearance.Options.UseTextOptions = true;
            this.tb_minParticipant.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.tb_minParticipant.Properties.Mask.EditMask = "[1-5]";
            this.tb_minParticipant.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tb_minParticipant.Properties.MaxLength = 1;
            this.tb_minParticipant.Size = new System.Drawing.Size(49, 20);
            this.tb_minParticipant.TabIndex = 9;
            // 
            // labelControl3
            // 
            this.labelControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelControl3.Location = new System.Drawing.Point(0, 0);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Padding = new System.Windows.Forms.Padding(0, 3, 5, 0);
            this.labelControl3.Size = new System.Drawing.Size(302, 16);
            this.labelControl3.TabIndex = 6;
            this.labelControl3.Text = "Минимальное количество участников в одной аудитории:";
            // 
            // pnlUseNotAppointedAuditory
            // 
            this.pnlUseNotAppointedAuditory.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlUseNotAppointedAuditory.Controls.Add(this.cb_UseNotAppointedAuditory);
            this.pnlUseNotAppointedAuditory.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlUseNotAppointedAuditory.Location = new System.Drawing.Point(0, 88);
            this.pnlUseNotAppointedAuditory.Name = "pnlUseNotAppointedAuditory";
            this.pnlUseNotAppointedAuditory.Size = new System.Drawing.Size(1116, 21);
            this.pnlUseNotAppointedAuditory.TabIndex = 18;
            // 
            // cb_UseNotAppointedAuditory
            // 
            this.cb_UseNotAppointedAuditory.Dock = System.Windows.Forms.DockStyle.Left;
            this.cb_UseNotAppointedAuditory.Location = new System.Drawing.Point(0, 0);
            this.cb_UseNotAppointedAuditory.Name = "cb_UseNotAppointedAuditory";
            this.cb_UseNotAppointedAuditory.Properties.AutoWidth = true;
            this.cb_UseNotAppointedAuditory.Properties.Caption = "Использовать для рассадки аудитории, не назначенные на экзамен ";
            this.cb_UseNotAppointedAuditory.Size = new System.Drawing.Size(374, 19);
            this.cb_UseNotAppointedAuditory.TabIndex = 2;
            // 
            // paramsPanelControl4
            // 
            this.paramsPanelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.paramsPanelControl4.Controls.Add(this.cb_MinComplect);
            this.paramsPanelControl4.Dock = System.Windows.Forms.DockStyle.Top;
            this.paramsPanelControl4.Location = new System.Drawing.Point(0, 67);
            this.paramsPanelControl4.Name = "paramsPanelControl4";
            this.paramsPanelControl4.Size = new System.Drawing.Size(1116, 21);
            this.paramsPanelControl4.TabIndex = 17;
            // 
            // cb_MinComplect
            // 
            this.cb_MinComplect.Dock = System.Windows.Forms.DockStyle.Left;
            this.cb_MinComplect.Location = new System.Drawing.Point(0, 0);
            this.cb_MinComplect.Name = "cb_MinComplect";
            this.cb_MinComplect.Properties.AutoWidth = true;
            this.cb_MinComplect.Properties.Caption = "Минимизировать использование индивидуальных комплектов";
            this.cb_MinComplect.Size = new System.Drawing.Size(341, 19);
            this.cb_MinComplect.TabIndex = 2;
            // 
            // paramsPanelControl3
            // 
            this.paramsPanelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.paramsPanelControl3.Controls.Add(this.cb_AllowOrdinarParticipantsInSpecialAuditoriums);
            this.paramsPanelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.paramsPanelControl3.Location = new System.Drawing.Point(0, 46);
            this.paramsPanelControl3.Name = "paramsPanelControl3";
            this.paramsPanelControl3.Size = new System.Drawing.Size(1116, 21);
            this.paramsPanelControl3.TabIndex = 16;
            // 
            // cb_AllowOrdinarParticipantsInSpecialAuditoriums
            // 
            this.cb_AllowOrdinarParticipantsInSpecialAuditoriums.Dock = System.Windows.Forms.DockStyle.Left;
            this.cb_AllowOrdinarParticipantsInSpecialAuditoriums.EditValue = true;
            this.cb_AllowOrdinarParticipantsInSpecialAuditoriums.Enabled = false;
            this.cb_AllowOrdinarParticipantsInSpecialAuditoriums.Location = new System.Drawing.Point(0, 0);
            this.cb_AllowOrdinarParticipantsInSpecialAuditoriums.Name = "cb_AllowOrdinarParticipantsInSpecialAuditoriums";
            this.cb_AllowOrdinarParticipantsInSpecialAuditoriums.Properties.AutoWidth = true;
            this.cb_AllowOrdinarParticipantsInSpecialAuditoriums.Properties.Caption = "Разрешить рассадку «обычных» участников в специальные аудитории";
            this.cb_AllowOrdinarParticipantsInSpecialAuditoriums.Size = new System.Drawing.Size(388, 19);
            this.cb_AllowOrdinarParticipantsInSpecialAuditoriums.TabIndex = 2;
            // 
            // paramsPanelControl2
            // 
            this.paramsPanelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.paramsPanelControl2.Controls.Add(this.cb_SpecialParticipantsInSpecialAuditoriumsStrictly);
            this.paramsPanelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.paramsPanelControl2.Location = new System.Drawing.Point(0, 25);
            this.paramsPanelControl2.Name = "paramsPanelControl2";
            this.paramsPanelControl2.Size = new System.Drawing.Size(1116, 21);
            this.paramsPanelControl2.TabIndex = 15;
            // 
            // cb_SpecialParticipantsInSpecialAuditoriumsStrictly
            // 
            this.cb_SpecialParticipantsInSpecialAuditoriumsStrictly.Dock = System.Windows.Forms.DockStyle.Left;
            this.cb_SpecialParticipantsInSpecialAuditoriumsStrictly.Location = new System.Drawing.Point(0, 0);
            this.cb_SpecialParticipantsInSpecialAuditoriumsStrictly.Name = "cb_SpecialParticipantsInSpecialAuditoriumsStrictly";
            this.cb_SpecialParticipantsInSpecialAuditoriumsStrictly.Properties.AutoWidth = true;
            this.cb_SpecialParticipantsInSpecialAuditoriumsStrictly.Properties.Caption = "Участников с признаком спец. рассадки рассаживать только в специальные аудитории ";
            this.cb_SpecialParticipantsInSpecialAuditoriumsStrictly.Size = new System.Drawing.Size(475, 19);
            this.cb_SpecialParticipantsInSpecialAuditoriumsStrictly.TabIndex = 1;
            // 
            // paramsPanelControl1
            // 
            this.paramsPanelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.paramsPanelControl1.Controls.Add(this.cb_FillOrder);
            this.paramsPanelControl1.Controls.Add(this.labelControl1);
            this.paramsPanelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.paramsPanelControl1.Location = new System.Drawing.Point(0, 0);
            this.paramsPanelControl1.Name = "paramsPanelControl1";
            this.paramsPanelControl1.Size = new System.Drawing.Size(1116, 25);
            this.paramsPanelControl1.TabIndex = 14;
            // 
            // cb_FillOrder
            // 
            this.cb_FillOrder.Dock = System.Windows.Forms.DockStyle.Left;
            this.cb_FillOrder.Location = new System.Drawing.Point(173, 0);
            this.cb_FillOrder.Name = "cb_FillOrder";
            this.cb_FillOrder.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_FillOrder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_FillOrder.Properties.NullText = "Выберите порядок";
            this.cb_FillOrder.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.cb_FillOrder.Properties.ShowHeader = false;
            this.cb_FillOrder.Size = new System.Drawing.Size(372, 20);
            this.cb_FillOrder.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelControl1.Location = new System.Drawing.Point(0, 0);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Padding = new System.Windows.Forms.Padding(0, 3, 5, 0);
            this.labelControl1.Size = new System.Drawing.Size(173, 16);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Порядок заполнения аудиторий:";
            // 
            // AutomaticSeatingParametersControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.paramsPanelControl6);
            this.Controls.Add(this.pnlUseNotAppointedAuditory);
            this.Controls.Add(this.paramsPanelControl4);
            this.Controls.Add(this.paramsPanelControl3);
            this.Controls.Add(this.paramsPanelControl2);
            this.Controls.Add(this.paramsPanelControl1);
            this.Name = "AutomaticSeatingParametersControl";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.Size = new System.Drawing.Size(1116, 281);
            ((System.ComponentModel.ISupportInitialize)(this.paramsPanelControl6)).EndInit();
            this.paramsPanelControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_NoDecision.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_NoGiaAllowed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_NotAppointed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_minParticipant.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlUseNotAppointedAuditory)).EndInit();
            this.pnlUseNotAppointedAuditory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cb_UseNotAppointedAuditory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramsPanelControl4)).EndInit();
            this.paramsPanelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cb_MinComplect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramsPanelControl3)).EndInit();
            this.paramsPanelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cb_AllowOrdinarParticipantsInSpecialAuditoriums.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramsPanelControl2)).EndInit();
            this.paramsPanelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cb_SpecialParticipantsInSpecialAuditoriumsStrictly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramsPanelControl1)).EndInit();
            this.paramsPanelControl1.ResumeLayout(false);
            this.paramsPanelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_FillOrder.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.PanelControl paramsPanelControl6;
        private DevExpress.XtraEditors.PanelControl pnlUseNotAppointedAuditory;
        private DevExpress.XtraEditors.CheckEdit cb_UseNotAppointedAuditory;
        private DevExpress.XtraEditors.PanelControl paramsPanelControl4;
        private DevExpress.XtraEditors.CheckEdit cb_MinComplect;
        private DevExpress.XtraEditors.PanelControl paramsPanelControl3;
        private DevExpress.XtraEditors.CheckEdit cb_AllowOrdinarParticipantsInSpecialAuditoriums;
        private DevExpress.XtraEditors.PanelControl paramsPanelControl2;
        private DevExpress.XtraEditors.CheckEdit cb_SpecialParticipantsInSpecialAuditoriumsStrictly;
        private DevExpress.XtraEditors.PanelControl paramsPanelControl1;
        private DevExpress.XtraEditors.LookUpEdit cb_FillOrder;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.TextEdit tb_NoDecision;
        private DevExpress.XtraEditors.LabelControl label_noDecision;
        private DevExpress.XtraEditors.TextEdit tb_NoGiaAllowed;
        private DevExpress.XtraEditors.LabelControl lb_NoGiaAllowed;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.TextEdit tb_NotAppointed;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit tb_minParticipant;
        private DevExpress.XtraEditors.LabelControl labelControl3;
    }
}
