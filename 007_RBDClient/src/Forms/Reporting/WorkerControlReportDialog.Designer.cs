namespace RBD.Client.Forms.Reporting
{
    partial class WorkerControlReportDialog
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

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.s_examEx = new RBD.Client.Forms.Controls.Reporting.ExamSelectorExControl();
            this.label4 = new System.Windows.Forms.Label();
            this.radioButtonATE = new System.Windows.Forms.RadioButton();
            this.radioButtonMOUO = new System.Windows.Forms.RadioButton();
            this.AteSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.MoyoSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.checkBoxDoubleGroup = new System.Windows.Forms.CheckBox();
            this.checkBoxStationDetailed = new System.Windows.Forms.CheckBox();
            this.checkBoxRegular = new System.Windows.Forms.CheckBox();
            this.checkBoxWant = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Location = new System.Drawing.Point(367, 10);
            // 
            // showSimpleButton
            // 
            this.showSimpleButton.Location = new System.Drawing.Point(292, 10);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.s_examEx);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.radioButtonATE);
            this.groupBox1.Controls.Add(this.radioButtonMOUO);
            this.groupBox1.Controls.Add(this.AteSelector);
            this.groupBox1.Controls.Add(this.MoyoSelector);
            this.groupBox1.Controls.Add(this.checkBoxDoubleGroup);
            this.groupBox1.Controls.Add(this.checkBoxStationDetailed);
            this.groupBox1.Controls.Add(this.checkBoxRegular);
            this.groupBox1.Controls.Add(this.checkBoxWant);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(428, 305);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Фильтр";
            // 
            // s_examEx
            // 
            this.s_examEx.Location = new System.Drawing.Point(18, 19);
            this.s_examEx.Name = "s_examEx";
            this.s_examEx.SelectedWave = null;
            this.s_examEx.Size = new System.Drawing.Size(397, 113);
            this.s_examEx.TabIndex = 42;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 135);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(195, 13);
            this.label4.TabIndex = 41;
            this.label4.Text = "Формировать отчет по МСУ или АТЕ:";
            // 
            // radioButtonATE
            // 
            this.radioButtonATE.AutoSize = true;
            this.radioButtonATE.Location = new System.Drawing.Point(52, 180);
            this.radioButtonATE.Name = "radioButtonATE";
            this.radioButtonATE.Size = new System.Drawing.Size(44, 17);
            this.radioButtonATE.TabIndex = 40;
            this.radioButtonATE.Text = "АТЕ";
            this.radioButtonATE.UseVisualStyleBackColor = true;
            // 
            // radioButtonMOUO
            // 
            this.radioButtonMOUO.AutoSize = true;
            this.radioButtonMOUO.Location = new System.Drawing.Point(52, 156);
            this.radioButtonMOUO.Name = "radioButtonMOUO";
            this.radioButtonMOUO.Size = new System.Drawing.Size(47, 17);
            this.radioButtonMOUO.TabIndex = 39;
            this.radioButtonMOUO.Text = "МСУ";
            this.radioButtonMOUO.UseVisualStyleBackColor = true;
            // 
            // AteSelector
            // 
            this.AteSelector.AllowMultiselect = false;
            this.AteSelector.IsChanged = false;
            this.AteSelector.Location = new System.Drawing.Point(117, 175);
            this.AteSelector.Name = "AteSelector";
            this.AteSelector.Presenter = null;
            this.AteSelector.Selections = null;
            this.AteSelector.SingleSelection = null;
            this.AteSelector.Size = new System.Drawing.Size(284, 27);
            this.AteSelector.TabIndex = 38;
            this.AteSelector.Title = null;
            this.AteSelector.UndefinedText = null;
            // 
            // MoyoSelector
            // 
            this.MoyoSelector.AllowMultiselect = false;
            this.MoyoSelector.IsChanged = false;
            this.MoyoSelector.Location = new System.Drawing.Point(117, 151);
            this.MoyoSelector.Name = "MoyoSelector";
            this.MoyoSelector.Presenter = null;
            this.MoyoSelector.Selections = null;
            this.MoyoSelector.SingleSelection = null;
            this.MoyoSelector.Size = new System.Drawing.Size(284, 27);
            this.MoyoSelector.TabIndex = 37;
            this.MoyoSelector.Title = null;
            this.MoyoSelector.UndefinedText = null;
            // 
            // checkBoxDoubleGroup
            // 
            this.checkBoxDoubleGroup.AutoSize = true;
            this.checkBoxDoubleGroup.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxDoubleGroup.Location = new System.Drawing.Point(23, 210);
            this.checkBoxDoubleGroup.Name = "checkBoxDoubleGroup";
            this.checkBoxDoubleGroup.Size = new System.Drawing.Size(249, 17);
            this.checkBoxDoubleGroup.TabIndex = 24;
            this.checkBoxDoubleGroup.Text = "Формировать отчет в разбивке по МСУ/АТЕ";
            this.checkBoxDoubleGroup.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxDoubleGroup.UseVisualStyleBackColor = true;
            // 
            // checkBoxStationDetailed
            // 
            this.checkBoxStationDetailed.AutoSize = true;
            this.checkBoxStationDetailed.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxStationDetailed.Location = new System.Drawing.Point(23, 233);
            this.checkBoxStationDetailed.Name = "checkBoxStationDetailed";
            this.checkBoxStationDetailed.Size = new System.Drawing.Size(184, 17);
            this.checkBoxStationDetailed.TabIndex = 23;
            this.checkBoxStationDetailed.Text = "Детализировать отчет до ППЭ";
            this.checkBoxStationDetailed.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxStationDetailed.UseVisualStyleBackColor = true;
            // 
            // checkBoxRegular
            // 
            this.checkBoxRegular.AutoSize = true;
            this.checkBoxRegular.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxRegular.ForeColor = System.Drawing.Color.Fuchsia;
            this.checkBoxRegular.Location = new System.Drawing.Point(23, 257);
            this.checkBoxRegular.Name = "checkBoxRegular";
            this.checkBoxRegular.Size = new System.Drawing.Size(344, 17);
            this.checkBoxRegular.TabIndex = 21;
            this.checkBoxRegular.Text = "Visible = fasel. Учитывать списки постоянных работников ППЭ";
            this.checkBoxRegular.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxRegular.UseVisualStyleBackColor = true;
            this.checkBoxRegular.Visible = false;
            // 
            // checkBoxWant
            // 
            this.checkBoxWant.AutoSize = true;
            this.checkBoxWant.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxWant.ForeColor = System.Drawing.Color.Fuchsia;
            this.checkBoxWant.Location = new System.Drawing.Point(23, 280);
            this.checkBoxWant.Name = "checkBoxWant";
            this.checkBoxWant.Size = new System.Drawing.Size(273, 17);
            this.checkBoxWant.TabIndex = 14;
            this.checkBoxWant.Text = "Visible = false. Выводить данные только по ППЭ ";
            this.checkBoxWant.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxWant.UseVisualStyleBackColor = true;
            this.checkBoxWant.Visible = false;
            // 
            // WorkerControlReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(452, 379);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "WorkerControlReportDialog";
            this.Text = "К-04 Контроль назначения работников ППЭ";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxWant;
        private System.Windows.Forms.CheckBox checkBoxStationDetailed;
        private System.Windows.Forms.CheckBox checkBoxRegular;
        private System.Windows.Forms.CheckBox checkBoxDoubleGroup;
        private Client.Forms.Controls.ControlCommon.DictionarySelector AteSelector;
        private Client.Forms.Controls.ControlCommon.DictionarySelector MoyoSelector;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton radioButtonATE;
        private System.Windows.Forms.RadioButton radioButtonMOUO;
        private RBD.Client.Forms.Controls.Reporting.ExamSelectorExControl s_examEx;
    }
}
