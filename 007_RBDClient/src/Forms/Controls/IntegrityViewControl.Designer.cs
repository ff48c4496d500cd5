namespace RBD.Client.Forms.Controls {
    partial class IntegrityViewControl {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.bt_Start = new DevExpress.XtraEditors.SimpleButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rtb_Result = new System.Windows.Forms.RichTextBox();
            this.pb_Result = new System.Windows.Forms.ProgressBar();
            this.bt_restore = new DevExpress.XtraEditors.SimpleButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bt_Start
            // 
            this.bt_Start.Location = new System.Drawing.Point(15, 15);
            this.bt_Start.Margin = new System.Windows.Forms.Padding(15);
            this.bt_Start.Name = "bt_Start";
            this.bt_Start.Size = new System.Drawing.Size(124, 23);
            this.bt_Start.TabIndex = 1;
            this.bt_Start.Text = "Начать проверку";
            this.bt_Start.Click += new System.EventHandler(this.bt_Start_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.rtb_Result);
            this.panel1.Location = new System.Drawing.Point(15, 53);
            this.panel1.Margin = new System.Windows.Forms.Padding(15, 0, 15, 15);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(568, 329);
            this.panel1.TabIndex = 3;
            // 
            // rtb_Result
            // 
            this.rtb_Result.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rtb_Result.BackColor = System.Drawing.SystemColors.Window;
            this.rtb_Result.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtb_Result.Location = new System.Drawing.Point(5, 5);
            this.rtb_Result.Margin = new System.Windows.Forms.Padding(5);
            this.rtb_Result.Name = "rtb_Result";
            this.rtb_Result.ReadOnly = true;
            this.rtb_Result.Size = new System.Drawing.Size(556, 317);
            this.rtb_Result.TabIndex = 3;
            this.rtb_Result.Text = "";
            // 
            // pb_Result
            // 
            this.pb_Result.Location = new System.Drawing.Point(303, 15);
            this.pb_Result.Name = "pb_Result";
            this.pb_Result.Size = new System.Drawing.Size(275, 23);
            this.pb_Result.TabIndex = 4;
            // 
            // bt_restore
            // 
            this.bt_restore.Enabled = false;
            this.bt_restore.Location = new System.Drawing.Point(161, 16);
            this.bt_restore.Margin = new System.Windows.Forms.Padding(15);
            this.bt_restore.Name = "bt_restore";
            this.bt_restore.Size = new System.Drawing.Size(124, 23);
            this.bt_restore.TabIndex = 5;
            this.bt_restore.Text = "Исправить";
            this.bt_restore.Click += new System.EventHandler(this.bt_restore_Click);
            // 
            // IntegrityViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bt_restore);
            this.Controls.Add(this.pb_Result);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.bt_Start);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "IntegrityViewControl";
            this.Size = new System.Drawing.Size(598, 397);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton bt_Start;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RichTextBox rtb_Result;
        private System.Windows.Forms.ProgressBar pb_Result;
        private DevExpress.XtraEditors.SimpleButton bt_restore;
    }
}
