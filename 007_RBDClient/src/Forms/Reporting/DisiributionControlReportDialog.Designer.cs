namespace RBD.Client.Forms.Reporting
{
	partial class DisiributionControlReportDialog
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
			this.cb_notEmpty = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.radioButtonATE = new System.Windows.Forms.RadioButton();
			this.radioButtonMOUO = new System.Windows.Forms.RadioButton();
			this.AteSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
			this.MoyoSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
			this.examSelectorControl = new RBD.Client.Forms.Controls.Reporting.ExamSelectorControl();
			this.checkBoxOU = new System.Windows.Forms.CheckBox();
			this.checkBoxDoubleGroup = new System.Windows.Forms.CheckBox();
			this.checkBoxUndivided = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cancelSimpleButton
			// 
			this.cancelSimpleButton.Location = new System.Drawing.Point(300, 10);
			// 
			// showSimpleButton
			// 
			this.showSimpleButton.Location = new System.Drawing.Point(225, 10);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cb_notEmpty);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.radioButtonATE);
			this.groupBox1.Controls.Add(this.radioButtonMOUO);
			this.groupBox1.Controls.Add(this.AteSelector);
			this.groupBox1.Controls.Add(this.MoyoSelector);
			this.groupBox1.Controls.Add(this.examSelectorControl);
			this.groupBox1.Controls.Add(this.checkBoxOU);
			this.groupBox1.Controls.Add(this.checkBoxDoubleGroup);
			this.groupBox1.Controls.Add(this.checkBoxUndivided);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(361, 401);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Фильтр";
			// 
			// cb_notEmpty
			// 
			this.cb_notEmpty.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cb_notEmpty.Location = new System.Drawing.Point(13, 287);
			this.cb_notEmpty.Name = "cb_notEmpty";
			this.cb_notEmpty.Size = new System.Drawing.Size(326, 43);
			this.cb_notEmpty.TabIndex = 32;
			this.cb_notEmpty.Text = "Учитывать только ОО, в которых участники зарегистрированы на экзамен";
			this.cb_notEmpty.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cb_notEmpty.UseVisualStyleBackColor = true;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(9, 185);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(195, 13);
			this.label4.TabIndex = 31;
			this.label4.Text = "Формировать отчет по МСУ или АТЕ:";
			// 
			// radioButtonATE
			// 
			this.radioButtonATE.AutoSize = true;
			this.radioButtonATE.Location = new System.Drawing.Point(41, 230);
			this.radioButtonATE.Name = "radioButtonATE";
			this.radioButtonATE.Size = new System.Drawing.Size(44, 17);
			this.radioButtonATE.TabIndex = 30;
			this.radioButtonATE.Text = "АТЕ";
			this.radioButtonATE.UseVisualStyleBackColor = true;
			// 
			// radioButtonMOUO
			// 
			this.radioButtonMOUO.AutoSize = true;
			this.radioButtonMOUO.Location = new System.Drawing.Point(41, 206);
			this.radioButtonMOUO.Name = "radioButtonMOUO";
			this.radioButtonMOUO.Size = new System.Drawing.Size(47, 17);
			this.radioButtonMOUO.TabIndex = 29;
			this.radioButtonMOUO.Text = "МСУ";
			this.radioButtonMOUO.UseVisualStyleBackColor = true;
			// 
			// AteSelector
			// 
			this.AteSelector.AllowMultiselect = false;
			this.AteSelector.IsChanged = false;
			this.AteSelector.Location = new System.Drawing.Point(104, 225);
			this.AteSelector.Name = "AteSelector";
			this.AteSelector.Presenter = null;
			this.AteSelector.Selections = null;
			this.AteSelector.SingleSelection = null;
			this.AteSelector.Size = new System.Drawing.Size(237, 27);
			this.AteSelector.TabIndex = 28;
			this.AteSelector.Title = null;
			this.AteSelector.UndefinedText = null;
			// 
			// MoyoSelector
			// 
			this.MoyoSelector.AllowMultiselect = false;
			this.MoyoSelector.IsChanged = false;
			this.MoyoSelector.Location = new System.Drawing.Point(104, 201);
			this.MoyoSelector.Name = "MoyoSelector";
			this.MoyoSelector.Presenter = null;
			this.MoyoSelector.Selections = null;
			this.MoyoSelector.SingleSelection = null;
			this.MoyoSelector.Size = new System.Drawing.Size(237, 27);
			this.MoyoSelector.TabIndex = 27;
			this.MoyoSelector.Title = null;
			this.MoyoSelector.UndefinedText = null;
			// 
			// examSelectorControl
			// 
			this.examSelectorControl.Location = new System.Drawing.Point(6, 19);
			this.examSelectorControl.Name = "examSelectorControl";
			this.examSelectorControl.SelectedSubject = null;
			this.examSelectorControl.SelectedWave = null;
			this.examSelectorControl.Size = new System.Drawing.Size(348, 144);
			this.examSelectorControl.TabIndex = 26;
			// 
			// checkBoxOU
			// 
			this.checkBoxOU.AutoSize = true;
			this.checkBoxOU.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.checkBoxOU.Location = new System.Drawing.Point(13, 264);
			this.checkBoxOU.Name = "checkBoxOU";
			this.checkBoxOU.Size = new System.Drawing.Size(179, 17);
			this.checkBoxOU.TabIndex = 23;
			this.checkBoxOU.Text = "Детализировать отчет до ОО";
			this.checkBoxOU.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.checkBoxOU.UseVisualStyleBackColor = true;
			// 
			// checkBoxDoubleGroup
			// 
			this.checkBoxDoubleGroup.AutoSize = true;
			this.checkBoxDoubleGroup.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.checkBoxDoubleGroup.ForeColor = System.Drawing.Color.Fuchsia;
			this.checkBoxDoubleGroup.Location = new System.Drawing.Point(6, 369);
			this.checkBoxDoubleGroup.Name = "checkBoxDoubleGroup";
			this.checkBoxDoubleGroup.Size = new System.Drawing.Size(322, 17);
			this.checkBoxDoubleGroup.TabIndex = 21;
			this.checkBoxDoubleGroup.Text = "Visible = false. Формировать отчет в разбивке по МСУ/АТЕ";
			this.checkBoxDoubleGroup.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.checkBoxDoubleGroup.UseVisualStyleBackColor = true;
			this.checkBoxDoubleGroup.Visible = false;
			// 
			// checkBoxUndivided
			// 
			this.checkBoxUndivided.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.checkBoxUndivided.ForeColor = System.Drawing.Color.Fuchsia;
			this.checkBoxUndivided.Location = new System.Drawing.Point(6, 332);
			this.checkBoxUndivided.Name = "checkBoxUndivided";
			this.checkBoxUndivided.Size = new System.Drawing.Size(277, 31);
			this.checkBoxUndivided.TabIndex = 14;
			this.checkBoxUndivided.Text = "Visible = false. Выводить данные только по нераспределённым участникам";
			this.checkBoxUndivided.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.checkBoxUndivided.UseVisualStyleBackColor = true;
			this.checkBoxUndivided.Visible = false;
			// 
			// DisiributionControlReportDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(385, 462);
			this.ControlBox = false;
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "DisiributionControlReportDialog";
			this.Text = "К-02 Контроль распределения участников";
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox checkBoxUndivided;
		private System.Windows.Forms.CheckBox checkBoxOU;
		private System.Windows.Forms.CheckBox checkBoxDoubleGroup;
		private RBD.Client.Forms.Controls.Reporting.ExamSelectorControl examSelectorControl;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.RadioButton radioButtonATE;
		private System.Windows.Forms.RadioButton radioButtonMOUO;
		private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector AteSelector;
		private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector MoyoSelector;
		private System.Windows.Forms.CheckBox cb_notEmpty;
	}
}
