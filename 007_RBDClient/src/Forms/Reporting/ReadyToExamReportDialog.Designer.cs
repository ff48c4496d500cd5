namespace RBD.Client.Forms.Reporting
{
    partial class ReadyToExamReportDialog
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
            this.label4 = new System.Windows.Forms.Label();
            this.radioButtonATE = new System.Windows.Forms.RadioButton();
            this.radioButtonMOUO = new System.Windows.Forms.RadioButton();
            this.AteSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.MoyoSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.examSelectorControl = new RBD.Client.Forms.Controls.Reporting.ExamSelectorControl();
            this.checkBoxRegular = new System.Windows.Forms.CheckBox();
            this.checkBoxDoubleGroup = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Location = new System.Drawing.Point(299, 10);
            // 
            // showSimpleButton
            // 
            this.showSimpleButton.Location = new System.Drawing.Point(224, 10);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.radioButtonATE);
            this.groupBox1.Controls.Add(this.radioButtonMOUO);
            this.groupBox1.Controls.Add(this.AteSelector);
            this.groupBox1.Controls.Add(this.MoyoSelector);
            this.groupBox1.Controls.Add(this.examSelectorControl);
            this.groupBox1.Controls.Add(this.checkBoxRegular);
            this.groupBox1.Controls.Add(this.checkBoxDoubleGroup);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(360, 332);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Фильтр";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 194);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(195, 13);
            this.label4.TabIndex = 36;
            this.label4.Text = "Формировать отчет по МСУ или АТЕ:";
            // 
            // radioButtonATE
            // 
            this.radioButtonATE.AutoSize = true;
            this.radioButtonATE.Location = new System.Drawing.Point(39, 239);
            this.radioButtonATE.Name = "radioButtonATE";
            this.radioButtonATE.Size = new System.Drawing.Size(44, 17);
            this.radioButtonATE.TabIndex = 35;
            this.radioButtonATE.Text = "АТЕ";
            this.radioButtonATE.UseVisualStyleBackColor = true;
            // 
            // radioButtonMOUO
            // 
            this.radioButtonMOUO.AutoSize = true;
            this.radioButtonMOUO.Location = new System.Drawing.Point(39, 215);
            this.radioButtonMOUO.Name = "radioButtonMOUO";
            this.radioButtonMOUO.Size = new System.Drawing.Size(47, 17);
            this.radioButtonMOUO.TabIndex = 34;
            this.radioButtonMOUO.Text = "МСУ";
            this.radioButtonMOUO.UseVisualStyleBackColor = true;
            // 
            // AteSelector
            // 
            this.AteSelector.AllowMultiselect = false;
            this.AteSelector.IsChanged = false;
            this.AteSelector.Location = new System.Drawing.Point(102, 234);
            this.AteSelector.Name = "AteSelector";
            this.AteSelector.Presenter = null;
            this.AteSelector.Selections = null;
            this.AteSelector.SingleSelection = null;
            this.AteSelector.Size = new System.Drawing.Size(237, 27);
            this.AteSelector.TabIndex = 33;
            this.AteSelector.Title = null;
            this.AteSelector.UndefinedText = null;
            // 
            // MoyoSelector
            // 
            this.MoyoSelector.AllowMultiselect = false;
            this.MoyoSelector.IsChanged = false;
            this.MoyoSelector.Location = new System.Drawing.Point(102, 210);
            this.MoyoSelector.Name = "MoyoSelector";
            this.MoyoSelector.Presenter = null;
            this.MoyoSelector.Selections = null;
            this.MoyoSelector.SingleSelection = null;
            this.MoyoSelector.Size = new System.Drawing.Size(237, 27);
            this.MoyoSelector.TabIndex = 32;
            this.MoyoSelector.Title = null;
            this.MoyoSelector.UndefinedText = null;
            // 
            // examSelectorControl
            // 
            this.examSelectorControl.Location = new System.Drawing.Point(10, 12);
            this.examSelectorControl.Name = "examSelectorControl";
            this.examSelectorControl.SelectedSubject = null;
            this.examSelectorControl.SelectedWave = null;
            this.examSelectorControl.Size = new System.Drawing.Size(343, 141);
            this.examSelectorControl.TabIndex = 24;
            // 
            // checkBoxRegular
            // 
            this.checkBoxRegular.AutoSize = true;
            this.checkBoxRegular.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxRegular.ForeColor = System.Drawing.Color.Fuchsia;
            this.checkBoxRegular.Location = new System.Drawing.Point(10, 296);
            this.checkBoxRegular.Name = "checkBoxRegular";
            this.checkBoxRegular.Size = new System.Drawing.Size(344, 17);
            this.checkBoxRegular.TabIndex = 23;
            this.checkBoxRegular.Text = "Visible = false. Учитывать списки постоянных работников ППЭ";
            this.checkBoxRegular.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxRegular.UseVisualStyleBackColor = true;
            this.checkBoxRegular.Visible = false;
            // 
            // checkBoxDoubleGroup
            // 
            this.checkBoxDoubleGroup.AutoSize = true;
            this.checkBoxDoubleGroup.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxDoubleGroup.ForeColor = System.Drawing.Color.Fuchsia;
            this.checkBoxDoubleGroup.Location = new System.Drawing.Point(10, 273);
            this.checkBoxDoubleGroup.Name = "checkBoxDoubleGroup";
            this.checkBoxDoubleGroup.Size = new System.Drawing.Size(322, 17);
            this.checkBoxDoubleGroup.TabIndex = 21;
            this.checkBoxDoubleGroup.Text = "Visible = false. Формировать отчет в разбивке по МСУ/АТЕ";
            this.checkBoxDoubleGroup.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxDoubleGroup.UseVisualStyleBackColor = true;
            this.checkBoxDoubleGroup.Visible = false;
            // 
            // ReadyToExamReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 393);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ReadyToExamReportDialog";
            this.Text = "К-06 Готовность к экзамену";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private Controls.Reporting.ExamSelectorControl examSelectorControl;
        private Controls.ControlCommon.DictionarySelector AteSelector;
        private Controls.ControlCommon.DictionarySelector MoyoSelector;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton radioButtonATE;
        private System.Windows.Forms.RadioButton radioButtonMOUO;
        private System.Windows.Forms.CheckBox checkBoxRegular;
        private System.Windows.Forms.CheckBox checkBoxDoubleGroup;
    }
}
