namespace RBD.Client.Forms.Controls.ParticipantControls
{
    partial class ParticipantSubjectsInfoControl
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
            this.groupShortSubjects = new DevExpress.XtraEditors.CheckedListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupShortSubjects)).BeginInit();
            this.SuspendLayout();
            // 
            // groupShortSubjects
            // 
            this.groupShortSubjects.CheckOnClick = true;
            this.groupShortSubjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupShortSubjects.Location = new System.Drawing.Point(0, 0);
            this.groupShortSubjects.Name = "groupShortSubjects";
            this.groupShortSubjects.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.groupShortSubjects.Size = new System.Drawing.Size(608, 358);
            this.groupShortSubjects.TabIndex = 5;
            // 
            // ParticipantSubjectsInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupShortSubjects);
            this.Name = "ParticipantSubjectsInfoControl";
            this.Size = new System.Drawing.Size(608, 358);
            ((System.ComponentModel.ISupportInitialize)(this.groupShortSubjects)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckedListBoxControl groupShortSubjects;
    }
}
