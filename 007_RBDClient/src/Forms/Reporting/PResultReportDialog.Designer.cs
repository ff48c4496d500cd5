namespace RBD.Client.Forms.Reporting
{
    partial class PResultReportDialog
    {
        /// <summary> 
        /// Требуется переменная конструктора.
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
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbNormal = new System.Windows.Forms.RadioButton();
            this.rbSpec = new System.Windows.Forms.RadioButton();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.radioButtonRoom = new System.Windows.Forms.RadioButton();
            this.radioButtonSchool = new System.Windows.Forms.RadioButton();
            this.radioButtonArea = new System.Windows.Forms.RadioButton();
            this.radioButtonGovernment = new System.Windows.Forms.RadioButton();
            this.radioButtonNotSplit = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.wavelookUp = new DevExpress.XtraEditors.LookUpEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.OySelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.AteSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.MoyoSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wavelookUp.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Location = new System.Drawing.Point(276, 10);
            // 
            // showSimpleButton
            // 
            this.showSimpleButton.Location = new System.Drawing.Point(201, 10);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.radioButtonRoom);
            this.groupBox1.Controls.Add(this.radioButtonSchool);
            this.groupBox1.Controls.Add(this.radioButtonArea);
            this.groupBox1.Controls.Add(this.radioButtonGovernment);
            this.groupBox1.Controls.Add(this.radioButtonNotSplit);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.wavelookUp);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.OySelector);
            this.groupBox1.Controls.Add(this.AteSelector);
            this.groupBox1.Controls.Add(this.MoyoSelector);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(337, 397);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Фильтр";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbNormal);
            this.panel1.Controls.Add(this.rbSpec);
            this.panel1.Controls.Add(this.rbAll);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(3, 291);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(331, 103);
            this.panel1.TabIndex = 22;
            // 
            // rbNormal
            // 
            this.rbNormal.AutoSize = true;
            this.rbNormal.Location = new System.Drawing.Point(69, 74);
            this.rbNormal.Name = "rbNormal";
            this.rbNormal.Size = new System.Drawing.Size(71, 17);
            this.rbNormal.TabIndex = 25;
            this.rbNormal.TabStop = true;
            this.rbNormal.Text = "обычный";
            this.rbNormal.UseVisualStyleBackColor = true;
            this.rbNormal.CheckedChanged += new System.EventHandler(this.rbAll_CheckedChanged);
            // 
            // rbSpec
            // 
            this.rbSpec.AutoSize = true;
            this.rbSpec.Location = new System.Drawing.Point(69, 51);
            this.rbSpec.Name = "rbSpec";
            this.rbSpec.Size = new System.Drawing.Size(133, 17);
            this.rbSpec.TabIndex = 24;
            this.rbSpec.TabStop = true;
            this.rbSpec.Text = "специализированный";
            this.rbSpec.UseVisualStyleBackColor = true;
            this.rbSpec.CheckedChanged += new System.EventHandler(this.rbAll_CheckedChanged);
            // 
            // rbAll
            // 
            this.rbAll.AutoSize = true;
            this.rbAll.Location = new System.Drawing.Point(69, 28);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(98, 17);
            this.rbAll.TabIndex = 23;
            this.rbAll.TabStop = true;
            this.rbAll.Text = "все участники";
            this.rbAll.UseVisualStyleBackColor = true;
            this.rbAll.CheckedChanged += new System.EventHandler(this.rbAll_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(104, 13);
            this.label6.TabIndex = 22;
            this.label6.Text = "Принцип рассадки:";
            // 
            // radioButtonRoom
            // 
            this.radioButtonRoom.AutoSize = true;
            this.radioButtonRoom.Location = new System.Drawing.Point(72, 266);
            this.radioButtonRoom.Name = "radioButtonRoom";
            this.radioButtonRoom.Size = new System.Drawing.Size(66, 17);
            this.radioButtonRoom.TabIndex = 17;
            this.radioButtonRoom.TabStop = true;
            this.radioButtonRoom.Text = "Классам";
            this.radioButtonRoom.UseVisualStyleBackColor = true;
            this.radioButtonRoom.CheckedChanged += new System.EventHandler(this.split_CheckedChanged);
            // 
            // radioButtonSchool
            // 
            this.radioButtonSchool.AutoSize = true;
            this.radioButtonSchool.Location = new System.Drawing.Point(72, 243);
            this.radioButtonSchool.Name = "radioButtonSchool";
            this.radioButtonSchool.Size = new System.Drawing.Size(41, 17);
            this.radioButtonSchool.TabIndex = 16;
            this.radioButtonSchool.TabStop = true;
            this.radioButtonSchool.Text = "ОО";
            this.radioButtonSchool.UseVisualStyleBackColor = true;
            this.radioButtonSchool.CheckedChanged += new System.EventHandler(this.split_CheckedChanged);
            // 
            // radioButtonArea
            // 
            this.radioButtonArea.AutoSize = true;
            this.radioButtonArea.Location = new System.Drawing.Point(72, 220);
            this.radioButtonArea.Name = "radioButtonArea";
            this.radioButtonArea.Size = new System.Drawing.Size(44, 17);
            this.radioButtonArea.TabIndex = 15;
            this.radioButtonArea.TabStop = true;
            this.radioButtonArea.Text = "АТЕ";
            this.radioButtonArea.UseVisualStyleBackColor = true;
            this.radioButtonArea.CheckedChanged += new System.EventHandler(this.split_CheckedChanged);
            // 
            // radioButtonGovernment
            // 
            this.radioButtonGovernment.AutoSize = true;
            this.radioButtonGovernment.Location = new System.Drawing.Point(72, 197);
            this.radioButtonGovernment.Name = "radioButtonGovernment";
            this.radioButtonGovernment.Size = new System.Drawing.Size(56, 17);
            this.radioButtonGovernment.TabIndex = 14;
            this.radioButtonGovernment.TabStop = true;
            this.radioButtonGovernment.Text = "МСУ";
            this.radioButtonGovernment.UseVisualStyleBackColor = true;
            this.radioButtonGovernment.CheckedChanged += new System.EventHandler(this.split_CheckedChanged);
            // 
            // radioButtonNotSplit
            // 
            this.radioButtonNotSplit.AutoSize = true;
            this.radioButtonNotSplit.Location = new System.Drawing.Point(72, 174);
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
            this.label5.Location = new System.Drawing.Point(9, 154);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(186, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Формировать отчет в разбивке по:";
            // 
            // wavelookUp
            // 
            this.wavelookUp.Location = new System.Drawing.Point(72, 118);
            this.wavelookUp.Name = "wavelookUp";
            this.wavelookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.wavelookUp.Properties.NullText = "Выберите этап";
            this.wavelookUp.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.wavelookUp.Properties.ShowHeader = false;
            this.wavelookUp.Size = new System.Drawing.Size(214, 20);
            this.wavelookUp.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 121);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Этап ЕГЭ:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(40, 92);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "ОО:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(35, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "ATE:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "МСУ:";
            // 
            // OySelector
            // 
            this.OySelector.AllowMultiselect = false;
            this.OySelector.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OySelector.IsChanged = false;
            this.OySelector.Location = new System.Drawing.Point(72, 85);
            this.OySelector.Name = "OySelector";
            this.OySelector.Presenter = null;
            this.OySelector.Selections = null;
            this.OySelector.SingleSelection = null;
            this.OySelector.Size = new System.Drawing.Size(259, 27);
            this.OySelector.TabIndex = 2;
            this.OySelector.Title = null;
            this.OySelector.UndefinedText = null;
            // 
            // AteSelector
            // 
            this.AteSelector.AllowMultiselect = false;
            this.AteSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AteSelector.IsChanged = false;
            this.AteSelector.Location = new System.Drawing.Point(72, 52);
            this.AteSelector.Name = "AteSelector";
            this.AteSelector.Presenter = null;
            this.AteSelector.Selections = null;
            this.AteSelector.SingleSelection = null;
            this.AteSelector.Size = new System.Drawing.Size(259, 27);
            this.AteSelector.TabIndex = 1;
            this.AteSelector.Title = null;
            this.AteSelector.UndefinedText = null;
            // 
            // MoyoSelector
            // 
            this.MoyoSelector.AllowMultiselect = false;
            this.MoyoSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.MoyoSelector.IsChanged = false;
            this.MoyoSelector.Location = new System.Drawing.Point(72, 19);
            this.MoyoSelector.Name = "MoyoSelector";
            this.MoyoSelector.Presenter = null;
            this.MoyoSelector.Selections = null;
            this.MoyoSelector.SingleSelection = null;
            this.MoyoSelector.Size = new System.Drawing.Size(259, 27);
            this.MoyoSelector.TabIndex = 0;
            this.MoyoSelector.Title = null;
            this.MoyoSelector.UndefinedText = null;
            // 
            // PResultReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(361, 452);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PResultReportDialog";
            this.Text = "Р-01 Результаты по участникам";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wavelookUp.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private Controls.ControlCommon.DictionarySelector OySelector;
        private Controls.ControlCommon.DictionarySelector AteSelector;
        private Controls.ControlCommon.DictionarySelector MoyoSelector;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.LookUpEdit wavelookUp;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton radioButtonRoom;
        private System.Windows.Forms.RadioButton radioButtonSchool;
        private System.Windows.Forms.RadioButton radioButtonArea;
        private System.Windows.Forms.RadioButton radioButtonGovernment;
        private System.Windows.Forms.RadioButton radioButtonNotSplit;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbNormal;
        private System.Windows.Forms.RadioButton rbSpec;
        private System.Windows.Forms.RadioButton rbAll;
        private System.Windows.Forms.Label label6;
    }
}
