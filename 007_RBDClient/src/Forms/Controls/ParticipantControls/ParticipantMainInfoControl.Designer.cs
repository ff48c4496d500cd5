namespace RBD.Client.Forms.Controls.ParticipantControls
{
    partial class ParticipantMainInfoControl
    {
        /// <summary>
        /// Обязательная переменная конструктора.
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

        #region Component Designer generated code

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label15 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label10 = new DevExpress.XtraEditors.LabelControl();
            this.cb_citizenship = new DevExpress.XtraEditors.LookUpEdit();
            this.cb_fio = new DevExpress.XtraEditors.TextEdit();
            this.cb_gender = new DevExpress.XtraEditors.LookUpEdit();
            this.cb_blocked = new DevExpress.XtraEditors.CheckEdit();
            this.tb_blockedDescription = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.doublesSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.panelCommon = new System.Windows.Forms.Panel();
            this.participantExamDecisionsSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.tbSnils = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.tb_DateBorn = new DevExpress.XtraEditors.DateEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tb_authCode = new DevExpress.XtraEditors.TextEdit();
            this.bt_CommentEdit = new DevExpress.XtraEditors.SimpleButton();
            this.documentInfo = new RBD.Client.Forms.Controls.ControlCommon.DocumentControl();
            this.tb_Fio = new RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter();
            this.tb_SecondName = new RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter();
            this.tb_Name = new RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter();
            ((System.ComponentModel.ISupportInitialize)(this.cb_citizenship.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_fio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_gender.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_blocked.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_blockedDescription.Properties)).BeginInit();
            this.panelCommon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbSnils.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_DateBorn.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_DateBorn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_authCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Fio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_SecondName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Name.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label8
            // 
            this.label8.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label8.Appearance.ForeColor = System.Drawing.Color.Black;
            this.label8.Appearance.Options.UseFont = true;
            this.label8.Appearance.Options.UseForeColor = true;
            this.label8.Location = new System.Drawing.Point(25, 116);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(62, 26);
            this.label8.TabIndex = 58;
            this.label8.Text = "Дата \r\nрождения:";
            // 
            // label2
            // 
            this.label2.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Appearance.ForeColor = System.Drawing.Color.Black;
            this.label2.Appearance.Options.UseFont = true;
            this.label2.Appearance.Options.UseForeColor = true;
            this.label2.Location = new System.Drawing.Point(326, 122);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(27, 13);
            this.label2.TabIndex = 57;
            this.label2.Text = "Пол:";
            // 
            // label15
            // 
            this.label15.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label15.Appearance.ForeColor = System.Drawing.Color.Black;
            this.label15.Appearance.Options.UseFont = true;
            this.label15.Appearance.Options.UseForeColor = true;
            this.label15.Location = new System.Drawing.Point(24, 66);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(63, 13);
            this.label15.TabIndex = 56;
            this.label15.Text = "Документ:";
            // 
            // label3
            // 
            this.label3.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.Appearance.ForeColor = System.Drawing.Color.Black;
            this.label3.Appearance.Options.UseFont = true;
            this.label3.Appearance.Options.UseForeColor = true;
            this.label3.Location = new System.Drawing.Point(60, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 13);
            this.label3.TabIndex = 46;
            this.label3.Text = "ФИО:";
            // 
            // label10
            // 
            this.label10.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label10.Appearance.ForeColor = System.Drawing.Color.Black;
            this.label10.Appearance.Options.UseFont = true;
            this.label10.Appearance.Options.UseForeColor = true;
            this.label10.Location = new System.Drawing.Point(6, 150);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(82, 13);
            this.label10.TabIndex = 65;
            this.label10.Text = "Гражданство:";
            // 
            // cb_citizenship
            // 
            this.cb_citizenship.Enabled = false;
            this.cb_citizenship.Location = new System.Drawing.Point(101, 146);
            this.cb_citizenship.Name = "cb_citizenship";
            this.cb_citizenship.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_citizenship.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.cb_citizenship.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cb_citizenship.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.cb_citizenship.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_citizenship.Properties.NullText = "Выберите из списка";
            this.cb_citizenship.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoFilter;
            this.cb_citizenship.Properties.ShowHeader = false;
            this.cb_citizenship.Size = new System.Drawing.Size(207, 20);
            this.cb_citizenship.TabIndex = 8;
            // 
            // cb_fio
            // 
            this.cb_fio.Enabled = false;
            this.cb_fio.Location = new System.Drawing.Point(101, 34);
            this.cb_fio.Name = "cb_fio";
            this.cb_fio.Properties.ReadOnly = true;
            this.cb_fio.Size = new System.Drawing.Size(633, 20);
            this.cb_fio.TabIndex = 3;
            this.cb_fio.TabStop = false;
            // 
            // cb_gender
            // 
            this.cb_gender.Enabled = false;
            this.cb_gender.Location = new System.Drawing.Point(359, 119);
            this.cb_gender.Name = "cb_gender";
            this.cb_gender.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_gender.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.cb_gender.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cb_gender.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.cb_gender.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_gender.Properties.NullText = "Выберите из списка";
            this.cb_gender.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoFilter;
            this.cb_gender.Properties.ShowHeader = false;
            this.cb_gender.Size = new System.Drawing.Size(166, 20);
            this.cb_gender.TabIndex = 6;
            // 
            // cb_blocked
            // 
            this.cb_blocked.Location = new System.Drawing.Point(531, 147);
            this.cb_blocked.Name = "cb_blocked";
            this.cb_blocked.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_blocked.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.cb_blocked.Properties.Caption = "Участник заблокирован";
            this.cb_blocked.Size = new System.Drawing.Size(174, 19);
            this.cb_blocked.TabIndex = 7;
            this.cb_blocked.CheckedChanged += new System.EventHandler(this.cb_blocked_CheckedChanged);
            // 
            // tb_blockedDescription
            // 
            this.tb_blockedDescription.EditValue = "";
            this.tb_blockedDescription.Location = new System.Drawing.Point(704, 146);
            this.tb_blockedDescription.Name = "tb_blockedDescription";
            this.tb_blockedDescription.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.tb_blockedDescription.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.tb_blockedDescription.Properties.MaxLength = 255;
            this.tb_blockedDescription.Properties.ReadOnly = true;
            this.tb_blockedDescription.Size = new System.Drawing.Size(30, 20);
            this.tb_blockedDescription.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.Appearance.ForeColor = System.Drawing.Color.Black;
            this.label4.Appearance.Options.UseFont = true;
            this.label4.Appearance.Options.UseForeColor = true;
            this.label4.Location = new System.Drawing.Point(639, 150);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 13);
            this.label4.TabIndex = 71;
            this.label4.Text = "Основание:";
            // 
            // doublesSimpleButton
            // 
            this.doublesSimpleButton.Location = new System.Drawing.Point(314, 170);
            this.doublesSimpleButton.Name = "doublesSimpleButton";
            this.doublesSimpleButton.Size = new System.Drawing.Size(112, 23);
            this.doublesSimpleButton.TabIndex = 0;
            this.doublesSimpleButton.Text = "Дубли участника";
            this.doublesSimpleButton.Click += new System.EventHandler(this.doublesSimpleButton_Click);
            // 
            // panelCommon
            // 
            this.panelCommon.Controls.Add(this.participantExamDecisionsSimpleButton);
            this.panelCommon.Controls.Add(this.documentInfo);
            this.panelCommon.Controls.Add(this.doublesSimpleButton);
            this.panelCommon.Controls.Add(this.tbSnils);
            this.panelCommon.Controls.Add(this.labelControl2);
            this.panelCommon.Controls.Add(this.tb_DateBorn);
            this.panelCommon.Controls.Add(this.labelControl1);
            this.panelCommon.Controls.Add(this.tb_authCode);
            this.panelCommon.Controls.Add(this.label4);
            this.panelCommon.Controls.Add(this.tb_blockedDescription);
            this.panelCommon.Controls.Add(this.cb_blocked);
            this.panelCommon.Controls.Add(this.cb_gender);
            this.panelCommon.Controls.Add(this.label15);
            this.panelCommon.Controls.Add(this.tb_Fio);
            this.panelCommon.Controls.Add(this.cb_fio);
            this.panelCommon.Controls.Add(this.label10);
            this.panelCommon.Controls.Add(this.tb_SecondName);
            this.panelCommon.Controls.Add(this.cb_citizenship);
            this.panelCommon.Controls.Add(this.tb_Name);
            this.panelCommon.Controls.Add(this.label2);
            this.panelCommon.Controls.Add(this.label8);
            this.panelCommon.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCommon.Location = new System.Drawing.Point(0, 0);
            this.panelCommon.Name = "panelCommon";
            this.panelCommon.Size = new System.Drawing.Size(744, 204);
            this.panelCommon.TabIndex = 73;
            // 
            // participantExamDecisionsSimpleButton
            // 
            this.participantExamDecisionsSimpleButton.Location = new System.Drawing.Point(594, 170);
            this.participantExamDecisionsSimpleButton.Name = "participantExamDecisionsSimpleButton";
            this.participantExamDecisionsSimpleButton.Size = new System.Drawing.Size(137, 23);
            this.participantExamDecisionsSimpleButton.TabIndex = 79;
            this.participantExamDecisionsSimpleButton.Text = "Основание пересдачи";
            this.participantExamDecisionsSimpleButton.Visible = false;
            this.participantExamDecisionsSimpleButton.Click += new System.EventHandler(this.participantExamDecisionsSimpleButton_Click);
            // 
            // tbSnils
            // 
            this.tbSnils.EditValue = "";
            this.tbSnils.Enabled = false;
            this.tbSnils.Location = new System.Drawing.Point(424, 146);
            this.tbSnils.Name = "tbSnils";
            this.tbSnils.Properties.Mask.EditMask = "000-000-000 00";
            this.tbSnils.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Simple;
            this.tbSnils.Properties.Mask.SaveLiteral = false;
            this.tbSnils.Properties.MaxLength = 10;
            this.tbSnils.Properties.NullValuePrompt = "Номер";
            this.tbSnils.Size = new System.Drawing.Size(101, 20);
            this.tbSnils.TabIndex = 9;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Location = new System.Drawing.Point(377, 150);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(41, 13);
            this.labelControl2.TabIndex = 78;
            this.labelControl2.Text = "СНИЛС:";
            // 
            // tb_DateBorn
            // 
            this.tb_DateBorn.EditValue = new System.DateTime(0L);
            this.tb_DateBorn.Location = new System.Drawing.Point(101, 119);
            this.tb_DateBorn.Name = "tb_DateBorn";
            this.tb_DateBorn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tb_DateBorn.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tb_DateBorn.Size = new System.Drawing.Size(207, 20);
            this.tb_DateBorn.TabIndex = 5;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(6, 175);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(89, 13);
            this.labelControl1.TabIndex = 76;
            this.labelControl1.Text = "Код регистрации:";
            // 
            // tb_authCode
            // 
            this.tb_authCode.EditValue = "";
            this.tb_authCode.Enabled = false;
            this.tb_authCode.Location = new System.Drawing.Point(101, 172);
            this.tb_authCode.Name = "tb_authCode";
            this.tb_authCode.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.tb_authCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.tb_authCode.Properties.Mask.EditMask = "\\d{1,16}";
            this.tb_authCode.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tb_authCode.Properties.MaxLength = 16;
            this.tb_authCode.Properties.ReadOnly = true;
            this.tb_authCode.Size = new System.Drawing.Size(135, 20);
            this.tb_authCode.TabIndex = 11;
            // 
            // bt_CommentEdit
            // 
            this.bt_CommentEdit.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.bt_CommentEdit.Appearance.ForeColor = System.Drawing.Color.SeaGreen;
            this.bt_CommentEdit.Appearance.Options.UseFont = true;
            this.bt_CommentEdit.Appearance.Options.UseForeColor = true;
            this.bt_CommentEdit.Location = new System.Drawing.Point(528, 117);
            this.bt_CommentEdit.Name = "bt_CommentEdit";
            this.bt_CommentEdit.Size = new System.Drawing.Size(203, 23);
            this.bt_CommentEdit.TabIndex = 81;
            this.bt_CommentEdit.Text = "Примечания";
            this.bt_CommentEdit.Click += new System.EventHandler(this.bt_CommentEdit_Click);
            // 
            // documentInfo
            // 
            this.documentInfo.CurrentMode = RBD.Common.Enums.ControlMode.Add;
            this.documentInfo.DocumentNumber = "";
            this.documentInfo.DocumentSeries = "";
            this.documentInfo.DocumentType = null;
            this.documentInfo.DocumentTypeSelected = null;
            this.documentInfo.Location = new System.Drawing.Point(99, 61);
            this.documentInfo.Name = "documentInfo";
            this.documentInfo.Size = new System.Drawing.Size(634, 55);
            this.documentInfo.TabIndex = 4;
            // 
            // tb_Fio
            // 
            this.tb_Fio.Enabled = false;
            this.tb_Fio.Location = new System.Drawing.Point(101, 9);
            this.tb_Fio.Name = "tb_Fio";
            this.tb_Fio.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.tb_Fio.Properties.Appearance.Options.UseForeColor = true;
            this.tb_Fio.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.tb_Fio.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.tb_Fio.Properties.MaxLength = 80;
            this.tb_Fio.Properties.Name = "fProperties";
            this.tb_Fio.Properties.NullValuePrompt = "Фамилия";
            this.tb_Fio.Size = new System.Drawing.Size(207, 20);
            this.tb_Fio.TabIndex = 0;
            // 
            // tb_SecondName
            // 
            this.tb_SecondName.Enabled = false;
            this.tb_SecondName.Location = new System.Drawing.Point(527, 9);
            this.tb_SecondName.Name = "tb_SecondName";
            this.tb_SecondName.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.tb_SecondName.Properties.Appearance.Options.UseForeColor = true;
            this.tb_SecondName.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.tb_SecondName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.tb_SecondName.Properties.MaxLength = 80;
            this.tb_SecondName.Properties.Name = "fProperties";
            this.tb_SecondName.Properties.NullValuePrompt = "Отчество";
            this.tb_SecondName.Size = new System.Drawing.Size(207, 20);
            this.tb_SecondName.TabIndex = 2;
            // 
            // tb_Name
            // 
            this.tb_Name.Enabled = false;
            this.tb_Name.Location = new System.Drawing.Point(314, 9);
            this.tb_Name.Name = "tb_Name";
            this.tb_Name.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.tb_Name.Properties.Appearance.Options.UseForeColor = true;
            this.tb_Name.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.tb_Name.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.tb_Name.Properties.MaxLength = 80;
            this.tb_Name.Properties.Name = "fProperties";
            this.tb_Name.Properties.NullValuePrompt = "Имя";
            this.tb_Name.Size = new System.Drawing.Size(207, 20);
            this.tb_Name.TabIndex = 1;
            // 
            // ParticipantMainInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bt_CommentEdit);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.panelCommon);
            this.Name = "ParticipantMainInfoControl";
            this.Size = new System.Drawing.Size(744, 212);
            ((System.ComponentModel.ISupportInitialize)(this.cb_citizenship.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_fio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_gender.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_blocked.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_blockedDescription.Properties)).EndInit();
            this.panelCommon.ResumeLayout(false);
            this.panelCommon.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbSnils.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_DateBorn.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_DateBorn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_authCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Fio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_SecondName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Name.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private DevExpress.XtraEditors.TextEdit tbSnils;
        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.LabelControl label2;
        private RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter tb_Name;
        private RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter tb_SecondName;
        private RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter tb_Fio;
        private DevExpress.XtraEditors.LabelControl label15;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label10;
        private DevExpress.XtraEditors.LookUpEdit cb_citizenship;
        private DevExpress.XtraEditors.TextEdit cb_fio;
        private DevExpress.XtraEditors.LookUpEdit cb_gender;
        private DevExpress.XtraEditors.CheckEdit cb_blocked;
        private DevExpress.XtraEditors.TextEdit tb_blockedDescription;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.SimpleButton doublesSimpleButton;
        private System.Windows.Forms.Panel panelCommon;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit tb_authCode;
        private DevExpress.XtraEditors.DateEdit tb_DateBorn;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton bt_CommentEdit;
        private RBD.Client.Forms.Controls.ControlCommon.DocumentControl documentInfo;
        private DevExpress.XtraEditors.SimpleButton participantExamDecisionsSimpleButton;


    }
}
