namespace RBD.Client.Forms.Controls.Reporting
{
    partial class RegionSelectorControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.cbRegions = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cbRegions.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cbRegions
            // 
            this.cbRegions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbRegions.Location = new System.Drawing.Point(55, 6);
            this.cbRegions.Name = "cbRegions";
            this.cbRegions.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cbRegions.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.cbRegions.Properties.Appearance.Options.UseBackColor = true;
            this.cbRegions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbRegions.Properties.NullText = "Выберите из списка";
            this.cbRegions.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.cbRegions.Properties.ShowHeader = false;
            this.cbRegions.Size = new System.Drawing.Size(234, 20);
            this.cbRegions.TabIndex = 8;
            this.cbRegions.EditValueChanged += new System.EventHandler(this.cbRegions_EditValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Регион:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // RegionSelectorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbRegions);
            this.Controls.Add(this.label1);
            this.Name = "WaveSelectorControl";
            this.Size = new System.Drawing.Size(304, 32);
            ((System.ComponentModel.ISupportInitialize)(this.cbRegions.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LookUpEdit cbRegions;
        private System.Windows.Forms.Label label1;
    }
}
