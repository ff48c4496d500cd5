namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems.ParticipantSearchItems
{
    partial class ParticipantSearchItemTotalSubject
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
            this.tb_examCount = new DevExpress.XtraEditors.TextEdit();
            this.cb_EqualType = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_examCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_EqualType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.tb_examCount);
            this.panelControl1.Controls.Add(this.cb_EqualType);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(190, 22);
            this.panelControl1.TabIndex = 0;
            // 
            // tb_examCount
            // 
            this.tb_examCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_examCount.Location = new System.Drawing.Point(45, 0);
            this.tb_examCount.Name = "tb_examCount";
            this.tb_examCount.Properties.Mask.EditMask = "([1][0-4]|[0-9])";
            this.tb_examCount.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tb_examCount.Size = new System.Drawing.Size(145, 20);
            this.tb_examCount.TabIndex = 5;
            // 
            // cb_EqualType
            // 
            this.cb_EqualType.Dock = System.Windows.Forms.DockStyle.Left;
            this.cb_EqualType.Location = new System.Drawing.Point(0, 0);
            this.cb_EqualType.Name = "cb_EqualType";
            this.cb_EqualType.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_EqualType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.cb_EqualType.Properties.DropDownRows = 3;
            this.cb_EqualType.Properties.NullText = "";
            this.cb_EqualType.Properties.ShowHeader = false;
            this.cb_EqualType.Size = new System.Drawing.Size(45, 20);
            this.cb_EqualType.TabIndex = 4;
            // 
            // ParticipantSearchItemTotalSubject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "ParticipantSearchItemTotalSubject";
            this.Size = new System.Drawing.Size(190, 22);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tb_examCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_EqualType.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.TextEdit tb_examCount;
        private DevExpress.XtraEditors.LookUpEdit cb_EqualType;
    }
}
