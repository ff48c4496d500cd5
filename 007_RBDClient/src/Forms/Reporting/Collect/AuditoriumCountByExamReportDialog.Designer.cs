namespace RBD.Client.Forms.Reporting.Collect
{
    partial class AuditoriumCountByExamReportDialog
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
            this.panel4 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.radioButtonATE = new System.Windows.Forms.RadioButton();
            this.radioButtonMOUO = new System.Windows.Forms.RadioButton();
            this.AteSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.MoyoSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.panel2 = new System.Windows.Forms.Panel();
            this.examDateSelectorControl1 = new RBD.Client.Forms.Controls.Reporting.ExamDateSelectorControl();
            this.groupBox1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Location = new System.Drawing.Point(333, 10);
            // 
            // showSimpleButton
            // 
            this.showSimpleButton.Location = new System.Drawing.Point(258, 10);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.panel4);
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(394, 238);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Фильтр";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label2);
            this.panel4.Controls.Add(this.radioButtonATE);
            this.panel4.Controls.Add(this.radioButtonMOUO);
            this.panel4.Controls.Add(this.AteSelector);
            this.panel4.Controls.Add(this.MoyoSelector);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(3, 144);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(388, 87);
            this.panel4.TabIndex = 53;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(199, 13);
            this.label2.TabIndex = 46;
            this.label2.Text = "Группировать отчет по МСУ или АТЕ:";
            // 
            // radioButtonATE
            // 
            this.radioButtonATE.AutoSize = true;
            this.radioButtonATE.Location = new System.Drawing.Point(49, 56);
            this.radioButtonATE.Name = "radioButtonATE";
            this.radioButtonATE.Size = new System.Drawing.Size(44, 17);
            this.radioButtonATE.TabIndex = 45;
            this.radioButtonATE.Text = "АТЕ";
            this.radioButtonATE.UseVisualStyleBackColor = true;
            // 
            // radioButtonMOUO
            // 
            this.radioButtonMOUO.AutoSize = true;
            this.radioButtonMOUO.Location = new System.Drawing.Point(49, 32);
            this.radioButtonMOUO.Name = "radioButtonMOUO";
            this.radioButtonMOUO.Size = new System.Drawing.Size(47, 17);
            this.radioButtonMOUO.TabIndex = 44;
            this.radioButtonMOUO.Text = "МСУ";
            this.radioButtonMOUO.UseVisualStyleBackColor = true;
            // 
            // AteSelector
            // 
            this.AteSelector.AllowMultiselect = false;
            this.AteSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.AteSelector.IsChanged = false;
            this.AteSelector.Location = new System.Drawing.Point(112, 51);
            this.AteSelector.Name = "AteSelector";
            this.AteSelector.Presenter = null;
            this.AteSelector.Selections = null;
            this.AteSelector.SingleSelection = null;
            this.AteSelector.Size = new System.Drawing.Size(258, 27);
            this.AteSelector.TabIndex = 43;
            this.AteSelector.Title = null;
            this.AteSelector.UndefinedText = null;
            // 
            // MoyoSelector
            // 
            this.MoyoSelector.AllowMultiselect = false;
            this.MoyoSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.MoyoSelector.IsChanged = false;
            this.MoyoSelector.Location = new System.Drawing.Point(112, 27);
            this.MoyoSelector.Name = "MoyoSelector";
            this.MoyoSelector.Presenter = null;
            this.MoyoSelector.Selections = null;
            this.MoyoSelector.SingleSelection = null;
            this.MoyoSelector.Size = new System.Drawing.Size(258, 27);
            this.MoyoSelector.TabIndex = 42;
            this.MoyoSelector.Title = null;
            this.MoyoSelector.UndefinedText = null;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.examDateSelectorControl1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 17);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(388, 127);
            this.panel2.TabIndex = 50;
            // 
            // examDateSelectorControl1
            // 
            this.examDateSelectorControl1.Location = new System.Drawing.Point(39, 7);
            this.examDateSelectorControl1.Name = "examDateSelectorControl1";
            this.examDateSelectorControl1.SelectedWave = null;
            this.examDateSelectorControl1.Size = new System.Drawing.Size(304, 114);
            this.examDateSelectorControl1.TabIndex = 0;
            // 
            // AuditoriumCountByExamReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(418, 293);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AuditoriumCountByExamReportDialog";
            this.Text = "ПЛ-11 Количество аудиторий по экзаменам";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton radioButtonATE;
        private System.Windows.Forms.RadioButton radioButtonMOUO;
        private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector AteSelector;
        private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector MoyoSelector;
        private System.Windows.Forms.Panel panel2;
        private RBD.Client.Forms.Controls.Reporting.ExamDateSelectorControl examDateSelectorControl1;
    }
}
