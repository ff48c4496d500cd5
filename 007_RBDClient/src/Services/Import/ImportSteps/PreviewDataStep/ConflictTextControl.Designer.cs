using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPivotGrid;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Properties;

namespace RBD.Client.Services.Import.ImportSteps.PreviewDataStep
{
    partial class ConflictTextControl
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
            this.linkLabel37 = new System.Windows.Forms.LinkLabel();
            this.ttip_ParticipantsPlanningConflictsMessage = new DevExpress.XtraEditors.PictureEdit();
            this.confictLabelControl = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ttip_ParticipantsPlanningConflictsMessage.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // linkLabel37
            // 
            this.linkLabel37.AutoSize = true;
            this.linkLabel37.Dock = System.Windows.Forms.DockStyle.Left;
            this.linkLabel37.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.linkLabel37.LinkColor = System.Drawing.Color.Blue;
            this.linkLabel37.Location = new System.Drawing.Point(255, 0);
            this.linkLabel37.Name = "linkLabel37";
            this.linkLabel37.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.linkLabel37.Size = new System.Drawing.Size(57, 19);
            this.linkLabel37.TabIndex = 43;
            this.linkLabel37.TabStop = true;
            this.linkLabel37.Text = "Подробно";
            this.linkLabel37.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel37_LinkClicked);
            // 
            // ttip_ParticipantsPlanningConflictsMessage
            // 
            this.ttip_ParticipantsPlanningConflictsMessage.Dock = System.Windows.Forms.DockStyle.Left;
            this.ttip_ParticipantsPlanningConflictsMessage.EditValue = global::RBD.Client.Properties.Resources.info;
            this.ttip_ParticipantsPlanningConflictsMessage.Location = new System.Drawing.Point(0, 0);
            this.ttip_ParticipantsPlanningConflictsMessage.Name = "ttip_ParticipantsPlanningConflictsMessage";
            this.ttip_ParticipantsPlanningConflictsMessage.Properties.AllowFocused = false;
            this.ttip_ParticipantsPlanningConflictsMessage.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ttip_ParticipantsPlanningConflictsMessage.Properties.Appearance.Options.UseBackColor = true;
            this.ttip_ParticipantsPlanningConflictsMessage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.ttip_ParticipantsPlanningConflictsMessage.Size = new System.Drawing.Size(20, 20);
            this.ttip_ParticipantsPlanningConflictsMessage.TabIndex = 42;
            this.ttip_ParticipantsPlanningConflictsMessage.ToolTipTitle = "Информация";
            // 
            // confictLabelControl
            // 
            this.confictLabelControl.AutoSize = true;
            this.confictLabelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.confictLabelControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.confictLabelControl.ForeColor = System.Drawing.Color.Red;
            this.confictLabelControl.Location = new System.Drawing.Point(20, 0);
            this.confictLabelControl.Name = "confictLabelControl";
            this.confictLabelControl.Padding = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.confictLabelControl.Size = new System.Drawing.Size(235, 19);
            this.confictLabelControl.TabIndex = 41;
            this.confictLabelControl.Text = "Найден конфликт планирования участников";
            // 
            // ConflictTextControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.linkLabel37);
            this.Controls.Add(this.confictLabelControl);
            this.Controls.Add(this.ttip_ParticipantsPlanningConflictsMessage);
            this.Name = "ConflictTextControl";
            this.Size = new System.Drawing.Size(382, 20);
            ((System.ComponentModel.ISupportInitialize)(this.ttip_ParticipantsPlanningConflictsMessage.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LinkLabel linkLabel37;
        private PictureEdit ttip_ParticipantsPlanningConflictsMessage;
        private Label confictLabelControl;
    }
}
