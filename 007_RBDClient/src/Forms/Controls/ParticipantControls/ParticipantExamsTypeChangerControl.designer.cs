using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    partial class ParticipantExamsTypeChangerControl
    {
        /// <summary>
        ///  Required designer variable.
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
            this.checkButton1 = new DevExpress.XtraEditors.CheckButton();
            this.checkButton2 = new DevExpress.XtraEditors.CheckButton();
            this.checkButton3 = new DevExpress.XtraEditors.CheckButton();
            this.buttonsPanel = new System.Windows.Forms.Panel();
            this.participantExamDecisionsLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.buttonsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkButton1
            // 
            this.checkButton1.Dock = System.Windows.Forms.DockStyle.Left;
            this.checkButton1.Location = new System.Drawing.Point(0, 0);
            this.checkButton1.Name = "checkButton1";
            this.checkButton1.Size = new System.Drawing.Size(55, 30);
            this.checkButton1.TabIndex = 1;
            this.checkButton1.Tag = "1";
            this.checkButton1.Text = "ЕГЭ";
            // 
            // checkButton2
            // 
            this.checkButton2.Dock = System.Windows.Forms.DockStyle.Left;
            this.checkButton2.Location = new System.Drawing.Point(55, 0);
            this.checkButton2.Name = "checkButton2";
            this.checkButton2.Size = new System.Drawing.Size(55, 30);
            this.checkButton2.TabIndex = 2;
            this.checkButton2.Tag = "2";
            this.checkButton2.Text = "ГВЭ";
            // 
            // checkButton3
            // 
            this.checkButton3.Dock = System.Windows.Forms.DockStyle.Left;
            this.checkButton3.Location = new System.Drawing.Point(110, 0);
            this.checkButton3.Name = "checkButton3";
            this.checkButton3.Size = new System.Drawing.Size(55, 30);
            this.checkButton3.TabIndex = 3;
            this.checkButton3.Tag = "4";
            this.checkButton3.Text = "Другое";
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Controls.Add(this.participantExamDecisionsLabelControl);
            this.buttonsPanel.Controls.Add(this.checkButton3);
            this.buttonsPanel.Controls.Add(this.checkButton2);
            this.buttonsPanel.Controls.Add(this.checkButton1);
            this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonsPanel.Location = new System.Drawing.Point(0, 0);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(494, 30);
            this.buttonsPanel.TabIndex = 13;
            // 
            // participantExamDecisionsLabelControl
            // 
            this.participantExamDecisionsLabelControl.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.participantExamDecisionsLabelControl.Appearance.ForeColor = System.Drawing.Color.Red;
            this.participantExamDecisionsLabelControl.Appearance.Options.UseFont = true;
            this.participantExamDecisionsLabelControl.Appearance.Options.UseForeColor = true;
            this.participantExamDecisionsLabelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.participantExamDecisionsLabelControl.Location = new System.Drawing.Point(165, 0);
            this.participantExamDecisionsLabelControl.Name = "participantExamDecisionsLabelControl";
            this.participantExamDecisionsLabelControl.Padding = new System.Windows.Forms.Padding(10, 4, 0, 0);
            this.participantExamDecisionsLabelControl.Size = new System.Drawing.Size(387, 17);
            this.participantExamDecisionsLabelControl.TabIndex = 72;
            this.participantExamDecisionsLabelControl.Text = "Был удален без права пересдачи: Обществознание 2017.06.21";
            this.participantExamDecisionsLabelControl.Visible = false;
            // 
            // ParticipantExamsTypeChangerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonsPanel);
            this.Name = "ParticipantExamsTypeChangerControl";
            this.Size = new System.Drawing.Size(494, 30);
            this.buttonsPanel.ResumeLayout(false);
            this.buttonsPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private CheckButton checkButton1;
        private CheckButton checkButton2;
        private CheckButton checkButton3;
        private Panel buttonsPanel;
        private LabelControl participantExamDecisionsLabelControl;
    }
}
