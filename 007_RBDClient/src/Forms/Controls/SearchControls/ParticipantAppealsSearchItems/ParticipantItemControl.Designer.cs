namespace RBD.Client.Forms.Controls.SearchControls.ParticipantAppealsSearchItems
{
    partial class ParticipantItemControl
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
            this.lbAuditory = new DevExpress.XtraEditors.LabelControl();
            this.tb_AuditoryCode = new DevExpress.XtraEditors.TextEdit();
            this.tb_PPECode = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.tb_SchoolCode = new DevExpress.XtraEditors.TextEdit();
            this.rb_SearchPersonalType = new DevExpress.XtraEditors.RadioGroup();
            this.tb_Number = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.tb_Series = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tb_Fio = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_AuditoryCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_PPECode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_SchoolCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rb_SearchPersonalType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Number.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Series.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Fio.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.lbAuditory);
            this.panelControl1.Controls.Add(this.tb_AuditoryCode);
            this.panelControl1.Controls.Add(this.tb_PPECode);
            this.panelControl1.Controls.Add(this.labelControl8);
            this.panelControl1.Controls.Add(this.labelControl7);
            this.panelControl1.Controls.Add(this.tb_SchoolCode);
            this.panelControl1.Controls.Add(this.rb_SearchPersonalType);
            this.panelControl1.Controls.Add(this.tb_Number);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.tb_Series);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.tb_Fio);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(702, 92);
            this.panelControl1.TabIndex = 2;
            // 
            // lbAuditory
            // 
            this.lbAuditory.Location = new System.Drawing.Point(495, 63);
            this.lbAuditory.Name = "lbAuditory";
            this.lbAuditory.Size = new System.Drawing.Size(82, 13);
            this.lbAuditory.TabIndex = 60;
            this.lbAuditory.Text = "Код аудитории:";
            // 
            // tb_AuditoryCode
            // 
            this.tb_AuditoryCode.Location = new System.Drawing.Point(583, 60);
            this.tb_AuditoryCode.Name = "tb_AuditoryCode";
            this.tb_AuditoryCode.Properties.Mask.EditMask = "\\d{4}";
            this.tb_AuditoryCode.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tb_AuditoryCode.Size = new System.Drawing.Size(110, 20);
            this.tb_AuditoryCode.TabIndex = 12;
            // 
            // tb_PPECode
            // 
            this.tb_PPECode.Location = new System.Drawing.Point(396, 60);
            this.tb_PPECode.Name = "tb_PPECode";
            this.tb_PPECode.Properties.Mask.EditMask = "\\d{0,4}";
            this.tb_PPECode.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tb_PPECode.Size = new System.Drawing.Size(91, 20);
            this.tb_PPECode.TabIndex = 11;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(314, 63);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(48, 13);
            this.labelControl8.TabIndex = 21;
            this.labelControl8.Text = "Код ППЭ:";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(5, 63);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(43, 13);
            this.labelControl7.TabIndex = 20;
            this.labelControl7.Text = "Код ОО:";
            // 
            // tb_SchoolCode
            // 
            this.tb_SchoolCode.Location = new System.Drawing.Point(53, 60);
            this.tb_SchoolCode.Name = "tb_SchoolCode";
            this.tb_SchoolCode.Properties.Mask.EditMask = "\\d{0,6}";
            this.tb_SchoolCode.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tb_SchoolCode.Size = new System.Drawing.Size(244, 20);
            this.tb_SchoolCode.TabIndex = 10;
            // 
            // rb_SearchPersonalType
            // 
            this.rb_SearchPersonalType.EditValue = 1;
            this.rb_SearchPersonalType.Location = new System.Drawing.Point(53, 31);
            this.rb_SearchPersonalType.Name = "rb_SearchPersonalType";
            this.rb_SearchPersonalType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rb_SearchPersonalType.Properties.Appearance.Options.UseBackColor = true;
            this.rb_SearchPersonalType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rb_SearchPersonalType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Нестрогий поиск по ФИО"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Строгий поиск по ФИО")});
            this.rb_SearchPersonalType.Size = new System.Drawing.Size(330, 23);
            this.rb_SearchPersonalType.TabIndex = 9;
            // 
            // tb_Number
            // 
            this.tb_Number.Location = new System.Drawing.Point(583, 5);
            this.tb_Number.Name = "tb_Number";
            this.tb_Number.Properties.Mask.EditMask = "\\d{1,10}";
            this.tb_Number.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tb_Number.Properties.MaxLength = 10;
            this.tb_Number.Size = new System.Drawing.Size(110, 20);
            this.tb_Number.TabIndex = 8;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(518, 5);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(59, 26);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "Номер\r\nдокумента:";
            // 
            // tb_Series
            // 
            this.tb_Series.Location = new System.Drawing.Point(368, 5);
            this.tb_Series.Name = "tb_Series";
            this.tb_Series.Properties.MaxLength = 9;
            this.tb_Series.Size = new System.Drawing.Size(119, 20);
            this.tb_Series.TabIndex = 7;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(303, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(59, 26);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Серия\r\nдокумента:";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(20, 8);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(27, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "ФИО:";
            // 
            // tb_Fio
            // 
            this.tb_Fio.Location = new System.Drawing.Point(53, 5);
            this.tb_Fio.Name = "tb_Fio";
            this.tb_Fio.Size = new System.Drawing.Size(244, 20);
            this.tb_Fio.TabIndex = 6;
            // 
            // ParticipantItemControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "ParticipantItemControl";
            this.Size = new System.Drawing.Size(702, 92);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_AuditoryCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_PPECode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_SchoolCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rb_SearchPersonalType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Number.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Series.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Fio.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.TextEdit tb_PPECode;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit tb_SchoolCode;
        private DevExpress.XtraEditors.RadioGroup rb_SearchPersonalType;
        private DevExpress.XtraEditors.TextEdit tb_Number;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit tb_Series;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit tb_Fio;
        private DevExpress.XtraEditors.TextEdit tb_AuditoryCode;
        private DevExpress.XtraEditors.LabelControl lbAuditory;
    }
}
