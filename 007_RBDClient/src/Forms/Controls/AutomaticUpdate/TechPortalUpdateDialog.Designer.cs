namespace RBD.Client.Forms.Controls.AutomaticUpdate
{
	partial class TechPortalUpdateDialog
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
			this.buttonsPanel = new DevExpress.XtraEditors.PanelControl();
			this.downloadSimpleButton = new DevExpress.XtraEditors.SimpleButton();
			this.cancelSimpleButton = new DevExpress.XtraEditors.SimpleButton();
			this.installSimpleButton = new DevExpress.XtraEditors.SimpleButton();
			this.hideSimpleButton = new DevExpress.XtraEditors.SimpleButton();
			this.logListBoxControl = new DevExpress.XtraEditors.ListBoxControl();
			this.updatePathPanel = new DevExpress.XtraEditors.PanelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.folderTextEdit1 = new RBD.Client.Forms.Controls.ControlCommon.FolderTextEdit();
			this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
			this.progressbarPanel = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(this.buttonsPanel)).BeginInit();
			this.buttonsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.logListBoxControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updatePathPanel)).BeginInit();
			this.updatePathPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.progressbarPanel)).BeginInit();
			this.progressbarPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonsPanel
			// 
			this.buttonsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.buttonsPanel.Controls.Add(this.downloadSimpleButton);
			this.buttonsPanel.Controls.Add(this.cancelSimpleButton);
			this.buttonsPanel.Controls.Add(this.installSimpleButton);
			this.buttonsPanel.Controls.Add(this.hideSimpleButton);
			this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonsPanel.Location = new System.Drawing.Point(0, 323);
			this.buttonsPanel.Name = "buttonsPanel";
			this.buttonsPanel.Padding = new System.Windows.Forms.Padding(5);
			this.buttonsPanel.Size = new System.Drawing.Size(578, 33);
			this.buttonsPanel.TabIndex = 1;
			// 
			// downloadSimpleButton
			// 
			this.downloadSimpleButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.downloadSimpleButton.Location = new System.Drawing.Point(171, 5);
			this.downloadSimpleButton.Name = "downloadSimpleButton";
			this.downloadSimpleButton.Size = new System.Drawing.Size(83, 23);
			this.downloadSimpleButton.TabIndex = 4;
			this.downloadSimpleButton.Text = "Скачать";
			// 
			// cancelSimpleButton
			// 
			this.cancelSimpleButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.cancelSimpleButton.Location = new System.Drawing.Point(88, 5);
			this.cancelSimpleButton.Name = "cancelSimpleButton";
			this.cancelSimpleButton.Size = new System.Drawing.Size(83, 23);
			this.cancelSimpleButton.TabIndex = 3;
			this.cancelSimpleButton.Text = "Прервать";
			this.cancelSimpleButton.Click += new System.EventHandler(this.cancelSimpleButton_Click);
			// 
			// installSimpleButton
			// 
			this.installSimpleButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.installSimpleButton.Location = new System.Drawing.Point(5, 5);
			this.installSimpleButton.Name = "installSimpleButton";
			this.installSimpleButton.Size = new System.Drawing.Size(83, 23);
			this.installSimpleButton.TabIndex = 2;
			this.installSimpleButton.Text = "Установить";
			this.installSimpleButton.Click += new System.EventHandler(this.installSimpleButton_Click);
			// 
			// hideSimpleButton
			// 
			this.hideSimpleButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.hideSimpleButton.Location = new System.Drawing.Point(490, 5);
			this.hideSimpleButton.Name = "hideSimpleButton";
			this.hideSimpleButton.Size = new System.Drawing.Size(83, 23);
			this.hideSimpleButton.TabIndex = 1;
			this.hideSimpleButton.Text = "Свернуть";
			// 
			// logListBoxControl
			// 
			this.logListBoxControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.logListBoxControl.HorizontalScrollbar = true;
			this.logListBoxControl.Items.AddRange(new object[] {
			"Адрес: address.example",
			"Логин: login",
			"Пароль: password",
			"",
			"1. Подключение к технологическому порталу ЕГЭ...",
			"Подключен!"});
			this.logListBoxControl.Location = new System.Drawing.Point(0, 0);
			this.logListBoxControl.Name = "logListBoxControl";
			this.logListBoxControl.Size = new System.Drawing.Size(578, 293);
			this.logListBoxControl.TabIndex = 4;
			// 
			// updatePathPanel
			// 
			this.updatePathPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.updatePathPanel.Controls.Add(this.labelControl3);
			this.updatePathPanel.Controls.Add(this.folderTextEdit1);
			this.updatePathPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.updatePathPanel.Location = new System.Drawing.Point(0, 242);
			this.updatePathPanel.Name = "updatePathPanel";
			this.updatePathPanel.Size = new System.Drawing.Size(578, 51);
			this.updatePathPanel.TabIndex = 5;
			// 
			// labelControl3
			// 
			this.labelControl3.Location = new System.Drawing.Point(14, 6);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(120, 13);
			this.labelControl3.TabIndex = 1;
			this.labelControl3.Text = "Папка для обновлений:";
			// 
			// folderTextEdit1
			// 
			this.folderTextEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.folderTextEdit1.BackColor = System.Drawing.Color.Transparent;
			this.folderTextEdit1.Location = new System.Drawing.Point(12, 25);
			this.folderTextEdit1.MaximumSize = new System.Drawing.Size(2000, 20);
			this.folderTextEdit1.MinimumSize = new System.Drawing.Size(50, 20);
			this.folderTextEdit1.Name = "folderTextEdit1";
			this.folderTextEdit1.SelectedPath = "";
			this.folderTextEdit1.Size = new System.Drawing.Size(554, 20);
			this.folderTextEdit1.TabIndex = 0;
			// 
			// progressBarControl1
			// 
			this.progressBarControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.progressBarControl1.EditValue = "0";
			this.progressBarControl1.Location = new System.Drawing.Point(12, 6);
			this.progressBarControl1.Name = "progressBarControl1";
			this.progressBarControl1.Properties.ShowTitle = true;
			this.progressBarControl1.Size = new System.Drawing.Size(554, 18);
			this.progressBarControl1.TabIndex = 0;
			// 
			// progressbarPanel
			// 
			this.progressbarPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.progressbarPanel.Controls.Add(this.progressBarControl1);
			this.progressbarPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.progressbarPanel.Location = new System.Drawing.Point(0, 293);
			this.progressbarPanel.Name = "progressbarPanel";
			this.progressbarPanel.Size = new System.Drawing.Size(578, 30);
			this.progressbarPanel.TabIndex = 2;
			this.progressbarPanel.Visible = false;
			// 
			// TechPortalUpdateDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(578, 356);
			this.Controls.Add(this.updatePathPanel);
			this.Controls.Add(this.logListBoxControl);
			this.Controls.Add(this.progressbarPanel);
			this.Controls.Add(this.buttonsPanel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(456, 193);
			this.Name = "TechPortalUpdateDialog";
			this.ShowIcon = false;
			this.Text = "Обновление с ТП ЕГЭ";
			((System.ComponentModel.ISupportInitialize)(this.buttonsPanel)).EndInit();
			this.buttonsPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.logListBoxControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updatePathPanel)).EndInit();
			this.updatePathPanel.ResumeLayout(false);
			this.updatePathPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.progressbarPanel)).EndInit();
			this.progressbarPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.PanelControl buttonsPanel;
		private DevExpress.XtraEditors.SimpleButton cancelSimpleButton;
		private DevExpress.XtraEditors.SimpleButton installSimpleButton;
		private DevExpress.XtraEditors.SimpleButton hideSimpleButton;
		private DevExpress.XtraEditors.ListBoxControl logListBoxControl;
		private DevExpress.XtraEditors.SimpleButton downloadSimpleButton;
		private DevExpress.XtraEditors.PanelControl updatePathPanel;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private RBD.Client.Forms.Controls.ControlCommon.FolderTextEdit folderTextEdit1;
		private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
		private DevExpress.XtraEditors.PanelControl progressbarPanel;
	}
}
