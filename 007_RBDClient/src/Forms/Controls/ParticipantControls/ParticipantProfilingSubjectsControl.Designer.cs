namespace RBD.Client.Forms.Controls.ParticipantControls
{
    partial class ParticipantProfilingSubjectsControl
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

        private void InitializeComponent()
        {
            this.groupProfilingSubjects = new DevExpress.XtraEditors.CheckedListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupProfilingSubjects)).BeginInit();
            this.SuspendLayout();
            // 
            // groupProfilingSubjects
            // 
            this.groupProfilingSubjects.CheckOnClick = true;
            this.groupProfilingSubjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupProfilingSubjects.Location = new System.Drawing.Point(0, 0);
            this.groupProfilingSubjects.Name = "groupProfilingSubjects";
            this.groupProfilingSubjects.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.groupProfilingSubjects.Size = new System.Drawing.Size(587, 312);
            this.groupProfilingSubjects.TabIndex = 6;
            // 
            // ParticipantProfilingSubjectsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupProfilingSubjects);
            this.Name = "ParticipantProfilingSubjectsControl";
            this.Size = new System.Drawing.Size(587, 312);
            ((System.ComponentModel.ISupportInitialize)(this.groupProfilingSubjects)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.CheckedListBoxControl groupProfilingSubjects;
    }
}
