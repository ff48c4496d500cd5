namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems
{
    partial class ParticipantSearchRegistrationControl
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
            this.pnContainer = new DevExpress.XtraEditors.PanelControl();
            this.rg_WhatFind = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.bt_Close = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rg_WhatFind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.pnContainer);
            this.panelControl1.Controls.Add(this.rg_WhatFind);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.panelControl2);
            this.panelControl1.Controls.Add(this.panelControl3);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.panelControl1.Size = new System.Drawing.Size(846, 42);
            this.panelControl1.TabIndex = 2;
            this.panelControl1.Paint += new System.Windows.Forms.PaintEventHandler(this.panelControl1_Paint);
            // 
            // pnContainer
            // 
            this.pnContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnContainer.Location = new System.Drawing.Point(546, 6);
            this.pnContainer.Name = "pnContainer";
            this.pnContainer.Padding = new System.Windows.Forms.Padding(6, 0, 43, 0);
            this.pnContainer.Size = new System.Drawing.Size(280, 27);
            this.pnContainer.TabIndex = 19;
            this.pnContainer.Paint += new System.Windows.Forms.PaintEventHandler(this.panelControl1_Paint);
            // 
            // rg_WhatFind
            // 
            this.rg_WhatFind.Dock = System.Windows.Forms.DockStyle.Left;
            this.rg_WhatFind.Location = new System.Drawing.Point(169, 6);
            this.rg_WhatFind.Name = "rg_WhatFind";
            this.rg_WhatFind.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rg_WhatFind.Properties.ShowHeader = false;
            this.rg_WhatFind.Size = new System.Drawing.Size(377, 20);
            this.rg_WhatFind.TabIndex = 5;
            this.rg_WhatFind.EditValueChanged += new System.EventHandler(this.cb_ExamType_SelectedIndexChanged);
            this.rg_WhatFind.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cb_ExamType_KeyUp);
            // 
            // labelControl2
            // 
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelControl2.Location = new System.Drawing.Point(100, 6);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Padding = new System.Windows.Forms.Padding(28, 0, 2, 1);
            this.labelControl2.Size = new System.Drawing.Size(69, 27);
            this.labelControl2.TabIndex = 21;
            this.labelControl2.Text = "Метод\r\nпоиска:";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.labelControl1);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl2.Location = new System.Drawing.Point(0, 6);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(100, 36);
            this.panelControl2.TabIndex = 20;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelControl1.Location = new System.Drawing.Point(0, 0);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.labelControl1.Size = new System.Drawing.Size(74, 16);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Регистрация";
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.bt_Close);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl3.Location = new System.Drawing.Point(826, 6);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(20, 36);
            this.panelControl3.TabIndex = 23;
            // 
            // bt_Close
            // 
            this.bt_Close.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.bt_Close.Dock = System.Windows.Forms.DockStyle.Top;
            this.bt_Close.Image = global::RBD.Client.Properties.Resources.stop;
            this.bt_Close.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.bt_Close.Location = new System.Drawing.Point(0, 0);
            this.bt_Close.Name = "bt_Close";
            this.bt_Close.Size = new System.Drawing.Size(20, 23);
            this.bt_Close.TabIndex = 22;
            this.bt_Close.Click += new System.EventHandler(this.bt_Close_Click);
            // 
            // ParticipantSearchRegistrationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "ParticipantSearchRegistrationControl";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.Size = new System.Drawing.Size(848, 42);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rg_WhatFind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LookUpEdit rg_WhatFind;
        private DevExpress.XtraEditors.PanelControl pnContainer;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton bt_Close;
        private DevExpress.XtraEditors.PanelControl panelControl3;
    }
}
