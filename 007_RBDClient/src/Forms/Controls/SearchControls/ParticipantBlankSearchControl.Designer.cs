namespace RBD.Client.Forms.Controls.SearchControls
{
    partial class ParticipantBlankSearchControl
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
            this.navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroup1 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.navBarGroupControlContainer3 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.participantItemControl1 = new RBD.Client.Forms.Controls.SearchControls.ParticipantAppealsSearchItems.ParticipantItemControl();
            this.navBarGroupControlContainer6 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.tb_Barcode = new DevExpress.XtraEditors.TextEdit();
            this.tb_Protocol = new DevExpress.XtraEditors.TextEdit();
            this.cb_Delete = new DevExpress.XtraEditors.LookUpEdit();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.cb_NotFinished = new DevExpress.XtraEditors.LookUpEdit();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.cb_Blank2Empty = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.cb_ThreadVery = new DevExpress.XtraEditors.LookUpEdit();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.tb_DopBlank = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.cb_DopBlankType = new DevExpress.XtraEditors.LookUpEdit();
            this.navBarGroup4 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup6 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainer5 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.navBarGroup5 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainer4 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.navBarGroup3 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainer2 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.navBarGroup2 = new DevExpress.XtraNavBar.NavBarGroup();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).BeginInit();
            this.navBarControl1.SuspendLayout();
            this.navBarGroupControlContainer3.SuspendLayout();
            this.navBarGroupControlContainer6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Barcode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Protocol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Delete.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_NotFinished.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Blank2Empty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ThreadVery.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_DopBlank.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_DopBlankType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // navBarControl1
            // 
            this.navBarControl1.ActiveGroup = this.navBarGroup1;
            this.navBarControl1.ContentButtonHint = null;
            this.navBarControl1.Controls.Add(this.navBarGroupControlContainer3);
            this.navBarControl1.Controls.Add(this.navBarGroupControlContainer6);
            this.navBarControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarControl1.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroup4,
            this.navBarGroup6});
            this.navBarControl1.Location = new System.Drawing.Point(0, 0);
            this.navBarControl1.Name = "navBarControl1";
            this.navBarControl1.OptionsNavPane.ExpandedWidth = 688;
            this.navBarControl1.Size = new System.Drawing.Size(704, 242);
            this.navBarControl1.TabIndex = 0;
            this.navBarControl1.Text = "navBarControl1";
            this.navBarControl1.View = new DevExpress.XtraNavBar.ViewInfo.StandardSkinExplorerBarViewInfoRegistrator("iMaginary");
            this.navBarControl1.GroupExpanded += new DevExpress.XtraNavBar.NavBarGroupEventHandler(this.navBarControl1_GroupExpanded);
            this.navBarControl1.GroupCollapsed += new DevExpress.XtraNavBar.NavBarGroupEventHandler(this.navBarControl1_GroupCollapsed);
            // 
            // navBarGroup1
            // 
            this.navBarGroup1.Caption = "Образовательная организация участников";
            this.navBarGroup1.ControlContainer = this.navBarGroupControlContainer1;
            this.navBarGroup1.Expanded = true;
            this.navBarGroup1.GroupClientHeight = 58;
            this.navBarGroup1.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.navBarGroup1.Name = "navBarGroup1";
            // 
            // navBarGroupControlContainer1
            // 
            this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
            this.navBarGroupControlContainer1.Size = new System.Drawing.Size(686, 57);
            this.navBarGroupControlContainer1.TabIndex = 0;
            // 
            // navBarGroupControlContainer3
            // 
            this.navBarGroupControlContainer3.Controls.Add(this.participantItemControl1);
            this.navBarGroupControlContainer3.Name = "navBarGroupControlContainer3";
            this.navBarGroupControlContainer3.Size = new System.Drawing.Size(702, 90);
            this.navBarGroupControlContainer3.TabIndex = 0;
            // 
            // participantItemControl1
            // 
            this.participantItemControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.participantItemControl1.Location = new System.Drawing.Point(0, 0);
            this.participantItemControl1.Name = "participantItemControl1";
            this.participantItemControl1.Size = new System.Drawing.Size(702, 90);
            this.participantItemControl1.TabIndex = 0;
            // 
            // navBarGroupControlContainer6
            // 
            this.navBarGroupControlContainer6.Controls.Add(this.panelControl1);
            this.navBarGroupControlContainer6.Name = "navBarGroupControlContainer6";
            this.navBarGroupControlContainer6.Size = new System.Drawing.Size(702, 92);
            this.navBarGroupControlContainer6.TabIndex = 1;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.tb_Barcode);
            this.panelControl1.Controls.Add(this.tb_Protocol);
            this.panelControl1.Controls.Add(this.cb_Delete);
            this.panelControl1.Controls.Add(this.label4);
            this.panelControl1.Controls.Add(this.cb_NotFinished);
            this.panelControl1.Controls.Add(this.label6);
            this.panelControl1.Controls.Add(this.label5);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.cb_Blank2Empty);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.cb_ThreadVery);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.tb_DopBlank);
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.cb_DopBlankType);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(702, 92);
            this.panelControl1.TabIndex = 1;
            // 
            // tb_Barcode
            // 
            this.tb_Barcode.Location = new System.Drawing.Point(581, 36);
            this.tb_Barcode.Name = "tb_Barcode";
            this.tb_Barcode.Size = new System.Drawing.Size(111, 20);
            this.tb_Barcode.TabIndex = 68;
            // 
            // tb_Protocol
            // 
            this.tb_Protocol.Location = new System.Drawing.Point(581, 8);
            this.tb_Protocol.Name = "tb_Protocol";
            this.tb_Protocol.Size = new System.Drawing.Size(111, 20);
            this.tb_Protocol.TabIndex = 68;
            // 
            // cb_Delete
            // 
            this.cb_Delete.Location = new System.Drawing.Point(56, 6);
            this.cb_Delete.Name = "cb_Delete";
            this.cb_Delete.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_Delete.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.cb_Delete.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cb_Delete.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_Delete.Properties.DropDownRows = 3;
            this.cb_Delete.Properties.NullText = "";
            this.cb_Delete.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.OnlyInPopup;
            this.cb_Delete.Properties.ShowHeader = false;
            this.cb_Delete.Size = new System.Drawing.Size(65, 20);
            this.cb_Delete.TabIndex = 66;
            // 
            // label4
            // 
            this.label4.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.Appearance.ForeColor = System.Drawing.Color.Black;
            this.label4.Appearance.Options.UseFont = true;
            this.label4.Appearance.Options.UseForeColor = true;
            this.label4.Appearance.Options.UseTextOptions = true;
            this.label4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.label4.Location = new System.Drawing.Point(8, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 13);
            this.label4.TabIndex = 67;
            this.label4.Text = "Удален:";
            // 
            // cb_NotFinished
            // 
            this.cb_NotFinished.Location = new System.Drawing.Point(56, 36);
            this.cb_NotFinished.Name = "cb_NotFinished";
            this.cb_NotFinished.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_NotFinished.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.cb_NotFinished.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cb_NotFinished.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_NotFinished.Properties.DropDownRows = 3;
            this.cb_NotFinished.Properties.NullText = "";
            this.cb_NotFinished.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.cb_NotFinished.Properties.ShowHeader = false;
            this.cb_NotFinished.Size = new System.Drawing.Size(65, 20);
            this.cb_NotFinished.TabIndex = 64;
            // 
            // label6
            // 
            this.label6.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label6.Appearance.ForeColor = System.Drawing.Color.Black;
            this.label6.Appearance.Options.UseFont = true;
            this.label6.Appearance.Options.UseForeColor = true;
            this.label6.Appearance.Options.UseTextOptions = true;
            this.label6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.label6.Location = new System.Drawing.Point(520, 39);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 13);
            this.label6.TabIndex = 65;
            this.label6.Text = "Штрих код:";
            // 
            // label5
            // 
            this.label5.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.Appearance.ForeColor = System.Drawing.Color.Black;
            this.label5.Appearance.Options.UseFont = true;
            this.label5.Appearance.Options.UseForeColor = true;
            this.label5.Appearance.Options.UseTextOptions = true;
            this.label5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.label5.Location = new System.Drawing.Point(510, 2);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 26);
            this.label5.TabIndex = 65;
            this.label5.Text = "Протокол\r\nпроверки №:";
            // 
            // label2
            // 
            this.label2.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Appearance.ForeColor = System.Drawing.Color.Black;
            this.label2.Appearance.Options.UseFont = true;
            this.label2.Appearance.Options.UseForeColor = true;
            this.label2.Appearance.Options.UseTextOptions = true;
            this.label2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.label2.Location = new System.Drawing.Point(0, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 26);
            this.label2.TabIndex = 65;
            this.label2.Text = "Не\r\nзакончил:";
            // 
            // cb_Blank2Empty
            // 
            this.cb_Blank2Empty.Location = new System.Drawing.Point(368, 6);
            this.cb_Blank2Empty.Name = "cb_Blank2Empty";
            this.cb_Blank2Empty.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_Blank2Empty.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.cb_Blank2Empty.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cb_Blank2Empty.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_Blank2Empty.Properties.DropDownRows = 3;
            this.cb_Blank2Empty.Properties.NullText = "";
            this.cb_Blank2Empty.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.cb_Blank2Empty.Properties.ShowHeader = false;
            this.cb_Blank2Empty.Size = new System.Drawing.Size(117, 20);
            this.cb_Blank2Empty.TabIndex = 62;
            // 
            // label1
            // 
            this.label1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Appearance.ForeColor = System.Drawing.Color.Black;
            this.label1.Appearance.Options.UseFont = true;
            this.label1.Appearance.Options.UseForeColor = true;
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.label1.Location = new System.Drawing.Point(311, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 26);
            this.label1.TabIndex = 63;
            this.label1.Text = "Бланк №2\r\nпуст:";
            // 
            // cb_ThreadVery
            // 
            this.cb_ThreadVery.Location = new System.Drawing.Point(199, 37);
            this.cb_ThreadVery.Name = "cb_ThreadVery";
            this.cb_ThreadVery.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_ThreadVery.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.cb_ThreadVery.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cb_ThreadVery.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_ThreadVery.Properties.DropDownRows = 3;
            this.cb_ThreadVery.Properties.NullText = "";
            this.cb_ThreadVery.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.cb_ThreadVery.Properties.ShowHeader = false;
            this.cb_ThreadVery.Size = new System.Drawing.Size(52, 20);
            this.cb_ThreadVery.TabIndex = 60;
            // 
            // label3
            // 
            this.label3.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.Appearance.ForeColor = System.Drawing.Color.Black;
            this.label3.Appearance.Options.UseFont = true;
            this.label3.Appearance.Options.UseForeColor = true;
            this.label3.Appearance.Options.UseTextOptions = true;
            this.label3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.label3.Location = new System.Drawing.Point(142, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 26);
            this.label3.TabIndex = 61;
            this.label3.Text = "Третья\r\nпроверка:";
            // 
            // tb_DopBlank
            // 
            this.tb_DopBlank.Location = new System.Drawing.Point(257, 9);
            this.tb_DopBlank.Name = "tb_DopBlank";
            this.tb_DopBlank.Properties.Mask.EditMask = "\\d{1,2}";
            this.tb_DopBlank.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tb_DopBlank.Properties.MaxLength = 2;
            this.tb_DopBlank.Size = new System.Drawing.Size(38, 20);
            this.tb_DopBlank.TabIndex = 8;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl4.Location = new System.Drawing.Point(125, 4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(68, 26);
            this.labelControl4.TabIndex = 9;
            this.labelControl4.Text = "Кол-во доп.\r\nбланков №2:";
            // 
            // cb_DopBlankType
            // 
            this.cb_DopBlankType.Location = new System.Drawing.Point(199, 9);
            this.cb_DopBlankType.Name = "cb_DopBlankType";
            this.cb_DopBlankType.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_DopBlankType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_DopBlankType.Properties.DropDownRows = 3;
            this.cb_DopBlankType.Properties.NullText = "";
            this.cb_DopBlankType.Properties.ShowHeader = false;
            this.cb_DopBlankType.Size = new System.Drawing.Size(52, 20);
            this.cb_DopBlankType.TabIndex = 7;
            // 
            // navBarGroup4
            // 
            this.navBarGroup4.Caption = "Участник";
            this.navBarGroup4.ControlContainer = this.navBarGroupControlContainer3;
            this.navBarGroup4.Expanded = true;
            this.navBarGroup4.GroupClientHeight = 91;
            this.navBarGroup4.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.navBarGroup4.Name = "navBarGroup4";
            // 
            // navBarGroup6
            // 
            this.navBarGroup6.Caption = "Бланки";
            this.navBarGroup6.ControlContainer = this.navBarGroupControlContainer6;
            this.navBarGroup6.Expanded = true;
            this.navBarGroup6.GroupClientHeight = 93;
            this.navBarGroup6.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.navBarGroup6.Name = "navBarGroup6";
            // 
            // navBarGroupControlContainer5
            // 
            this.navBarGroupControlContainer5.Name = "navBarGroupControlContainer5";
            this.navBarGroupControlContainer5.Size = new System.Drawing.Size(686, 219);
            this.navBarGroupControlContainer5.TabIndex = 4;
            // 
            // navBarGroup5
            // 
            this.navBarGroup5.Caption = "Экзамены: регистрация и планирование";
            this.navBarGroup5.ControlContainer = this.navBarGroupControlContainer5;
            this.navBarGroup5.Expanded = true;
            this.navBarGroup5.GroupClientHeight = 220;
            this.navBarGroup5.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.navBarGroup5.Name = "navBarGroup5";
            // 
            // navBarGroupControlContainer4
            // 
            this.navBarGroupControlContainer4.Name = "navBarGroupControlContainer4";
            this.navBarGroupControlContainer4.Size = new System.Drawing.Size(686, 71);
            this.navBarGroupControlContainer4.TabIndex = 3;
            // 
            // navBarGroup3
            // 
            this.navBarGroup3.Caption = "Параметры участников";
            this.navBarGroup3.ControlContainer = this.navBarGroupControlContainer4;
            this.navBarGroup3.Expanded = true;
            this.navBarGroup3.GroupClientHeight = 72;
            this.navBarGroup3.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.navBarGroup3.Name = "navBarGroup3";
            // 
            // navBarGroupControlContainer2
            // 
            this.navBarGroupControlContainer2.Name = "navBarGroupControlContainer2";
            this.navBarGroupControlContainer2.Size = new System.Drawing.Size(686, 88);
            this.navBarGroupControlContainer2.TabIndex = 1;
            // 
            // navBarGroup2
            // 
            this.navBarGroup2.Caption = "Персональные данные";
            this.navBarGroup2.ControlContainer = this.navBarGroupControlContainer2;
            this.navBarGroup2.Expanded = true;
            this.navBarGroup2.GroupClientHeight = 89;
            this.navBarGroup2.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.navBarGroup2.Name = "navBarGroup2";
            // 
            // ParticipantBlankSearchControl
            // 
            this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.navBarControl1);
            this.Name = "ParticipantBlankSearchControl";
            this.Size = new System.Drawing.Size(704, 242);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).EndInit();
            this.navBarControl1.ResumeLayout(false);
            this.navBarGroupControlContainer3.ResumeLayout(false);
            this.navBarGroupControlContainer6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Barcode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Protocol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Delete.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_NotFinished.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Blank2Empty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ThreadVery.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_DopBlank.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_DopBlankType.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraNavBar.NavBarControl navBarControl1;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup1;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup4;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup6;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer5;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup5;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer4;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup3;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer2;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup2;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer3;
        private RBD.Client.Forms.Controls.SearchControls.ParticipantAppealsSearchItems.ParticipantItemControl participantItemControl1;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer6;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.TextEdit tb_Barcode;
        private DevExpress.XtraEditors.TextEdit tb_Protocol;
        private DevExpress.XtraEditors.LookUpEdit cb_Delete;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.LookUpEdit cb_NotFinished;
        private DevExpress.XtraEditors.LabelControl label6;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LookUpEdit cb_Blank2Empty;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LookUpEdit cb_ThreadVery;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.TextEdit tb_DopBlank;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LookUpEdit cb_DopBlankType;
    }
}
