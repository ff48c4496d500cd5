using System.Windows.Forms;

namespace RBD.Client.Forms.Dialogs.Export
{
    partial class ExportDistributiveControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lbl_ProgressInfo = new System.Windows.Forms.Label();
            this.btn_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.btn_OK = new DevExpress.XtraEditors.SimpleButton();
            this.lbl_Info = new System.Windows.Forms.Label();
            this.distribProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.distribPath = new DevExpress.XtraEditors.TextEdit();
            this.distribButton = new System.Windows.Forms.Button();
            this.browseFolder = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.distribProgressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distribPath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.lbl_ProgressInfo);
            this.panelControl1.Controls.Add(this.btn_Cancel);
            this.panelControl1.Controls.Add(this.btn_OK);
            this.panelControl1.Controls.Add(this.lbl_Info);
            this.panelControl1.Controls.Add(this.distribProgressBar);
            this.panelControl1.Controls.Add(this.distribPath);
            this.panelControl1.Controls.Add(this.distribButton);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(657, 157);
            this.panelControl1.TabIndex = 0;
            // 
            // lbl_ProgressInfo
            // 
            this.lbl_ProgressInfo.AutoSize = true;
            this.lbl_ProgressInfo.Location = new System.Drawing.Point(150, 85);
            this.lbl_ProgressInfo.Name = "lbl_ProgressInfo";
            this.lbl_ProgressInfo.Size = new System.Drawing.Size(0, 13);
            this.lbl_ProgressInfo.TabIndex = 21;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(508, 79);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(121, 25);
            this.btn_Cancel.TabIndex = 19;
            this.btn_Cancel.Text = "Закрыть";
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(8, 79);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(136, 25);
            this.btn_OK.TabIndex = 20;
            this.btn_OK.Text = "Создать дистрибутив";
            this.btn_OK.Click += new System.EventHandler(this.bt_Distrib_Click);
            // 
            // lbl_Info
            // 
            this.lbl_Info.AutoSize = true;
            this.lbl_Info.Location = new System.Drawing.Point(5, 11);
            this.lbl_Info.Name = "lbl_Info";
            this.lbl_Info.Size = new System.Drawing.Size(253, 13);
            this.lbl_Info.TabIndex = 18;
            this.lbl_Info.Text = "Выберите папку для сохранения дистрибутива:";
            // 
            // distribProgressBar
            // 
            this.distribProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.distribProgressBar.Location = new System.Drawing.Point(8, 53);
            this.distribProgressBar.Name = "distribProgressBar";
            this.distribProgressBar.Size = new System.Drawing.Size(621, 20);
            this.distribProgressBar.TabIndex = 17;
            // 
            // distribPath
            // 
            this.distribPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.distribPath.Enabled = false;
            this.distribPath.Location = new System.Drawing.Point(8, 27);
            this.distribPath.Name = "distribPath";
            this.distribPath.Size = new System.Drawing.Size(591, 20);
            this.distribPath.TabIndex = 15;
            // 
            // distribButton
            // 
            this.distribButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.distribButton.Location = new System.Drawing.Point(605, 27);
            this.distribButton.Name = "distribButton";
            this.distribButton.Size = new System.Drawing.Size(24, 20);
            this.distribButton.TabIndex = 16;
            this.distribButton.Text = "...";
            this.distribButton.UseVisualStyleBackColor = true;
            this.distribButton.Click += new System.EventHandler(this.distribButton_Click);
            // 
            // browseFolder
            // 
            this.browseFolder.SelectedPath = "C:\\";
            // 
            // ExportDistributiveControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "ExportDistributiveControl";
            this.Size = new System.Drawing.Size(657, 157);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.distribProgressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distribPath.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private FolderBrowserDialog browseFolder;
        private Label lbl_Info;
        private DevExpress.XtraEditors.ProgressBarControl distribProgressBar;
        private DevExpress.XtraEditors.TextEdit distribPath;
        private Button distribButton;
        private DevExpress.XtraEditors.SimpleButton btn_Cancel;
        private DevExpress.XtraEditors.SimpleButton btn_OK;
        private Label lbl_ProgressInfo;

    }
}
