namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems.ParticipantSearchItems
{
    partial class ParticipantSearchItemRegistryExam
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
            this.cb_registryType = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_registryType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cb_registryType
            // 
            this.cb_registryType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_registryType.Location = new System.Drawing.Point(0, 0);
            this.cb_registryType.Name = "cb_registryType";
            this.cb_registryType.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_registryType.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.cb_registryType.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cb_registryType.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.cb_registryType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.cb_registryType.Properties.NullText = "Выберите из списка";
            this.cb_registryType.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoFilter;
            this.cb_registryType.Properties.ShowHeader = false;
            this.cb_registryType.Size = new System.Drawing.Size(362, 20);
            this.cb_registryType.TabIndex = 2;
            // 
            // ParticipantSearchItemRegistryExam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cb_registryType);
            this.Name = "ParticipantSearchItemRegistryExam";
            this.Size = new System.Drawing.Size(362, 21);
            ((System.ComponentModel.ISupportInitialize)(this.cb_registryType.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LookUpEdit cb_registryType;

       


    }
}
