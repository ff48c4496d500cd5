namespace RBD.Client.Forms.Reporting.FormatControl
{
    partial class ParticipantDublicationDialog
    {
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.l_easterEgg = new System.Windows.Forms.Label();
            this.sc_region = new Controls.Reporting.RegionSelectorControl();
            this.cb_CharMerge = new System.Windows.Forms.CheckBox();
            this.cb_WithoutWhiteSpaces = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cb_FIOBirthDate = new System.Windows.Forms.CheckBox();
            this.cb_TypeDoc = new System.Windows.Forms.CheckBox();
            this.cb_FIODoc = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.OySelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.MoyoSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Location = new System.Drawing.Point(285, 10);
            // 
            // showSimpleButton
            // 
            this.showSimpleButton.Location = new System.Drawing.Point(210, 10);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.l_easterEgg);
            this.groupBox1.Controls.Add(this.sc_region);
            this.groupBox1.Controls.Add(this.cb_CharMerge);
            this.groupBox1.Controls.Add(this.cb_WithoutWhiteSpaces);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cb_FIOBirthDate);
            this.groupBox1.Controls.Add(this.cb_TypeDoc);
            this.groupBox1.Controls.Add(this.cb_FIODoc);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.OySelector);
            this.groupBox1.Controls.Add(this.MoyoSelector);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(346, 342);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Фильтр";
            // 
            // l_easterEgg
            // 
            this.l_easterEgg.BackColor = System.Drawing.Color.Transparent;
            this.l_easterEgg.Location = new System.Drawing.Point(23, 277);
            this.l_easterEgg.Name = "l_easterEgg";
            this.l_easterEgg.Size = new System.Drawing.Size(26, 23);
            this.l_easterEgg.TabIndex = 7;
            this.l_easterEgg.Click += new System.EventHandler(this.l_easterEgg_Click);
            // 
            // sc_region
            // 
            this.sc_region.Location = new System.Drawing.Point(6, 303);
            this.sc_region.Name = "sc_region";
            this.sc_region.SelectedRegion = null;
            this.sc_region.Size = new System.Drawing.Size(334, 32);
            this.sc_region.TabIndex = 44;
            // 
            // cb_CharMerge
            // 
            this.cb_CharMerge.AutoSize = true;
            this.cb_CharMerge.Location = new System.Drawing.Point(72, 267);
            this.cb_CharMerge.Name = "cb_CharMerge";
            this.cb_CharMerge.Size = new System.Drawing.Size(205, 17);
            this.cb_CharMerge.TabIndex = 23;
            this.cb_CharMerge.Text = "Без учета различий между \"ё\" и \"е\"";
            this.cb_CharMerge.UseVisualStyleBackColor = true;
            this.cb_CharMerge.CheckedChanged += new System.EventHandler(this.findType_CheckedChanged);
            // 
            // cb_WithoutWhiteSpaces
            // 
            this.cb_WithoutWhiteSpaces.AutoSize = true;
            this.cb_WithoutWhiteSpaces.Location = new System.Drawing.Point(72, 244);
            this.cb_WithoutWhiteSpaces.Name = "cb_WithoutWhiteSpaces";
            this.cb_WithoutWhiteSpaces.Size = new System.Drawing.Size(127, 17);
            this.cb_WithoutWhiteSpaces.TabIndex = 22;
            this.cb_WithoutWhiteSpaces.Text = "Без учета пробелов";
            this.cb_WithoutWhiteSpaces.UseVisualStyleBackColor = true;
            this.cb_WithoutWhiteSpaces.CheckedChanged += new System.EventHandler(this.findType_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(23, 222);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(166, 13);
            this.label4.TabIndex = 20;
            this.label4.Text = "Параметры нестрогого поиска:";
            // 
            // cb_FIOBirthDate
            // 
            this.cb_FIOBirthDate.AutoSize = true;
            this.cb_FIOBirthDate.Checked = true;
            this.cb_FIOBirthDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_FIOBirthDate.Location = new System.Drawing.Point(72, 168);
            this.cb_FIOBirthDate.Name = "cb_FIOBirthDate";
            this.cb_FIOBirthDate.Size = new System.Drawing.Size(196, 17);
            this.cb_FIOBirthDate.TabIndex = 15;
            this.cb_FIOBirthDate.Text = "ФИО и дата рождения участника";
            this.cb_FIOBirthDate.UseVisualStyleBackColor = true;
            this.cb_FIOBirthDate.CheckedChanged += new System.EventHandler(this.dublicatesType_CheckedChanged);
            // 
            // cb_TypeDoc
            // 
            this.cb_TypeDoc.AutoSize = true;
            this.cb_TypeDoc.Checked = true;
            this.cb_TypeDoc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_TypeDoc.Location = new System.Drawing.Point(72, 145);
            this.cb_TypeDoc.Name = "cb_TypeDoc";
            this.cb_TypeDoc.Size = new System.Drawing.Size(180, 17);
            this.cb_TypeDoc.TabIndex = 13;
            this.cb_TypeDoc.Text = "Тип, номер и серия документа";
            this.cb_TypeDoc.UseVisualStyleBackColor = true;
            this.cb_TypeDoc.CheckedChanged += new System.EventHandler(this.dublicatesType_CheckedChanged);
            // 
            // cb_FIODoc
            // 
            this.cb_FIODoc.AutoSize = true;
            this.cb_FIODoc.Checked = true;
            this.cb_FIODoc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_FIODoc.Location = new System.Drawing.Point(72, 122);
            this.cb_FIODoc.Name = "cb_FIODoc";
            this.cb_FIODoc.Size = new System.Drawing.Size(185, 17);
            this.cb_FIODoc.TabIndex = 12;
            this.cb_FIODoc.Text = "ФИО, номер и серия документа";
            this.cb_FIODoc.UseVisualStyleBackColor = true;
            this.cb_FIODoc.CheckedChanged += new System.EventHandler(this.dublicatesType_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 101);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(174, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Проверять дубликаты по полям:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(39, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "ОО:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "МСУ:";
            // 
            // OySelector
            // 
            this.OySelector.AllowMultiselect = false;
            this.OySelector.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OySelector.IsChanged = false;
            this.OySelector.Location = new System.Drawing.Point(72, 51);
            this.OySelector.Name = "OySelector";
            this.OySelector.Presenter = null;
            this.OySelector.Selections = null;
            this.OySelector.SingleSelection = null;
            this.OySelector.Size = new System.Drawing.Size(247, 27);
            this.OySelector.TabIndex = 2;
            this.OySelector.Title = null;
            this.OySelector.UndefinedText = null;
            // 
            // MoyoSelector
            // 
            this.MoyoSelector.AllowMultiselect = false;
            this.MoyoSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.MoyoSelector.IsChanged = false;
            this.MoyoSelector.Location = new System.Drawing.Point(72, 23);
            this.MoyoSelector.Name = "MoyoSelector";
            this.MoyoSelector.Presenter = null;
            this.MoyoSelector.Selections = null;
            this.MoyoSelector.SingleSelection = null;
            this.MoyoSelector.Size = new System.Drawing.Size(247, 27);
            this.MoyoSelector.TabIndex = 0;
            this.MoyoSelector.Title = null;
            this.MoyoSelector.UndefinedText = null;
            // 
            // ParticipantDublicationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 417);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ParticipantDublicationDialog";
            this.Text = "ПФ-11 Дублирование данных. Участники {0}";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private Controls.ControlCommon.DictionarySelector OySelector;
        private Controls.ControlCommon.DictionarySelector MoyoSelector;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox cb_FIOBirthDate;
        private System.Windows.Forms.CheckBox cb_TypeDoc;
        private System.Windows.Forms.CheckBox cb_FIODoc;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox cb_CharMerge;
        private System.Windows.Forms.CheckBox cb_WithoutWhiteSpaces;
        private System.Windows.Forms.Label label4;
        private Controls.Reporting.RegionSelectorControl sc_region;
        private System.Windows.Forms.Label l_easterEgg;
    }
}
