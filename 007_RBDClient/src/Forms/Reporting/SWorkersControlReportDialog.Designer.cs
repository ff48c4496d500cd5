namespace RBD.Client.Forms.Reporting
{
  partial class SWorkersControlReportDialog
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
      this.sc_region = new RBD.Client.Forms.Controls.Reporting.RegionSelectorControl();
      this.rbSchool = new System.Windows.Forms.RadioButton();
      this.rbGovernment = new System.Windows.Forms.RadioButton();
      this.rbNone = new System.Windows.Forms.RadioButton();
      this.label5 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.OySelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
      this.MoyoSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
      this.groupBox1.SuspendLayout();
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
      this.groupBox1.Controls.Add(this.l_easterEgg);
      this.groupBox1.Controls.Add(this.sc_region);
      this.groupBox1.Controls.Add(this.rbSchool);
      this.groupBox1.Controls.Add(this.rbGovernment);
      this.groupBox1.Controls.Add(this.rbNone);
      this.groupBox1.Controls.Add(this.label5);
      this.groupBox1.Controls.Add(this.label3);
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Controls.Add(this.OySelector);
      this.groupBox1.Controls.Add(this.MoyoSelector);
      this.groupBox1.Location = new System.Drawing.Point(12, 12);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(337, 231);
      this.groupBox1.TabIndex = 2;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Фильтр";
      // 
      // l_easterEgg
      // 
      this.l_easterEgg.BackColor = System.Drawing.Color.Transparent;
      this.l_easterEgg.Location = new System.Drawing.Point(6, 205);
      this.l_easterEgg.Name = "l_easterEgg";
      this.l_easterEgg.Size = new System.Drawing.Size(26, 23);
      this.l_easterEgg.TabIndex = 6;
      this.l_easterEgg.Click += new System.EventHandler(this.l_easterEgg_Click);
      // 
      // sc_region
      // 
      this.sc_region.Location = new System.Drawing.Point(17, 187);
      this.sc_region.Name = "sc_region";
      this.sc_region.SelectedRegion = null;
      this.sc_region.Size = new System.Drawing.Size(314, 32);
      this.sc_region.TabIndex = 13;
      // 
      // rbSchool
      // 
      this.rbSchool.AutoSize = true;
      this.rbSchool.Location = new System.Drawing.Point(74, 164);
      this.rbSchool.Name = "rbSchool";
      this.rbSchool.Size = new System.Drawing.Size(41, 17);
      this.rbSchool.TabIndex = 6;
      this.rbSchool.TabStop = true;
      this.rbSchool.Text = "ОО";
      this.rbSchool.UseVisualStyleBackColor = true;
      this.rbSchool.CheckedChanged += new System.EventHandler(this.rbNone_CheckedChanged);
      // 
      // rbGovernment
      // 
      this.rbGovernment.AutoSize = true;
      this.rbGovernment.Location = new System.Drawing.Point(74, 141);
      this.rbGovernment.Name = "rbGovernment";
      this.rbGovernment.Size = new System.Drawing.Size(56, 17);
      this.rbGovernment.TabIndex = 5;
      this.rbGovernment.TabStop = true;
      this.rbGovernment.Text = "МСУ";
      this.rbGovernment.UseVisualStyleBackColor = true;
      this.rbGovernment.CheckedChanged += new System.EventHandler(this.rbNone_CheckedChanged);
      // 
      // rbNone
      // 
      this.rbNone.AutoSize = true;
      this.rbNone.Location = new System.Drawing.Point(74, 118);
      this.rbNone.Name = "rbNone";
      this.rbNone.Size = new System.Drawing.Size(94, 17);
      this.rbNone.TabIndex = 4;
      this.rbNone.TabStop = true;
      this.rbNone.Text = "Не разбивать";
      this.rbNone.UseVisualStyleBackColor = true;
      this.rbNone.CheckedChanged += new System.EventHandler(this.rbNone_CheckedChanged);
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(23, 98);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(186, 13);
      this.label5.TabIndex = 12;
      this.label5.Text = "Формировать отчёт в разбивке по:";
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
      this.OySelector.Location = new System.Drawing.Point(75, 52);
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
      this.MoyoSelector.Location = new System.Drawing.Point(75, 19);
      this.MoyoSelector.Name = "MoyoSelector";
      this.MoyoSelector.Presenter = null;
      this.MoyoSelector.Selections = null;
      this.MoyoSelector.SingleSelection = null;
      this.MoyoSelector.Size = new System.Drawing.Size(247, 27);
      this.MoyoSelector.TabIndex = 0;
      this.MoyoSelector.Title = null;
      this.MoyoSelector.UndefinedText = null;
      // 
      // SWorkersControlReportDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(361, 288);
      this.ControlBox = false;
      this.Controls.Add(this.groupBox1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "SWorkersControlReportDialog";
      this.Text = "ПФ-06 Справочник работников ППЭ";
      this.Controls.SetChildIndex(this.groupBox1, 0);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Label label1;
    private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector OySelector;
    private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector MoyoSelector;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.RadioButton rbSchool;
    private System.Windows.Forms.RadioButton rbGovernment;
    private System.Windows.Forms.RadioButton rbNone;
    private RBD.Client.Forms.Controls.Reporting.RegionSelectorControl sc_region;
    private System.Windows.Forms.Label l_easterEgg;
  }
}
