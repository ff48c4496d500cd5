namespace RBD.Client.Forms.Reporting.Opus
{
    partial class ParticipantBySchoolReportDialog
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
            this.examSelector = new RBD.Client.Forms.Controls.Reporting.OpusExamSelectorControl();
            this.radioButtonArea = new System.Windows.Forms.RadioButton();
            this.radioButtonGovernment = new System.Windows.Forms.RadioButton();
            this.radioButtonNotSplit = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.OySelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.AteSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.MoyoSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Location = new System.Drawing.Point(335, 10);
            // 
            // showSimpleButton
            // 
            this.showSimpleButton.Location = new System.Drawing.Point(260, 10);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.examSelector);
            this.groupBox1.Controls.Add(this.radioButtonArea);
            this.groupBox1.Controls.Add(this.radioButtonGovernment);
            this.groupBox1.Controls.Add(this.radioButtonNotSplit);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.OySelector);
            this.groupBox1.Controls.Add(this.AteSelector);
            this.groupBox1.Controls.Add(this.MoyoSelector);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(396, 316);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Фильтр";
            // 
            // examSelector
            // 
            this.examSelector.Location = new System.Drawing.Point(9, 118);
            this.examSelector.Name = "examSelector";
            this.examSelector.SelectedSubject = null;
            this.examSelector.SelectedWave = null;
            this.examSelector.Size = new System.Drawing.Size(350, 84);
            this.examSelector.TabIndex = 17;
            // 
            // radioButtonArea
            // 
            this.radioButtonArea.AutoSize = true;
            this.radioButtonArea.Location = new System.Drawing.Point(109, 283);
            this.radioButtonArea.Name = "radioButtonArea";
            this.radioButtonArea.Size = new System.Drawing.Size(46, 17);
            this.radioButtonArea.TabIndex = 15;
            this.radioButtonArea.TabStop = true;
            this.radioButtonArea.Text = "АТЕ";
            this.radioButtonArea.UseVisualStyleBackColor = true;
            this.radioButtonArea.CheckedChanged += new System.EventHandler(this.split_CheckedChanged);
            // 
            // radioButtonGovernment
            // 
            this.radioButtonGovernment.AutoSize = true;
            this.radioButtonGovernment.Location = new System.Drawing.Point(109, 260);
            this.radioButtonGovernment.Name = "radioButtonGovernment";
            this.radioButtonGovernment.Size = new System.Drawing.Size(49, 17);
            this.radioButtonGovernment.TabIndex = 14;
            this.radioButtonGovernment.TabStop = true;
            this.radioButtonGovernment.Text = "МСУ";
            this.radioButtonGovernment.UseVisualStyleBackColor = true;
            this.radioButtonGovernment.CheckedChanged += new System.EventHandler(this.split_CheckedChanged);
            // 
            // radioButtonNotSplit
            // 
            this.radioButtonNotSplit.AutoSize = true;
            this.radioButtonNotSplit.Location = new System.Drawing.Point(109, 237);
            this.radioButtonNotSplit.Name = "radioButtonNotSplit";
            this.radioButtonNotSplit.Size = new System.Drawing.Size(93, 17);
            this.radioButtonNotSplit.TabIndex = 13;
            this.radioButtonNotSplit.TabStop = true;
            this.radioButtonNotSplit.Text = "не разбивать";
            this.radioButtonNotSplit.UseVisualStyleBackColor = true;
            this.radioButtonNotSplit.CheckedChanged += new System.EventHandler(this.split_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 212);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(186, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Формировать отчет в разбивке по:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(77, 93);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "ОО:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(72, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "ATE:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(70, 27);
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
            this.OySelector.Location = new System.Drawing.Point(109, 85);
            this.OySelector.Name = "OySelector";
            this.OySelector.Presenter = null;
            this.OySelector.Selections = null;
            this.OySelector.SingleSelection = null;
            this.OySelector.Size = new System.Drawing.Size(269, 27);
            this.OySelector.TabIndex = 2;
            this.OySelector.Title = null;
            this.OySelector.UndefinedText = null;
            // 
            // AteSelector
            // 
            this.AteSelector.AllowMultiselect = false;
            this.AteSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AteSelector.IsChanged = false;
            this.AteSelector.Location = new System.Drawing.Point(109, 52);
            this.AteSelector.Name = "AteSelector";
            this.AteSelector.Presenter = null;
            this.AteSelector.Selections = null;
            this.AteSelector.SingleSelection = null;
            this.AteSelector.Size = new System.Drawing.Size(269, 27);
            this.AteSelector.TabIndex = 1;
            this.AteSelector.Title = null;
            this.AteSelector.UndefinedText = null;
            // 
            // MoyoSelector
            // 
            this.MoyoSelector.AllowMultiselect = false;
            this.MoyoSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.MoyoSelector.IsChanged = false;
            this.MoyoSelector.Location = new System.Drawing.Point(109, 19);
            this.MoyoSelector.Name = "MoyoSelector";
            this.MoyoSelector.Presenter = null;
            this.MoyoSelector.Selections = null;
            this.MoyoSelector.SingleSelection = null;
            this.MoyoSelector.Size = new System.Drawing.Size(269, 27);
            this.MoyoSelector.TabIndex = 0;
            this.MoyoSelector.Title = null;
            this.MoyoSelector.UndefinedText = null;
            // 
            // ParticipantBySchoolReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 373);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ParticipantBySchoolReportDialog";
            this.Text = "ИС-01 Списки распределения участников по ОО (местам проведения)";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector OySelector;
        private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector AteSelector;
        private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector MoyoSelector;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton radioButtonArea;
        private System.Windows.Forms.RadioButton radioButtonGovernment;
        private System.Windows.Forms.RadioButton radioButtonNotSplit;
        private RBD.Client.Forms.Controls.Reporting.OpusExamSelectorControl examSelector;
    }
}
