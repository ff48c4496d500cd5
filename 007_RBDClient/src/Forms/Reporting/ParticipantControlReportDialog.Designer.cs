namespace RBD.Client.Forms.Reporting
{
    partial class ParticipantControlReportDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.l_easterEgg = new System.Windows.Forms.Label();
            this.sc_region = new RBD.Client.Forms.Controls.Reporting.RegionSelectorControl();
            this.rbRoom = new System.Windows.Forms.RadioButton();
            this.rbSchool = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.selSchool = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.rbNone = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.rbArea = new System.Windows.Forms.RadioButton();
            this.rbGovernment = new System.Windows.Forms.RadioButton();
            this.selArea = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.selGovernment = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Location = new System.Drawing.Point(302, 10);
            // 
            // showSimpleButton
            // 
            this.showSimpleButton.Location = new System.Drawing.Point(227, 10);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.l_easterEgg);
            this.groupBox1.Controls.Add(this.sc_region);
            this.groupBox1.Controls.Add(this.rbRoom);
            this.groupBox1.Controls.Add(this.rbSchool);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.selSchool);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.rbNone);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.rbArea);
            this.groupBox1.Controls.Add(this.rbGovernment);
            this.groupBox1.Controls.Add(this.selArea);
            this.groupBox1.Controls.Add(this.selGovernment);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(363, 329);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Фильтр";
            // 
            // l_easterEgg
            // 
            this.l_easterEgg.BackColor = System.Drawing.Color.Transparent;
            this.l_easterEgg.Location = new System.Drawing.Point(9, 303);
            this.l_easterEgg.Name = "l_easterEgg";
            this.l_easterEgg.Size = new System.Drawing.Size(26, 23);
            this.l_easterEgg.TabIndex = 7;
            this.l_easterEgg.Click += new System.EventHandler(this.l_easterEgg_Click);
            // 
            // sc_region
            // 
            this.sc_region.Location = new System.Drawing.Point(12, 276);
            this.sc_region.Name = "sc_region";
            this.sc_region.SelectedRegion = null;
            this.sc_region.Size = new System.Drawing.Size(334, 32);
            this.sc_region.TabIndex = 44;
            // 
            // rbRoom
            // 
            this.rbRoom.AutoSize = true;
            this.rbRoom.Location = new System.Drawing.Point(78, 253);
            this.rbRoom.Name = "rbRoom";
            this.rbRoom.Size = new System.Drawing.Size(70, 17);
            this.rbRoom.TabIndex = 43;
            this.rbRoom.Text = "Классам";
            this.rbRoom.UseVisualStyleBackColor = true;
            this.rbRoom.CheckedChanged += new System.EventHandler(this.radioButtonNone_CheckedChanged);
            // 
            // rbSchool
            // 
            this.rbSchool.AutoSize = true;
            this.rbSchool.Location = new System.Drawing.Point(78, 230);
            this.rbSchool.Name = "rbSchool";
            this.rbSchool.Size = new System.Drawing.Size(41, 17);
            this.rbSchool.TabIndex = 42;
            this.rbSchool.Text = "ОО";
            this.rbSchool.UseVisualStyleBackColor = true;
            this.rbSchool.CheckedChanged += new System.EventHandler(this.radioButtonNone_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(46, 99);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 13);
            this.label3.TabIndex = 41;
            this.label3.Text = "ОО:";
            // 
            // selSchool
            // 
            this.selSchool.AllowMultiselect = false;
            this.selSchool.IsChanged = false;
            this.selSchool.Location = new System.Drawing.Point(78, 92);
            this.selSchool.Name = "selSchool";
            this.selSchool.Presenter = null;
            this.selSchool.Selections = null;
            this.selSchool.SingleSelection = null;
            this.selSchool.Size = new System.Drawing.Size(268, 27);
            this.selSchool.TabIndex = 40;
            this.selSchool.Title = null;
            this.selSchool.UndefinedText = null;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(41, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 39;
            this.label2.Text = "АТЕ:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 38;
            this.label1.Text = "МСУ:";
            // 
            // rbNone
            // 
            this.rbNone.AutoSize = true;
            this.rbNone.Location = new System.Drawing.Point(78, 161);
            this.rbNone.Name = "rbNone";
            this.rbNone.Size = new System.Drawing.Size(93, 17);
            this.rbNone.TabIndex = 37;
            this.rbNone.Text = "не разбивать";
            this.rbNone.UseVisualStyleBackColor = true;
            this.rbNone.CheckedChanged += new System.EventHandler(this.radioButtonNone_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(29, 142);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(186, 13);
            this.label4.TabIndex = 36;
            this.label4.Text = "Формировать отчет в разбивке по:";
            // 
            // rbArea
            // 
            this.rbArea.AutoSize = true;
            this.rbArea.Location = new System.Drawing.Point(78, 207);
            this.rbArea.Name = "rbArea";
            this.rbArea.Size = new System.Drawing.Size(46, 17);
            this.rbArea.TabIndex = 35;
            this.rbArea.Text = "АТЕ";
            this.rbArea.UseVisualStyleBackColor = true;
            this.rbArea.CheckedChanged += new System.EventHandler(this.radioButtonNone_CheckedChanged);
            // 
            // rbGovernment
            // 
            this.rbGovernment.AutoSize = true;
            this.rbGovernment.Location = new System.Drawing.Point(78, 184);
            this.rbGovernment.Name = "rbGovernment";
            this.rbGovernment.Size = new System.Drawing.Size(49, 17);
            this.rbGovernment.TabIndex = 34;
            this.rbGovernment.Text = "МСУ";
            this.rbGovernment.UseVisualStyleBackColor = true;
            this.rbGovernment.CheckedChanged += new System.EventHandler(this.radioButtonNone_CheckedChanged);
            // 
            // selArea
            // 
            this.selArea.AllowMultiselect = false;
            this.selArea.IsChanged = false;
            this.selArea.Location = new System.Drawing.Point(78, 59);
            this.selArea.Name = "selArea";
            this.selArea.Presenter = null;
            this.selArea.Selections = null;
            this.selArea.SingleSelection = null;
            this.selArea.Size = new System.Drawing.Size(268, 27);
            this.selArea.TabIndex = 33;
            this.selArea.Title = null;
            this.selArea.UndefinedText = null;
            // 
            // selGovernment
            // 
            this.selGovernment.AllowMultiselect = false;
            this.selGovernment.IsChanged = false;
            this.selGovernment.Location = new System.Drawing.Point(78, 26);
            this.selGovernment.Name = "selGovernment";
            this.selGovernment.Presenter = null;
            this.selGovernment.Selections = null;
            this.selGovernment.SingleSelection = null;
            this.selGovernment.Size = new System.Drawing.Size(268, 27);
            this.selGovernment.TabIndex = 32;
            this.selGovernment.Title = null;
            this.selGovernment.UndefinedText = null;
            // 
            // ParticipantControlReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(387, 387);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ParticipantControlReportDialog";
            this.Text = "ПФ-10 Справочник участников {0}";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rbArea;
        private System.Windows.Forms.RadioButton rbGovernment;
        private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector selArea;
        private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector selGovernment;
        private System.Windows.Forms.RadioButton rbNone;
        private System.Windows.Forms.RadioButton rbSchool;
        private System.Windows.Forms.Label label3;
        private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector selSchool;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbRoom;
        private RBD.Client.Forms.Controls.Reporting.RegionSelectorControl sc_region;
        private System.Windows.Forms.Label l_easterEgg;
    }
}
