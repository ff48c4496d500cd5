namespace RBD.Client.Forms.Controls.ControlCommon
{
    /// <summary>
    /// Контрол, отображающий разницу между заданным и отображаемым количеством мест
    /// текстовками и TextBox'ом
    /// </summary>
    partial class TextBoxValueAndDescription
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
            this.fProperties = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.lb_description = new DevExpress.XtraEditors.LabelControl();
            this.tb_PlacesNeeded = new DevExpress.XtraEditors.TextEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.fProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_PlacesNeeded.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // fProperties
            // 
            this.fProperties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.fProperties.AppearanceDisabled.Options.UseForeColor = true;
            this.fProperties.Name = "fProperties";
            // 
            // lb_description
            // 
            this.lb_description.Dock = System.Windows.Forms.DockStyle.Right;
            this.lb_description.Location = new System.Drawing.Point(7, 0);
            this.lb_description.Name = "lb_description";
            this.lb_description.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.lb_description.Size = new System.Drawing.Size(231, 15);
            this.lb_description.TabIndex = 13;
            this.lb_description.Text = "Не хватает мест в назначенных аудиториях:";
            // 
            // tb_PlacesNeeded
            // 
            this.tb_PlacesNeeded.Dock = System.Windows.Forms.DockStyle.Right;
            this.tb_PlacesNeeded.EditValue = "0";
            this.tb_PlacesNeeded.Enabled = false;
            this.tb_PlacesNeeded.Location = new System.Drawing.Point(248, 0);
            this.tb_PlacesNeeded.Name = "tb_PlacesNeeded";
            this.tb_PlacesNeeded.Properties.Appearance.Options.UseTextOptions = true;
            this.tb_PlacesNeeded.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.tb_PlacesNeeded.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.tb_PlacesNeeded.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.tb_PlacesNeeded.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.tb_PlacesNeeded.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.tb_PlacesNeeded.Size = new System.Drawing.Size(50, 20);
            this.tb_PlacesNeeded.TabIndex = 14;
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl1.Location = new System.Drawing.Point(238, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(10, 20);
            this.panelControl1.TabIndex = 15;
            // 
            // TextBoxValueAndDescription
            // 
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lb_description);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.tb_PlacesNeeded);
            this.Name = "TextBoxValueAndDescription";
            this.Size = new System.Drawing.Size(298, 20);
            ((System.ComponentModel.ISupportInitialize)(this.fProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_PlacesNeeded.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit fProperties;
        private DevExpress.XtraEditors.LabelControl lb_description;
        private DevExpress.XtraEditors.TextEdit tb_PlacesNeeded;
        private DevExpress.XtraEditors.PanelControl panelControl1;
    }
}
