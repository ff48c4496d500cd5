namespace RBD.Client.Services.Import.Common.Controls {
    partial class WizardProgressControl {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardProgressControl));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ctrl_History = new DevExpress.XtraEditors.ImageListBoxControl();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctrl_History)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "apply.png");
            this.imageList1.Images.SetKeyName(1, "help.png");
            this.imageList1.Images.SetKeyName(2, "about.png");
            this.imageList1.Images.SetKeyName(3, "text_code_csharp.png");
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ctrl_History);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(10, 10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(5);
            this.groupBox2.Size = new System.Drawing.Size(807, 132);
            this.groupBox2.TabIndex = 26;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " Журнал действий ";
            // 
            // ctrl_History
            // 
            this.ctrl_History.Appearance.BackColor = System.Drawing.Color.White;
            this.ctrl_History.Appearance.Options.UseBackColor = true;
            this.ctrl_History.Appearance.Options.UseTextOptions = true;
            this.ctrl_History.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.ctrl_History.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.ctrl_History.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrl_History.HorizontalScrollbar = true;
            this.ctrl_History.ImageList = this.imageList1;
            this.ctrl_History.ItemHeight = 18;
            this.ctrl_History.Location = new System.Drawing.Point(5, 18);
            this.ctrl_History.Name = "ctrl_History";
            this.ctrl_History.Size = new System.Drawing.Size(797, 109);
            this.ctrl_History.TabIndex = 7;
            // 
            // WizardProgressControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Name = "WizardProgressControl";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(827, 152);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ctrl_History)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.ImageListBoxControl ctrl_History;
    }
}
