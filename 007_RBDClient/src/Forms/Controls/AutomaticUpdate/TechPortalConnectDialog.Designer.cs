namespace RBD.Client.Forms.Controls.AutomaticUpdate {
  partial class TechPortalConnectDialog {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
      this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
      this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
      this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
      this.credentialsControl1 = new RBD.Client.Forms.Controls.AutomaticUpdate.CredentialsControl();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
      this.panelControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // labelControl1
      // 
      this.labelControl1.Location = new System.Drawing.Point(12, 12);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(250, 26);
      this.labelControl1.TabIndex = 1;
      this.labelControl1.Text = "Укажите корректные реквизиты подключения к\r\nтехнологическому порталу";
      // 
      // panelControl1
      // 
      this.panelControl1.Controls.Add(this.simpleButton1);
      this.panelControl1.Controls.Add(this.simpleButton2);
      this.panelControl1.Controls.Add(this.checkEdit1);
      this.panelControl1.Controls.Add(this.credentialsControl1);
      this.panelControl1.Controls.Add(this.labelControl1);
      this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControl1.Location = new System.Drawing.Point(0, 0);
      this.panelControl1.Name = "panelControl1";
      this.panelControl1.Size = new System.Drawing.Size(323, 165);
      this.panelControl1.TabIndex = 2;
      // 
      // simpleButton1
      // 
      this.simpleButton1.Location = new System.Drawing.Point(215, 132);
      this.simpleButton1.Name = "simpleButton1";
      this.simpleButton1.Size = new System.Drawing.Size(96, 23);
      this.simpleButton1.TabIndex = 2;
      this.simpleButton1.Text = "Отмена";
      this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
      // 
      // simpleButton2
      // 
      this.simpleButton2.Location = new System.Drawing.Point(113, 132);
      this.simpleButton2.Name = "simpleButton2";
      this.simpleButton2.Size = new System.Drawing.Size(96, 23);
      this.simpleButton2.TabIndex = 4;
      this.simpleButton2.Text = "Подключить";
      this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
      // 
      // checkEdit1
      // 
      this.checkEdit1.Location = new System.Drawing.Point(12, 132);
      this.checkEdit1.Name = "checkEdit1";
      this.checkEdit1.Properties.Caption = "Больше не выводить это сообщение";
      this.checkEdit1.Size = new System.Drawing.Size(250, 19);
      this.checkEdit1.TabIndex = 3;
      this.checkEdit1.Visible = false;
      // 
      // credentialsControl1
      // 
      this.credentialsControl1.Location = new System.Drawing.Point(38, 44);
      this.credentialsControl1.Login = "";
      this.credentialsControl1.MaximumSize = new System.Drawing.Size(2000, 82);
      this.credentialsControl1.MinimumSize = new System.Drawing.Size(131, 82);
      this.credentialsControl1.Name = "credentialsControl1";
      this.credentialsControl1.Pass = "";
      this.credentialsControl1.Server = "";
      this.credentialsControl1.Size = new System.Drawing.Size(273, 82);
      this.credentialsControl1.TabIndex = 0;
      // 
      // TechPortalConnectDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(323, 165);
      this.Controls.Add(this.panelControl1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "TechPortalConnectDialog";
      this.Text = "Подключение к ТП ЕГЭ";
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
      this.panelControl1.ResumeLayout(false);
      this.panelControl1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion
    private RBD.Client.Forms.Controls.AutomaticUpdate.CredentialsControl credentialsControl1;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private DevExpress.XtraEditors.SimpleButton simpleButton2;
    private DevExpress.XtraEditors.CheckEdit checkEdit1;
    private DevExpress.XtraEditors.SimpleButton simpleButton1;

  }
}
