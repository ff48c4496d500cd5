namespace RBD.Client.Forms.Controls.ParticipantControls
{
    partial class ParticipantsSinglePPEAppointment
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
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btAppoint = new DevExpress.XtraEditors.SimpleButton();
            this.btClose = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.cb_selectorType = new DevExpress.XtraEditors.RadioGroup();
            this.pe_Filter = new DevExpress.XtraEditors.PictureEdit();
            this.pn_blank = new DevExpress.XtraEditors.PanelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.lb_examTitle = new DevExpress.XtraEditors.LabelControl();
            this.pnStationName = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.radioPPE = new DevExpress.XtraEditors.RadioGroup();
            this.participantsPPEAppointmentControl1 = new RBD.Client.Forms.Controls.ControlCommon.ParticipantsPPEAppointmentControl();
            this.dictionarySelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_selectorType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pe_Filter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pn_blank)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnStationName)).BeginInit();
            this.pnStationName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioPPE.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.radioPPE);
            this.panelControl1.Controls.Add(this.btEdit);
            this.panelControl1.Controls.Add(this.btAppoint);
            this.panelControl1.Controls.Add(this.btClose);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 327);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.panelControl1.Size = new System.Drawing.Size(695, 29);
            this.panelControl1.TabIndex = 0;
            // 
            // btEdit
            // 
            this.btEdit.Dock = System.Windows.Forms.DockStyle.Right;
            this.btEdit.Image = global::RBD.Client.Properties.Resources.ok;
            this.btEdit.Location = new System.Drawing.Point(335, 2);
            this.btEdit.Name = "btEdit";
            this.btEdit.Size = new System.Drawing.Size(153, 25);
            this.btEdit.TabIndex = 2;
            this.btEdit.Text = "Изменить назначение";
            this.btEdit.Visible = false;
            this.btEdit.Click += new System.EventHandler(this.btAppoint_Click);
            // 
            // btAppoint
            // 
            this.btAppoint.Dock = System.Windows.Forms.DockStyle.Right;
            this.btAppoint.Image = global::RBD.Client.Properties.Resources.ok;
            this.btAppoint.Location = new System.Drawing.Point(488, 2);
            this.btAppoint.Name = "btAppoint";
            this.btAppoint.Size = new System.Drawing.Size(112, 25);
            this.btAppoint.TabIndex = 0;
            this.btAppoint.Text = "Распределить";
            this.btAppoint.Click += new System.EventHandler(this.btAppoint_Click);
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btClose.Location = new System.Drawing.Point(600, 2);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 25);
            this.btClose.TabIndex = 1;
            this.btClose.Text = "Закрыть";
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.dictionarySelector);
            this.panelControl2.Controls.Add(this.cb_selectorType);
            this.panelControl2.Controls.Add(this.pe_Filter);
            this.panelControl2.Controls.Add(this.pn_blank);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(695, 36);
            this.panelControl2.TabIndex = 1;
            // 
            // cb_selectorType
            // 
            this.cb_selectorType.Dock = System.Windows.Forms.DockStyle.Left;
            this.cb_selectorType.EditValue = 0;
            this.cb_selectorType.Location = new System.Drawing.Point(50, 2);
            this.cb_selectorType.Name = "cb_selectorType";
            this.cb_selectorType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cb_selectorType.Properties.Appearance.Options.UseBackColor = true;
            this.cb_selectorType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cb_selectorType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "МСУ"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "АТЕ")});
            this.cb_selectorType.Size = new System.Drawing.Size(112, 32);
            this.cb_selectorType.TabIndex = 7;
            this.cb_selectorType.SelectedIndexChanged += new System.EventHandler(this.cb_selectorType_SelectedIndexChanged);
            // 
            // pe_Filter
            // 
            this.pe_Filter.Dock = System.Windows.Forms.DockStyle.Left;
            this.pe_Filter.EditValue = global::RBD.Client.Properties.Resources.info;
            this.pe_Filter.Location = new System.Drawing.Point(26, 2);
            this.pe_Filter.Name = "pe_Filter";
            this.pe_Filter.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pe_Filter.Properties.Appearance.Options.UseBackColor = true;
            this.pe_Filter.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pe_Filter.Size = new System.Drawing.Size(24, 32);
            this.pe_Filter.TabIndex = 8;
            this.pe_Filter.VisibleChanged += new System.EventHandler(this.pe_Filter_VisibleChanged);
            // 
            // pn_blank
            // 
            this.pn_blank.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pn_blank.Dock = System.Windows.Forms.DockStyle.Left;
            this.pn_blank.Location = new System.Drawing.Point(2, 2);
            this.pn_blank.Name = "pn_blank";
            this.pn_blank.Size = new System.Drawing.Size(24, 32);
            this.pn_blank.TabIndex = 9;
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.lb_examTitle);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl3.Location = new System.Drawing.Point(0, 36);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.panelControl3.Size = new System.Drawing.Size(695, 23);
            this.panelControl3.TabIndex = 3;
            // 
            // lb_examTitle
            // 
            this.lb_examTitle.Location = new System.Drawing.Point(26, 4);
            this.lb_examTitle.Name = "lb_examTitle";
            this.lb_examTitle.Size = new System.Drawing.Size(75, 13);
            this.lb_examTitle.TabIndex = 0;
            this.lb_examTitle.Text = "Дата экзамена";
            // 
            // pnStationName
            // 
            this.pnStationName.Controls.Add(this.labelControl1);
            this.pnStationName.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnStationName.Location = new System.Drawing.Point(0, 59);
            this.pnStationName.Name = "pnStationName";
            this.pnStationName.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.pnStationName.Size = new System.Drawing.Size(695, 23);
            this.pnStationName.TabIndex = 4;
            this.pnStationName.Visible = false;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Maroon;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(26, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(99, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Старое назначение";
            // 
            // radioPPE
            // 
            this.radioPPE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioPPE.EditValue = true;
            this.radioPPE.Location = new System.Drawing.Point(2, 2);
            this.radioPPE.Name = "radioPPE";
            this.radioPPE.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioPPE.Properties.Appearance.Options.UseBackColor = true;
            this.radioPPE.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioPPE.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Все ППЭ"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Назначенные на экзамен")});
            this.radioPPE.Size = new System.Drawing.Size(333, 25);
            this.radioPPE.TabIndex = 3;
            this.radioPPE.SelectedIndexChanged += new System.EventHandler(this.radioPPE_SelectedIndexChanged);
            // 
            // participantsPPEAppointmentControl1
            // 
            this.participantsPPEAppointmentControl1.CurrentSubject = 0;
            this.participantsPPEAppointmentControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.participantsPPEAppointmentControl1.HideLinkStation = false;
            this.participantsPPEAppointmentControl1.Location = new System.Drawing.Point(0, 82);
            this.participantsPPEAppointmentControl1.Name = "participantsPPEAppointmentControl1";
            this.participantsPPEAppointmentControl1.Size = new System.Drawing.Size(695, 245);
            this.participantsPPEAppointmentControl1.TabIndex = 2;
            // 
            // dictionarySelector
            // 
            this.dictionarySelector.AllowMultiselect = true;
            this.dictionarySelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dictionarySelector.IsChanged = false;
            this.dictionarySelector.Location = new System.Drawing.Point(162, 2);
            this.dictionarySelector.Name = "dictionarySelector";
            this.dictionarySelector.Presenter = null;
            this.dictionarySelector.Selections = null;
            this.dictionarySelector.SingleSelection = null;
            this.dictionarySelector.Size = new System.Drawing.Size(531, 32);
            this.dictionarySelector.TabIndex = 6;
            this.dictionarySelector.Title = null;
            this.dictionarySelector.UndefinedText = null;
            // 
            // ParticipantsSinglePPEAppointment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(695, 356);
            this.Controls.Add(this.participantsPPEAppointmentControl1);
            this.Controls.Add(this.pnStationName);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelControl2);
            this.Name = "ParticipantsSinglePPEAppointment";
            this.Text = "Назначение участника в ППЭ на экзамен";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cb_selectorType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pe_Filter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pn_blank)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnStationName)).EndInit();
            this.pnStationName.ResumeLayout(false);
            this.pnStationName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioPPE.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private RBD.Client.Forms.Controls.ControlCommon.ParticipantsPPEAppointmentControl participantsPPEAppointmentControl1;
        private DevExpress.XtraEditors.SimpleButton btAppoint;
        private DevExpress.XtraEditors.SimpleButton btClose;
        private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector dictionarySelector;
        private DevExpress.XtraEditors.RadioGroup cb_selectorType;
        private DevExpress.XtraEditors.PictureEdit pe_Filter;
        private DevExpress.XtraEditors.PanelControl pn_blank;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.LabelControl lb_examTitle;
        private DevExpress.XtraEditors.SimpleButton btEdit;
        private DevExpress.XtraEditors.PanelControl pnStationName;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.RadioGroup radioPPE;
    }
}
