namespace RBD.Client.Forms.Controls.SearchControls.ExpertSearchItems
{
    partial class ExpertSearchPersonalControl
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
            this.inConflictCommissionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.tb_Seniority = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.cb_EducationKind = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.chb_PrecendingYear = new DevExpress.XtraEditors.CheckEdit();
            this.cb_EducationType = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.cb_gender = new DevExpress.XtraEditors.LookUpEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_Age = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.tb_Code = new DevExpress.XtraEditors.TextEdit();
            this.rb_SearchPersonalType = new DevExpress.XtraEditors.RadioGroup();
            this.tb_Number = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.cb_AgeType = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.tb_Series = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tb_Fio = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inConflictCommissionCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Seniority.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_EducationKind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chb_PrecendingYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_EducationType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_gender.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Age.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Code.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rb_SearchPersonalType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Number.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_AgeType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Series.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.inConflictCommissionCheckEdit);
            this.panelControl1.Controls.Add(this.tb_Seniority);
            this.panelControl1.Controls.Add(this.labelControl8);
            this.panelControl1.Controls.Add(this.cb_EducationKind);
            this.panelControl1.Controls.Add(this.labelControl6);
            this.panelControl1.Controls.Add(this.chb_PrecendingYear);
            this.panelControl1.Controls.Add(this.cb_EducationType);
            this.panelControl1.Controls.Add(this.labelControl5);
            this.panelControl1.Controls.Add(this.cb_gender);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.tb_Age);
            this.panelControl1.Controls.Add(this.labelControl7);
            this.panelControl1.Controls.Add(this.tb_Code);
            this.panelControl1.Controls.Add(this.rb_SearchPersonalType);
            this.panelControl1.Controls.Add(this.tb_Number);
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.cb_AgeType);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.tb_Series);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.tb_Fio);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(722, 109);
            this.panelControl1.TabIndex = 1;
            // 
            // inConflictCommissionCheckEdit
            // 
            this.inConflictCommissionCheckEdit.Location = new System.Drawing.Point(215, 83);
            this.inConflictCommissionCheckEdit.Name = "inConflictCommissionCheckEdit";
            this.inConflictCommissionCheckEdit.Properties.Caption = "Привлекается на рассмотрение апелляций";
            this.inConflictCommissionCheckEdit.Size = new System.Drawing.Size(254, 19);
            this.inConflictCommissionCheckEdit.TabIndex = 96;
            // 
            // tb_Seniority
            // 
            this.tb_Seniority.Location = new System.Drawing.Point(90, 83);
            this.tb_Seniority.Name = "tb_Seniority";
            this.tb_Seniority.Properties.Mask.EditMask = "\\d{1,2}";
            this.tb_Seniority.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tb_Seniority.Size = new System.Drawing.Size(59, 20);
            this.tb_Seniority.TabIndex = 68;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(433, 60);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(85, 13);
            this.labelControl8.TabIndex = 66;
            this.labelControl8.Text = "Ученая степень:";
            this.labelControl8.ToolTip = "Должность в ППЭ, указанная в карточке работника";
            // 
            // cb_EducationKind
            // 
            this.cb_EducationKind.EditValue = "";
            this.cb_EducationKind.Location = new System.Drawing.Point(524, 57);
            this.cb_EducationKind.Name = "cb_EducationKind";
            this.cb_EducationKind.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_EducationKind.Properties.DropDownRows = 8;
            this.cb_EducationKind.Properties.SelectAllItemCaption = "Выбрать все";
            this.cb_EducationKind.Properties.ShowButtons = false;
            this.cb_EducationKind.Size = new System.Drawing.Size(193, 20);
            this.cb_EducationKind.TabIndex = 65;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(5, 79);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(79, 26);
            this.labelControl6.TabIndex = 64;
            this.labelControl6.Text = "Общий препод.\r\nстаж работы";
            this.labelControl6.ToolTip = "Должность в ППЭ, указанная в карточке работника";
            // 
            // chb_PrecendingYear
            // 
            this.chb_PrecendingYear.Location = new System.Drawing.Point(475, 83);
            this.chb_PrecendingYear.Name = "chb_PrecendingYear";
            this.chb_PrecendingYear.Properties.Caption = "Принимал участие в ЕГЭ прошлых лет";
            this.chb_PrecendingYear.Size = new System.Drawing.Size(242, 19);
            this.chb_PrecendingYear.TabIndex = 62;
            // 
            // cb_EducationType
            // 
            this.cb_EducationType.EditValue = "";
            this.cb_EducationType.Location = new System.Drawing.Point(230, 57);
            this.cb_EducationType.Name = "cb_EducationType";
            this.cb_EducationType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_EducationType.Properties.DropDownRows = 8;
            this.cb_EducationType.Properties.SelectAllItemCaption = "Выбрать все";
            this.cb_EducationType.Properties.ShowButtons = false;
            this.cb_EducationType.Size = new System.Drawing.Size(193, 20);
            this.cb_EducationType.TabIndex = 61;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(5, 60);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(219, 13);
            this.labelControl5.TabIndex = 60;
            this.labelControl5.Text = "Уровень профессионального образования:";
            this.labelControl5.ToolTip = "Должность в ППЭ, указанная в карточке работника";
            // 
            // cb_gender
            // 
            this.cb_gender.Location = new System.Drawing.Point(607, 31);
            this.cb_gender.Name = "cb_gender";
            this.cb_gender.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_gender.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.cb_gender.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cb_gender.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.cb_gender.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_gender.Properties.NullText = "Выберите из списка";
            this.cb_gender.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.cb_gender.Properties.ShowHeader = false;
            this.cb_gender.Size = new System.Drawing.Size(110, 20);
            this.cb_gender.TabIndex = 8;
            this.cb_gender.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cb_gender_KeyUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(571, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 59;
            this.label2.Text = "Пол:";
            // 
            // tb_Age
            // 
            this.tb_Age.Location = new System.Drawing.Point(535, 31);
            this.tb_Age.Name = "tb_Age";
            this.tb_Age.Properties.Mask.EditMask = "\\d{2}";
            this.tb_Age.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tb_Age.Size = new System.Drawing.Size(30, 20);
            this.tb_Age.TabIndex = 5;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(363, 34);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(24, 13);
            this.labelControl7.TabIndex = 20;
            this.labelControl7.Text = "Код:";
            // 
            // tb_Code
            // 
            this.tb_Code.Location = new System.Drawing.Point(393, 31);
            this.tb_Code.Name = "tb_Code";
            this.tb_Code.Properties.Mask.EditMask = "\\d{1,6}";
            this.tb_Code.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tb_Code.Size = new System.Drawing.Size(43, 20);
            this.tb_Code.TabIndex = 6;
            // 
            // rb_SearchPersonalType
            // 
            this.rb_SearchPersonalType.EditValue = 1;
            this.rb_SearchPersonalType.Location = new System.Drawing.Point(5, 31);
            this.rb_SearchPersonalType.Name = "rb_SearchPersonalType";
            this.rb_SearchPersonalType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rb_SearchPersonalType.Properties.Appearance.Options.UseBackColor = true;
            this.rb_SearchPersonalType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rb_SearchPersonalType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Нестрогий поиск по ФИО"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Строгий поиск по ФИО")});
            this.rb_SearchPersonalType.Size = new System.Drawing.Size(334, 20);
            this.rb_SearchPersonalType.TabIndex = 3;
            // 
            // tb_Number
            // 
            this.tb_Number.Location = new System.Drawing.Point(607, 5);
            this.tb_Number.Name = "tb_Number";
            this.tb_Number.Properties.Mask.EditMask = "(\\w|-){1,12}";
            this.tb_Number.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tb_Number.Properties.MaxLength = 12;
            this.tb_Number.Size = new System.Drawing.Size(110, 20);
            this.tb_Number.TabIndex = 2;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(442, 34);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(44, 13);
            this.labelControl4.TabIndex = 6;
            this.labelControl4.Text = "Возраст:";
            // 
            // cb_AgeType
            // 
            this.cb_AgeType.Location = new System.Drawing.Point(492, 31);
            this.cb_AgeType.Name = "cb_AgeType";
            this.cb_AgeType.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_AgeType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_AgeType.Properties.DropDownRows = 3;
            this.cb_AgeType.Properties.NullText = "";
            this.cb_AgeType.Properties.ShowHeader = false;
            this.cb_AgeType.Size = new System.Drawing.Size(37, 20);
            this.cb_AgeType.TabIndex = 4;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(508, 8);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(93, 13);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "Номер документа:";
            // 
            // tb_Series
            // 
            this.tb_Series.Location = new System.Drawing.Point(358, 5);
            this.tb_Series.Name = "tb_Series";
            this.tb_Series.Properties.MaxLength = 9;
            this.tb_Series.Size = new System.Drawing.Size(144, 20);
            this.tb_Series.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(259, 8);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(93, 13);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Серия документа:";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(5, 8);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(27, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "ФИО:";
            // 
            // tb_Fio
            // 
            this.tb_Fio.BackColor = System.Drawing.Color.Transparent;
            this.tb_Fio.DefaultText = null;
            this.tb_Fio.InfoPictureVisible = true;
            this.tb_Fio.Location = new System.Drawing.Point(35, 5);
            this.tb_Fio.MaximumSize = new System.Drawing.Size(9999, 20);
            this.tb_Fio.MaxLength = 0;
            this.tb_Fio.MinimumSize = new System.Drawing.Size(20, 20);
            this.tb_Fio.Name = "tb_Fio";
            this.tb_Fio.RbdTextEditType = RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo.TextEditTypes.FioSearch;
            this.tb_Fio.Size = new System.Drawing.Size(218, 20);
            this.tb_Fio.TabIndex = 0;
            this.tb_Fio.ToolTip = null;
            // 
            // ExpertSearchPersonalControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "ExpertSearchPersonalControl";
            this.Size = new System.Drawing.Size(722, 109);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inConflictCommissionCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Seniority.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_EducationKind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chb_PrecendingYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_EducationType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_gender.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Age.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Code.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rb_SearchPersonalType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Number.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_AgeType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Series.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit tb_Series;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo tb_Fio;
        private DevExpress.XtraEditors.TextEdit tb_Number;
        private DevExpress.XtraEditors.RadioGroup rb_SearchPersonalType;
        private DevExpress.XtraEditors.LookUpEdit cb_gender;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.TextEdit tb_Age;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit tb_Code;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LookUpEdit cb_AgeType;
        private DevExpress.XtraEditors.CheckEdit chb_PrecendingYear;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cb_EducationType;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cb_EducationKind;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit tb_Seniority;
        private DevExpress.XtraEditors.CheckEdit inConflictCommissionCheckEdit;
    }
}
