namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems
{
    partial class ParticipantSearchPersonalControl
    {
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit tb_Series;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo tb_Fio;
        private DevExpress.XtraEditors.TextEdit tb_Number;
        private DevExpress.XtraEditors.RadioGroup rb_SearchPersonalType;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LookUpEdit cb_AgeType;
        private DevExpress.XtraEditors.LookUpEdit cb_gender;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cb_Citizenship;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.DateEdit cb_DateBirth;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cb_Category;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cb_Study;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.CheckEdit cb_OutOyNull;

        private DevExpress.XtraEditors.CheckEdit cb_AnotherRegion;
        private DevExpress.XtraEditors.CheckEdit cb_GiaRus;
        private DevExpress.XtraEditors.CheckEdit cb_GiaMath;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LookUpEdit cbDouble;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LookUpEdit cb_Limit;
        private DevExpress.XtraEditors.DateEdit cb_CreateDate;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LookUpEdit cb_CreateType;

        private DevExpress.XtraEditors.PanelControl giaPanelControl;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.CheckedComboBoxEdit giaTypeComboBoxEdit;
        private DevExpress.XtraEditors.CheckedComboBoxEdit advancedComboBoxEdit;
        private DevExpress.XtraEditors.LabelControl advancedLabalControl;
        private DevExpress.XtraEditors.LookUpEdit giaAllowedLookupEdit;
        private DevExpress.XtraEditors.LabelControl giaAllowedLabel;
        private DevExpress.XtraEditors.LabelControl labelParticipantDeleteTypes;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cb_ParticipantDeleteTypes;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit commentTextEdit;

        /// <summary> 
        /// Required designer variable. 
        /// </summary> 
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used. 
        /// </summary> 
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param> 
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary> 
        private void InitializeComponent()
        {
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            panelControl2 = new DevExpress.XtraEditors.PanelControl();
            commentTextEdit = new DevExpress.XtraEditors.TextEdit();
            labelControl7 = new DevExpress.XtraEditors.LabelControl();
            cb_ParticipantDeleteTypes = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            labelParticipantDeleteTypes = new DevExpress.XtraEditors.LabelControl();
            giaAllowedLabel = new DevExpress.XtraEditors.LabelControl();
            giaAllowedLookupEdit = new DevExpress.XtraEditors.LookUpEdit();
            advancedLabalControl = new DevExpress.XtraEditors.LabelControl();
            advancedComboBoxEdit = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            giaTypeComboBoxEdit = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            label4 = new System.Windows.Forms.Label();
            giaPanelControl = new DevExpress.XtraEditors.PanelControl();
            cb_GiaMath = new DevExpress.XtraEditors.CheckEdit();
            cb_GiaRus = new DevExpress.XtraEditors.CheckEdit();
            labelControl12 = new DevExpress.XtraEditors.LabelControl();
            cb_CreateDate = new DevExpress.XtraEditors.DateEdit();
            labelControl11 = new DevExpress.XtraEditors.LabelControl();
            cb_CreateType = new DevExpress.XtraEditors.LookUpEdit();
            cb_AnotherRegion = new DevExpress.XtraEditors.CheckEdit();
            cb_Limit = new DevExpress.XtraEditors.LookUpEdit();
            cb_OutOyNull = new DevExpress.XtraEditors.CheckEdit();
            cb_DateBirth = new DevExpress.XtraEditors.DateEdit();
            cb_Study = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            labelControl9 = new DevExpress.XtraEditors.LabelControl();
            cb_Citizenship = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            labelControl6 = new DevExpress.XtraEditors.LabelControl();
            labelControl8 = new DevExpress.XtraEditors.LabelControl();
            cb_Category = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            tb_Series = new DevExpress.XtraEditors.TextEdit();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            cbDouble = new DevExpress.XtraEditors.LookUpEdit();
            cb_gender = new DevExpress.XtraEditors.LookUpEdit();
            label3 = new DevExpress.XtraEditors.LabelControl();
            label2 = new DevExpress.XtraEditors.LabelControl();
            tb_Fio = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo();
            label1 = new DevExpress.XtraEditors.LabelControl();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            cb_AgeType = new DevExpress.XtraEditors.LookUpEdit();
            tb_Number = new DevExpress.XtraEditors.TextEdit();
            rb_SearchPersonalType = new DevExpress.XtraEditors.RadioGroup();
            panelControl3 = new DevExpress.XtraEditors.PanelControl();
            labelControl13 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl2)).BeginInit();
            panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(commentTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cb_ParticipantDeleteTypes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(giaAllowedLookupEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(advancedComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(giaTypeComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(giaPanelControl)).BeginInit();
            giaPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(cb_GiaMath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cb_GiaRus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cb_CreateDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cb_CreateDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cb_CreateType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cb_AnotherRegion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cb_Limit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cb_OutOyNull.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cb_DateBirth.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cb_DateBirth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cb_Study.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cb_Citizenship.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cb_Category.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tb_Series.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbDouble.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cb_gender.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cb_AgeType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tb_Number.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rb_SearchPersonalType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl3)).BeginInit();
            panelControl3.SuspendLayout();
            SuspendLayout();
            // 
            // panelControl1
            // 
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(panelControl2);
            panelControl1.Controls.Add(panelControl3);
            panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            panelControl1.Location = new System.Drawing.Point(0, 0);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new System.Drawing.Size(971, 156);
            panelControl1.TabIndex = 1;
            // 
            // panelControl2
            // 
            panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl2.Controls.Add(commentTextEdit);
            panelControl2.Controls.Add(labelControl7);
            panelControl2.Controls.Add(cb_ParticipantDeleteTypes);
            panelControl2.Controls.Add(labelParticipantDeleteTypes);
            panelControl2.Controls.Add(giaAllowedLabel);
            panelControl2.Controls.Add(giaAllowedLookupEdit);
            panelControl2.Controls.Add(advancedLabalControl);
            panelControl2.Controls.Add(advancedComboBoxEdit);
            panelControl2.Controls.Add(giaTypeComboBoxEdit);
            panelControl2.Controls.Add(label4);
            panelControl2.Controls.Add(giaPanelControl);
            panelControl2.Controls.Add(cb_CreateDate);
            panelControl2.Controls.Add(labelControl11);
            panelControl2.Controls.Add(cb_CreateType);
            panelControl2.Controls.Add(cb_AnotherRegion);
            panelControl2.Controls.Add(cb_Limit);
            panelControl2.Controls.Add(cb_OutOyNull);
            panelControl2.Controls.Add(cb_DateBirth);
            panelControl2.Controls.Add(cb_Study);
            panelControl2.Controls.Add(labelControl9);
            panelControl2.Controls.Add(cb_Citizenship);
            panelControl2.Controls.Add(labelControl6);
            panelControl2.Controls.Add(labelControl8);
            panelControl2.Controls.Add(cb_Category);
            panelControl2.Controls.Add(tb_Series);
            panelControl2.Controls.Add(labelControl5);
            panelControl2.Controls.Add(cbDouble);
            panelControl2.Controls.Add(cb_gender);
            panelControl2.Controls.Add(label3);
            panelControl2.Controls.Add(label2);
            panelControl2.Controls.Add(tb_Fio);
            panelControl2.Controls.Add(label1);
            panelControl2.Controls.Add(labelControl1);
            panelControl2.Controls.Add(labelControl2);
            panelControl2.Controls.Add(labelControl3);
            panelControl2.Controls.Add(cb_AgeType);
            panelControl2.Controls.Add(tb_Number);
            panelControl2.Controls.Add(rb_SearchPersonalType);
            panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            panelControl2.Location = new System.Drawing.Point(100, 0);
            panelControl2.Name = "panelControl2";
            panelControl2.Size = new System.Drawing.Size(871, 156);
            panelControl2.TabIndex = 61;
            panelControl2.Paint += new System.Windows.Forms.PaintEventHandler(this.panelControl2_Paint);
            // 
            // commentTextEdit
            // 
            commentTextEdit.Location = new System.Drawing.Point(419, 130);
            commentTextEdit.Name = "commentTextEdit";
            commentTextEdit.Properties.MaxLength = 1024;
            commentTextEdit.Size = new System.Drawing.Size(145, 20);
            commentTextEdit.TabIndex = 96;
            // 
            // labelControl7
            // 
            labelControl7.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            labelControl7.Appearance.ForeColor = System.Drawing.Color.Black;
            labelControl7.Appearance.Options.UseFont = true;
            labelControl7.Appearance.Options.UseForeColor = true;
            labelControl7.Appearance.Options.UseTextOptions = true;
            labelControl7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl7.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            labelControl7.Location = new System.Drawing.Point(347, 133);
            labelControl7.Name = "labelControl7";
            labelControl7.Size = new System.Drawing.Size(66, 13);
            labelControl7.TabIndex = 95;
            labelControl7.Text = "Примечание:";
            // 
            // cb_ParticipantDeleteTypes
            // 
            cb_ParticipantDeleteTypes.EditValue = "";
            cb_ParticipantDeleteTypes.Location = new System.Drawing.Point(646, 36);
            cb_ParticipantDeleteTypes.Name = "cb_ParticipantDeleteTypes";
            cb_ParticipantDeleteTypes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cb_ParticipantDeleteTypes.Properties.DropDownRows = 5;
            cb_ParticipantDeleteTypes.Properties.SelectAllItemCaption = "Выбрать все";
            cb_ParticipantDeleteTypes.Properties.ShowButtons = false;
            cb_ParticipantDeleteTypes.Size = new System.Drawing.Size(222, 20);
            cb_ParticipantDeleteTypes.TabIndex = 93;
            // 
            // labelParticipantDeleteTypes
            // 
            labelParticipantDeleteTypes.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            labelParticipantDeleteTypes.Appearance.ForeColor = System.Drawing.Color.Black;
            labelParticipantDeleteTypes.Appearance.Options.UseFont = true;
            labelParticipantDeleteTypes.Appearance.Options.UseForeColor = true;
            labelParticipantDeleteTypes.Appearance.Options.UseTextOptions = true;
            labelParticipantDeleteTypes.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelParticipantDeleteTypes.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            labelParticipantDeleteTypes.Location = new System.Drawing.Point(603, 39);
            labelParticipantDeleteTypes.Name = "labelParticipantDeleteTypes";
            labelParticipantDeleteTypes.Size = new System.Drawing.Size(37, 13);
            labelParticipantDeleteTypes.TabIndex = 91;
            labelParticipantDeleteTypes.Text = "Статус:";
            // 
            // giaAllowedLabel
            // 
            giaAllowedLabel.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            giaAllowedLabel.Appearance.ForeColor = System.Drawing.Color.Black;
            giaAllowedLabel.Appearance.Options.UseFont = true;
            giaAllowedLabel.Appearance.Options.UseForeColor = true;
            giaAllowedLabel.Appearance.Options.UseTextOptions = true;
            giaAllowedLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            giaAllowedLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            giaAllowedLabel.Location = new System.Drawing.Point(766, 96);
            giaAllowedLabel.Name = "giaAllowedLabel";
            giaAllowedLabel.Size = new System.Drawing.Size(39, 26);
            giaAllowedLabel.TabIndex = 90;
            giaAllowedLabel.Text = "Допуск\r\nк ГИА-9";
            // 
            // giaAllowedLookupEdit
            // 
            giaAllowedLookupEdit.Location = new System.Drawing.Point(811, 100);
            giaAllowedLookupEdit.Name = "giaAllowedLookupEdit";
            giaAllowedLookupEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            giaAllowedLookupEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            giaAllowedLookupEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            giaAllowedLookupEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            giaAllowedLookupEdit.Properties.DropDownRows = 3;
            giaAllowedLookupEdit.Properties.NullText = "";
            giaAllowedLookupEdit.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            giaAllowedLookupEdit.Properties.ShowHeader = false;
            giaAllowedLookupEdit.Size = new System.Drawing.Size(57, 20);
            giaAllowedLookupEdit.TabIndex = 89;
            // 
            // advancedLabalControl
            // 
            advancedLabalControl.Location = new System.Drawing.Point(137, 131);
            advancedLabalControl.Name = "advancedLabalControl";
            advancedLabalControl.Size = new System.Drawing.Size(65, 13);
            advancedLabalControl.TabIndex = 88;
            advancedLabalControl.Text = "Доп. парам.:";
            // 
            // advancedComboBoxEdit
            // 
            advancedComboBoxEdit.EditValue = "";
            advancedComboBoxEdit.Location = new System.Drawing.Point(208, 129);
            advancedComboBoxEdit.Name = "advancedComboBoxEdit";
            advancedComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            advancedComboBoxEdit.Properties.PopupFormMinSize = new System.Drawing.Size(0, 120);
            advancedComboBoxEdit.Properties.PopupFormSize = new System.Drawing.Size(400, 120);
            advancedComboBoxEdit.Properties.SelectAllItemCaption = "Выбрать все";
            advancedComboBoxEdit.Properties.SelectAllItemVisible = false;
            advancedComboBoxEdit.Properties.ShowAllItemVisible = false;
            advancedComboBoxEdit.Properties.ShowButtons = false;
            advancedComboBoxEdit.Size = new System.Drawing.Size(117, 20);
            advancedComboBoxEdit.TabIndex = 87;
            // 
            // giaTypeComboBoxEdit
            // 
            giaTypeComboBoxEdit.EditValue = "";
            giaTypeComboBoxEdit.Location = new System.Drawing.Point(646, 100);
            giaTypeComboBoxEdit.Name = "giaTypeComboBoxEdit";
            giaTypeComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            giaTypeComboBoxEdit.Properties.PopupFormMinSize = new System.Drawing.Size(0, 120);
            giaTypeComboBoxEdit.Properties.SelectAllItemCaption = "Выбрать все";
            giaTypeComboBoxEdit.Properties.SelectAllItemVisible = false;
            giaTypeComboBoxEdit.Properties.ShowAllItemVisible = false;
            giaTypeComboBoxEdit.Properties.ShowButtons = false;
            giaTypeComboBoxEdit.Size = new System.Drawing.Size(102, 20);
            giaTypeComboBoxEdit.TabIndex = 84;
            // 
            // label4
            // 
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            label4.Location = new System.Drawing.Point(596, 94);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(44, 26);
            label4.TabIndex = 83;
            label4.Text = "Форма\r\n ГИА-9:";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // giaPanelControl
            // 
            giaPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            giaPanelControl.Controls.Add(cb_GiaMath);
            giaPanelControl.Controls.Add(cb_GiaRus);
            giaPanelControl.Controls.Add(labelControl12);
            giaPanelControl.Location = new System.Drawing.Point(215, 27);
            giaPanelControl.Name = "giaPanelControl";
            giaPanelControl.Size = new System.Drawing.Size(118, 36);
            giaPanelControl.TabIndex = 64;
            // 
            // cb_GiaMath
            // 
            cb_GiaMath.Location = new System.Drawing.Point(34, 18);
            cb_GiaMath.Name = "cb_GiaMath";
            cb_GiaMath.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.5F);
            cb_GiaMath.Properties.Appearance.Options.UseFont = true;
            cb_GiaMath.Properties.Caption = "математика";
            cb_GiaMath.Size = new System.Drawing.Size(84, 19);
            cb_GiaMath.TabIndex = 14;
            // 
            // cb_GiaRus
            // 
            cb_GiaRus.Location = new System.Drawing.Point(34, 2);
            cb_GiaRus.Name = "cb_GiaRus";
            cb_GiaRus.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.5F);
            cb_GiaRus.Properties.Appearance.Options.UseFont = true;
            cb_GiaRus.Properties.Caption = "русский";
            cb_GiaRus.Size = new System.Drawing.Size(84, 19);
            cb_GiaRus.TabIndex = 15;
            // 
            // labelControl12
            // 
            labelControl12.Appearance.Options.UseTextOptions = true;
            labelControl12.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl12.Location = new System.Drawing.Point(2, 11);
            labelControl12.Name = "labelControl12";
            labelControl12.Size = new System.Drawing.Size(30, 13);
            labelControl12.TabIndex = 21;
            labelControl12.Text = "Г И А:";
            // 
            // cb_CreateDate
            // 
            cb_CreateDate.EditValue = null;
            cb_CreateDate.Location = new System.Drawing.Point(704, 128);
            cb_CreateDate.Name = "cb_CreateDate";
            cb_CreateDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cb_CreateDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            cb_CreateDate.Size = new System.Drawing.Size(164, 20);
            cb_CreateDate.TabIndex = 61;
            // 
            // labelControl11
            // 
            labelControl11.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            labelControl11.Appearance.ForeColor = System.Drawing.Color.Black;
            labelControl11.Appearance.Options.UseFont = true;
            labelControl11.Appearance.Options.UseForeColor = true;
            labelControl11.Appearance.Options.UseTextOptions = true;
            labelControl11.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl11.Location = new System.Drawing.Point(589, 123);
            labelControl11.Name = "labelControl11";
            labelControl11.Size = new System.Drawing.Size(51, 26);
            labelControl11.TabIndex = 63;
            labelControl11.Text = "Дата\r\nсоздания:";
            // 
            // cb_CreateType
            // 
            cb_CreateType.Location = new System.Drawing.Point(646, 128);
            cb_CreateType.Name = "cb_CreateType";
            cb_CreateType.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            cb_CreateType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cb_CreateType.Properties.DropDownRows = 3;
            cb_CreateType.Properties.NullText = "";
            cb_CreateType.Properties.ShowHeader = false;
            cb_CreateType.Size = new System.Drawing.Size(52, 20);
            cb_CreateType.TabIndex = 62;
            // 
            // cb_AnotherRegion
            // 
            cb_AnotherRegion.Location = new System.Drawing.Point(345, 93);
            cb_AnotherRegion.Name = "cb_AnotherRegion";
            cb_AnotherRegion.Properties.Caption = "закончившие ОО в\nдругих регионах";
            cb_AnotherRegion.Size = new System.Drawing.Size(117, 31);
            cb_AnotherRegion.TabIndex = 16;
            // 
            // cb_Limit
            // 
            cb_Limit.Location = new System.Drawing.Point(409, 71);
            cb_Limit.Name = "cb_Limit";
            cb_Limit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            cb_Limit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cb_Limit.Properties.DropDownRows = 3;
            cb_Limit.Properties.NullText = "";
            cb_Limit.Properties.ShowHeader = false;
            cb_Limit.Size = new System.Drawing.Size(155, 20);
            cb_Limit.TabIndex = 11;
            cb_Limit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cb_gender_KeyUp);
            // 
            // cb_OutOyNull
            // 
            cb_OutOyNull.Location = new System.Drawing.Point(468, 93);
            cb_OutOyNull.Name = "cb_OutOyNull";
            cb_OutOyNull.Properties.Caption = "без указания\nвыпускной ОО";
            cb_OutOyNull.Size = new System.Drawing.Size(106, 31);
            cb_OutOyNull.TabIndex = 17;
            // 
            // cb_DateBirth
            // 
            cb_DateBirth.EditValue = null;
            cb_DateBirth.Location = new System.Drawing.Point(470, 36);
            cb_DateBirth.Name = "cb_DateBirth";
            cb_DateBirth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cb_DateBirth.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            cb_DateBirth.Size = new System.Drawing.Size(94, 20);
            cb_DateBirth.TabIndex = 4;
            cb_DateBirth.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cb_gender_KeyUp);
            // 
            // cb_Study
            // 
            cb_Study.EditValue = "";
            cb_Study.Location = new System.Drawing.Point(646, 71);
            cb_Study.Name = "cb_Study";
            cb_Study.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cb_Study.Properties.PopupFormSize = new System.Drawing.Size(150, 150);
            cb_Study.Properties.SelectAllItemCaption = "Выбрать все";
            cb_Study.Properties.ShowButtons = false;
            cb_Study.Size = new System.Drawing.Size(222, 20);
            cb_Study.TabIndex = 10;
            cb_Study.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cb_gender_KeyUp);
            // 
            // labelControl9
            // 
            labelControl9.Appearance.Options.UseTextOptions = true;
            labelControl9.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl9.Location = new System.Drawing.Point(350, 66);
            labelControl9.Name = "labelControl9";
            labelControl9.Size = new System.Drawing.Size(51, 26);
            labelControl9.TabIndex = 21;
            labelControl9.Text = "Принцип\r\nрассадки:";
            // 
            // cb_Citizenship
            // 
            cb_Citizenship.EditValue = "";
            cb_Citizenship.Location = new System.Drawing.Point(208, 100);
            cb_Citizenship.Name = "cb_Citizenship";
            cb_Citizenship.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cb_Citizenship.Properties.DropDownRows = 5;
            cb_Citizenship.Properties.SelectAllItemCaption = "Выбрать все";
            cb_Citizenship.Properties.ShowButtons = false;
            cb_Citizenship.Size = new System.Drawing.Size(117, 20);
            cb_Citizenship.TabIndex = 9;
            cb_Citizenship.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cb_gender_KeyUp);
            // 
            // labelControl6
            // 
            labelControl6.Appearance.Options.UseTextOptions = true;
            labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl6.Location = new System.Drawing.Point(588, 66);
            labelControl6.Name = "labelControl6";
            labelControl6.Size = new System.Drawing.Size(52, 26);
            labelControl6.TabIndex = 21;
            labelControl6.Text = "Форма\r\nобучения:";
            // 
            // labelControl8
            // 
            labelControl8.Location = new System.Drawing.Point(130, 103);
            labelControl8.Name = "labelControl8";
            labelControl8.Size = new System.Drawing.Size(72, 13);
            labelControl8.TabIndex = 21;
            labelControl8.Text = "Гражданство:";
            // 
            // cb_Category
            // 
            cb_Category.EditValue = "";
            cb_Category.Location = new System.Drawing.Point(67, 71);
            cb_Category.Name = "cb_Category";
            cb_Category.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cb_Category.Properties.PopupFormSize = new System.Drawing.Size(500, 200);
            cb_Category.Properties.SelectAllItemCaption = "Выбрать все";
            cb_Category.Properties.ShowButtons = false;
            cb_Category.Size = new System.Drawing.Size(258, 20);
            cb_Category.TabIndex = 8;
            cb_Category.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cb_gender_KeyUp);
            // 
            // tb_Series
            // 
            tb_Series.Location = new System.Drawing.Point(409, 6);
            tb_Series.Name = "tb_Series";
            tb_Series.Properties.MaxLength = 9;
            tb_Series.Size = new System.Drawing.Size(155, 20);
            tb_Series.TabIndex = 1;
            // 
            // labelControl5
            // 
            labelControl5.Location = new System.Drawing.Point(2, 74);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new System.Drawing.Size(58, 13);
            labelControl5.TabIndex = 21;
            labelControl5.Text = "Категория:";
            // 
            // cbDouble
            // 
            cbDouble.Location = new System.Drawing.Point(67, 100);
            cbDouble.Name = "cbDouble";
            cbDouble.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            cbDouble.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            cbDouble.Properties.AppearanceDisabled.Options.UseForeColor = true;
            cbDouble.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cbDouble.Properties.DropDownRows = 3;
            cbDouble.Properties.NullText = "";
            cbDouble.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            cbDouble.Properties.ShowHeader = false;
            cbDouble.Size = new System.Drawing.Size(57, 20);
            cbDouble.TabIndex = 13;
            cbDouble.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cb_gender_KeyUp);
            // 
            // cb_gender
            // 
            cb_gender.Location = new System.Drawing.Point(67, 128);
            cb_gender.Name = "cb_gender";
            cb_gender.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            cb_gender.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            cb_gender.Properties.AppearanceDisabled.Options.UseForeColor = true;
            cb_gender.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            cb_gender.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cb_gender.Properties.DropDownRows = 3;
            cb_gender.Properties.NullText = "";
            cb_gender.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            cb_gender.Properties.ShowHeader = false;
            cb_gender.Size = new System.Drawing.Size(57, 20);
            cb_gender.TabIndex = 7;
            cb_gender.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cb_gender_KeyUp);
            // 
            // label3
            // 
            label3.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            label3.Appearance.ForeColor = System.Drawing.Color.Black;
            label3.Appearance.Options.UseFont = true;
            label3.Appearance.Options.UseForeColor = true;
            label3.Appearance.Options.UseTextOptions = true;
            label3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            label3.Location = new System.Drawing.Point(28, 98);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(33, 26);
            label3.TabIndex = 59;
            label3.Text = "Имеет\r\nдубли:";
            // 
            // label2
            // 
            label2.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            label2.Appearance.ForeColor = System.Drawing.Color.Black;
            label2.Appearance.Options.UseFont = true;
            label2.Appearance.Options.UseForeColor = true;
            label2.Location = new System.Drawing.Point(38, 131);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(23, 13);
            label2.TabIndex = 59;
            label2.Text = "Пол:";
            // 
            // tb_Fio
            // 
            tb_Fio.BackColor = System.Drawing.Color.Transparent;
            tb_Fio.DefaultText = "";
            tb_Fio.InfoPictureVisible = true;
            tb_Fio.Location = new System.Drawing.Point(67, 6);
            tb_Fio.MaximumSize = new System.Drawing.Size(9999, 20);
            tb_Fio.MaxLength = 0;
            tb_Fio.MinimumSize = new System.Drawing.Size(20, 20);
            tb_Fio.Name = "tb_Fio";
            tb_Fio.RbdTextEditType = Forms.Controls.ControlCommon.RbdTextEditInfo.TextEditTypes.FioSearch;
            tb_Fio.Size = new System.Drawing.Size(266, 20);
            tb_Fio.TabIndex = 0;
            tb_Fio.ToolTip = "Фио должно вводится с большой буквы";
            // 
            // label1
            // 
            label1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            label1.Appearance.ForeColor = System.Drawing.Color.Black;
            label1.Appearance.Options.UseFont = true;
            label1.Appearance.Options.UseForeColor = true;
            label1.Appearance.Options.UseTextOptions = true;
            label1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            label1.Location = new System.Drawing.Point(346, 28);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(53, 26);
            label1.TabIndex = 59;
            label1.Text = "Дата\r\nрождения:";
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(36, 9);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(27, 13);
            labelControl1.TabIndex = 1;
            labelControl1.Text = "ФИО:";
            // 
            // labelControl2
            // 
            labelControl2.Appearance.Options.UseTextOptions = true;
            labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl2.Location = new System.Drawing.Point(342, 2);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(59, 26);
            labelControl2.TabIndex = 2;
            labelControl2.Text = "Серия\r\nдокумента:";
            // 
            // labelControl3
            // 
            labelControl3.Appearance.Options.UseTextOptions = true;
            labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl3.Location = new System.Drawing.Point(581, 4);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(59, 26);
            labelControl3.TabIndex = 4;
            labelControl3.Text = "Номер\r\nдокумента:";
            // 
            // cb_AgeType
            // 
            cb_AgeType.Location = new System.Drawing.Point(409, 36);
            cb_AgeType.Name = "cb_AgeType";
            cb_AgeType.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            cb_AgeType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cb_AgeType.Properties.DropDownRows = 3;
            cb_AgeType.Properties.NullText = "";
            cb_AgeType.Properties.ShowHeader = false;
            cb_AgeType.Size = new System.Drawing.Size(52, 20);
            cb_AgeType.TabIndex = 5;
            // 
            // tb_Number
            // 
            tb_Number.Location = new System.Drawing.Point(646, 6);
            tb_Number.Name = "tb_Number";
            tb_Number.Properties.Mask.EditMask = "(\\w|-){1,12}";
            tb_Number.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            tb_Number.Properties.MaxLength = 12;
            tb_Number.Size = new System.Drawing.Size(222, 20);
            tb_Number.TabIndex = 2;
            // 
            // rb_SearchPersonalType
            // 
            rb_SearchPersonalType.EditValue = 1;
            rb_SearchPersonalType.Location = new System.Drawing.Point(61, 25);
            rb_SearchPersonalType.Margin = new System.Windows.Forms.Padding(0);
            rb_SearchPersonalType.Name = "rb_SearchPersonalType";
            rb_SearchPersonalType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            rb_SearchPersonalType.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.5F);
            rb_SearchPersonalType.Properties.Appearance.Options.UseBackColor = true;
            rb_SearchPersonalType.Properties.Appearance.Options.UseFont = true;
            rb_SearchPersonalType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            rb_SearchPersonalType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] { new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Нестрогий поиск по ФИО"), new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Строгий поиск по ФИО") });
            rb_SearchPersonalType.Size = new System.Drawing.Size(151, 40);
            rb_SearchPersonalType.TabIndex = 3;

            // 
            // panelControl3
            // 
            panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl3.Controls.Add(labelControl13);
            panelControl3.Dock = System.Windows.Forms.DockStyle.Left;
            panelControl3.Location = new System.Drawing.Point(0, 0);
            panelControl3.Name = "panelControl3";
            panelControl3.Size = new System.Drawing.Size(100, 156);
            panelControl3.TabIndex = 62;


            // 
            // labelControl13
            // 
            labelControl13.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            labelControl13.Appearance.Options.UseFont = true;
            labelControl13.Dock = System.Windows.Forms.DockStyle.Top;
            labelControl13.Location = new System.Drawing.Point(0, 0);
            labelControl13.Name = "labelControl13";
            labelControl13.Padding = new System.Windows.Forms.Padding(0, 30, 0, 0);
            labelControl13.Size = new System.Drawing.Size(87, 82);
            labelControl13.TabIndex = 21;
            labelControl13.Text = "Персональные \r\nданные и\r\nпараметры\r\nучастника";
            // 
            // ParticipantSearchPersonalControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panelControl1);
            Name = "ParticipantSearchPersonalControl";
            Size = new System.Drawing.Size(971, 156);
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).EndInit();
            panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelControl2)).EndInit();
            panelControl2.ResumeLayout(false);
            panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(commentTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cb_ParticipantDeleteTypes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(giaAllowedLookupEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(advancedComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(giaTypeComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(giaPanelControl)).EndInit();
            giaPanelControl.ResumeLayout(false);
            giaPanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(cb_GiaMath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cb_GiaRus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cb_CreateDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cb_CreateDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cb_CreateType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cb_AnotherRegion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cb_Limit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cb_OutOyNull.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cb_DateBirth.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cb_DateBirth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cb_Study.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cb_Citizenship.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cb_Category.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tb_Series.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbDouble.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cb_gender.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cb_AgeType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tb_Number.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rb_SearchPersonalType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl3)).EndInit();
            panelControl3.ResumeLayout(false);
            panelControl3.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
