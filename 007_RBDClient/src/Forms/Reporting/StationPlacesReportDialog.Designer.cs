namespace RBD.Client.Forms.Reporting
{
    partial class StationPlacesReportDialog
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxStationDetailed = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBoxDoubleGroup = new System.Windows.Forms.CheckBox();
            this.radioButtonArea = new System.Windows.Forms.RadioButton();
            this.radioButtonGovernment = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.AteSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.MoyoSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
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
            this.groupBox1.Controls.Add(this.checkBoxStationDetailed);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.checkBoxDoubleGroup);
            this.groupBox1.Controls.Add(this.radioButtonArea);
            this.groupBox1.Controls.Add(this.radioButtonGovernment);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.AteSelector);
            this.groupBox1.Controls.Add(this.MoyoSelector);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(363, 223);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Фильтр";
            // 
            // checkBoxStationDetailed
            // 
            this.checkBoxStationDetailed.AutoSize = true;
            this.checkBoxStationDetailed.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxStationDetailed.Location = new System.Drawing.Point(68, 89);
            this.checkBoxStationDetailed.Name = "checkBoxStationDetailed";
            this.checkBoxStationDetailed.Size = new System.Drawing.Size(151, 17);
            this.checkBoxStationDetailed.TabIndex = 23;
            this.checkBoxStationDetailed.Text = "Детализировать до ППЭ";
            this.checkBoxStationDetailed.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxStationDetailed.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 143);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(204, 13);
            this.label4.TabIndex = 22;
            this.label4.Text = "Формировать отчет по МСУ или АТЕ:";
            // 
            // checkBoxDoubleGroup
            // 
            this.checkBoxDoubleGroup.AutoSize = true;
            this.checkBoxDoubleGroup.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxDoubleGroup.Location = new System.Drawing.Point(68, 112);
            this.checkBoxDoubleGroup.Name = "checkBoxDoubleGroup";
            this.checkBoxDoubleGroup.Size = new System.Drawing.Size(258, 17);
            this.checkBoxDoubleGroup.TabIndex = 21;
            this.checkBoxDoubleGroup.Text = "Формировать отчет в разбивке по МСУ/АТЕ";
            this.checkBoxDoubleGroup.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxDoubleGroup.UseVisualStyleBackColor = true;
            // 
            // radioButtonArea
            // 
            this.radioButtonArea.AutoSize = true;
            this.radioButtonArea.Location = new System.Drawing.Point(68, 186);
            this.radioButtonArea.Name = "radioButtonArea";
            this.radioButtonArea.Size = new System.Drawing.Size(44, 17);
            this.radioButtonArea.TabIndex = 20;
            this.radioButtonArea.Text = "АТЕ";
            this.radioButtonArea.UseVisualStyleBackColor = true;
            // 
            // radioButtonGovernment
            // 
            this.radioButtonGovernment.AutoSize = true;
            this.radioButtonGovernment.Location = new System.Drawing.Point(68, 163);
            this.radioButtonGovernment.Name = "radioButtonGovernment";
            this.radioButtonGovernment.Size = new System.Drawing.Size(56, 17);
            this.radioButtonGovernment.TabIndex = 19;
            this.radioButtonGovernment.Text = "МСУ";
            this.radioButtonGovernment.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(33, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "ATE:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "МСУ:";
            // 
            // AteSelector
            // 
            this.AteSelector.AllowMultiselect = false;
            this.AteSelector.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.AteSelector.IsChanged = false;
            this.AteSelector.Location = new System.Drawing.Point(68, 56);
            this.AteSelector.Name = "AteSelector";
            this.AteSelector.Presenter = null;
            this.AteSelector.Selections = null;
            this.AteSelector.SingleSelection = null;
            this.AteSelector.Size = new System.Drawing.Size(277, 27);
            this.AteSelector.TabIndex = 11;
            this.AteSelector.Title = null;
            this.AteSelector.UndefinedText = null;
            // 
            // MoyoSelector
            // 
            this.MoyoSelector.AllowMultiselect = false;
            this.MoyoSelector.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.MoyoSelector.IsChanged = false;
            this.MoyoSelector.Location = new System.Drawing.Point(68, 23);
            this.MoyoSelector.Name = "MoyoSelector";
            this.MoyoSelector.Presenter = null;
            this.MoyoSelector.Selections = null;
            this.MoyoSelector.SingleSelection = null;
            this.MoyoSelector.Size = new System.Drawing.Size(277, 27);
            this.MoyoSelector.TabIndex = 10;
            this.MoyoSelector.Title = null;
            this.MoyoSelector.UndefinedText = null;
            // 
            // StationPlacesReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(387, 279);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "StationPlacesReportDialog";
            this.Text = "СБ-07 Количество и вместимость аудиторий ППЭ";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector AteSelector;
        private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector MoyoSelector;
        private System.Windows.Forms.CheckBox checkBoxStationDetailed;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkBoxDoubleGroup;
        private System.Windows.Forms.RadioButton radioButtonArea;
        private System.Windows.Forms.RadioButton radioButtonGovernment;
    }
}
