/*
 * A Windows Forms panel of voice-exam seating options built from DevExpress editors. It holds two
 * checkboxes that callers read through the IVoiceSeatParameters properties, and two read-only
 * counters that callers fill through write-only properties. The constructor builds the layout,
 * then hides the unassigned-auditorium panel and, outside the designer, may hide the no-decision
 * counter depending on the resolved key code.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RBD.Client.Domain.Stations;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;

namespace RBD.Client.Forms.Controls.Planning
{
    public class AutomaticSeatingParametersVoiceControl : ParametersBaseControl, IVoiceSeatParameters
    {
        public AutomaticSeatingParametersVoiceControl()
        {
            InitializeComponent();
            useNotAppointedAuditoryPanel.Visible = false;
            if (!DesignMode)
            {
                // The no-decision counter and its label are shown only when the key reports
                // IsValnoren; otherwise they stay hidden.
                if (!Key.IsValnoren)
                {
                    tb_NoDecision.Visible = false;
                    label_noDecision.Visible = false;
                }
            }


        }

        /// <summary>
        /// Resolved from the container on every access rather than cached.
        /// </summary>
        protected static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        public bool UseNotAppointedAuditory
        {
            get { return cb_UseNotAppointedAuditory.Checked; }
        }

        /// <summary>
        /// Reads the same checkbox as UseNotAppointedAuditory, so both return the same value.
        /// </summary>
        public bool UseNotAppointedAuditoryPreparation
        {
            get { return cb_UseNotAppointedAuditory.Checked; }
        }

        public bool IgnoreLimitPotentialPreparation
        {
            get { return cb_IgnoreLimitPotentialPreparation.Checked; }
        }

        /// <summary>
        /// Write-only. For example, 0 paints the box light green and 3 paints it light coral; the
        /// text is the number itself.
        /// </summary>
        public int NotHaveGiaAllowed
        {
            set
            {
                tb_NoGiaAllowed.Properties.Appearance.BackColor = (value > 0 ? Color.LightCoral : Color.LightGreen);
                // The designer disables the box, so the disabled fore colour is set to black to
                // keep the number readable.
                tb_NoGiaAllowed.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
                tb_NoGiaAllowed.Text = value.ToString();

            }
        }

        public int NotHaveDecision
        {
            set
            {
                // Same scheme as NotHaveGiaAllowed, but a positive count shows in orchid.
                tb_NoDecision.Properties.Appearance.BackColor = (value > 0 ? Color.Orchid : Color.LightGreen);
                tb_NoDecision.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
                tb_NoDecision.Text = value.ToString();

            }
        }

        /// <summary> Clean up any resources being used.</summary>
        protected override void Dispose( bool disposing )
        {
            // Only an explicit dispose releases the designer components; the base class runs in
            // both cases.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// The designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.paramsPanelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.cb_IgnoreLimitPotentialPreparation = new DevExpress.XtraEditors.CheckEdit();
            this.useNotAppointedAuditoryPanel = new DevExpress.XtraEditors.PanelControl();
            this.cb_UseNotAppointedAuditory = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.tb_NoDecision = new DevExpress.XtraEditors.TextEdit();
            this.label_noDecision = new DevExpress.XtraEditors.LabelControl();
            this.tb_NoGiaAllowed = new DevExpress.XtraEditors.TextEdit();
            this.lb_NoGiaAllowed = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.paramsPanelControl7)).BeginInit();
            this.paramsPanelControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_IgnoreLimitPotentialPreparation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useNotAppointedAuditoryPanel)).BeginInit();
            this.useNotAppointedAuditoryPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_UseNotAppointedAuditory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_NoDecision.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_NoGiaAllowed.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // paramsPanelControl7
            // 
            this.paramsPanelControl7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.paramsPanelControl7.Controls.Add(this.cb_IgnoreLimitPotentialPreparation);
            this.paramsPanelControl7.Dock = System.Windows.Forms.DockStyle.Top;
            this.paramsPanelControl7.Location = new System.Drawing.Point(0, 21);
            this.paramsPanelControl7.Name = "paramsPanelControl7";
            this.paramsPanelControl7.Size = new System.Drawing.Size(947, 21);
            this.paramsPanelControl7.TabIndex = 20;
            // 
            // cb_IgnoreLimitPotentialPreparation
            // 
            this.cb_IgnoreLimitPotentialPreparation.Dock = System.Windows.Forms.DockStyle.Left;
            this.cb_IgnoreLimitPotentialPreparation.Location = new System.Drawing.Point(0, 0);
            this.cb_IgnoreLimitPotentialPreparation.Name = "cb_IgnoreLimitPotentialPreparation";
            this.cb_IgnoreLimitPotentialPreparation.Properties.AutoWidth = true;
            this.cb_IgnoreLimitPotentialPreparation.Properties.Caption = "Не учитывать признак спец. рассадки при рассадке в аудитории подготовки";
            this.cb_IgnoreLimitPotentialPreparation.Size = new System.Drawing.Size(420, 19);
            this.cb_IgnoreLimitPotentialPreparation.TabIndex = 1;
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
            this.cb_UseNotAppointedAuditory.Properties.Caption = "Использовать для рассадки аудитории, не назначенные на экзамен ";
            this.cb_UseNotAppointedAuditory.Size = new System.Drawing.Size(374, 19);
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
            this.panelControl1.Location = new System.Drawing.Point(0, 42);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(947, 21);
            this.panelControl1.TabIndex = 21;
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
            // AutomaticSeatingParametersVoiceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.paramsPanelControl7);
            this.Controls.Add(this.useNotAppointedAuditoryPanel);
            this.Name = "AutomaticSeatingParametersVoiceControl";
            this.Padding = new System.Windows.Forms.Padding(0);
            ((System.ComponentModel.ISupportInitialize)(this.paramsPanelControl7)).EndInit();
            this.paramsPanelControl7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cb_IgnoreLimitPotentialPreparation.Properties)).EndInit();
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

        /// <summary>
        /// All three panels dock to the top, and WinForms docks the last-added control first. They
        /// therefore stack as the unassigned-auditorium panel, then the preparation checkbox, then
        /// the counters, matching designer locations 0, 21 and 42.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl paramsPanelControl7;
        private DevExpress.XtraEditors.CheckEdit cb_IgnoreLimitPotentialPreparation;
        private DevExpress.XtraEditors.PanelControl useNotAppointedAuditoryPanel;
        private DevExpress.XtraEditors.CheckEdit cb_UseNotAppointedAuditory;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.TextEdit tb_NoGiaAllowed;
        private DevExpress.XtraEditors.LabelControl lb_NoGiaAllowed;
        private DevExpress.XtraEditors.TextEdit tb_NoDecision;
        private DevExpress.XtraEditors.LabelControl label_noDecision;
    }
}
