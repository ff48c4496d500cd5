/*
 * A read-only DevExpress panel showing the data of a participant's first answer blank. Its
 * write-only properties forward each value into either the nested exam-info control, the
 * participant-info control or its own text and check boxes. InitializeComponent must run first, in
 * the constructor, because every setter dereferences a field it creates.
 */
using System.ComponentModel;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.BlankControls
{
    public class BlankFirstControl : DevExpress.XtraEditors.XtraUserControl
    {
        private ParticipantControls.BlankExamInfoControl blankExamInfoControl1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private DevExpress.XtraEditors.TextEdit ParticipantSign;
        private DevExpress.XtraEditors.TextEdit abVariant;
        private ParticipantControls.BlankParticipantInfoControl blankParticipantInfoControl1;
        private System.Windows.Forms.Label label11;
        private DevExpress.XtraEditors.TextEdit rOrgSign;
        private DevExpress.XtraEditors.CheckEdit rValuableReason;
        private DevExpress.XtraEditors.CheckEdit rPartDeleted;
        private System.ComponentModel.IContainer components = null;

        public BlankFirstControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// These properties have no getters: the control only displays values and never reads them
        /// back.
        /// </summary>
        public string RExamString
        {
            set
            {
                blankExamInfoControl1.Exam = value;
            }
        }

        /// <summary>
        /// Codes arrive as int and are shown as their decimal text.
        /// </summary>
        public int RSchoolCode
        {
            set
            {
                blankExamInfoControl1.SchoolCode = value.ToString();
            }
        }

        public int RStationCode
        {
            set
            {
                blankExamInfoControl1.StationCode = value.ToString();
            }
        }

        public string RAuditoriumCode
        {
            set
            {
                blankExamInfoControl1.AudNum = value;
            }
        }

        public string RBarcode
        {
            set
            {
                blankExamInfoControl1.BarCode = value;
            }
        }

        /// <summary>
        /// Null clears the box instead of showing stale text.
        /// </summary>
        public int? ABVariant
        {
            set
            {
                abVariant.Text = value.HasValue ? value.ToString() : string.Empty;
            }
        }

        public string RFIO
        {
            set
            {
                blankParticipantInfoControl1.FIO = value;
            }
        }

        public string RDocSeries
        {
            set
            {
                blankParticipantInfoControl1.DocSeries = value;
            }
        }

        public string RDocNumber
        {
            set
            {
                blankParticipantInfoControl1.DocNumber = value;
            }
        }

        public Gender RSex
        {
            set
            {
                blankParticipantInfoControl1.ParticipantSex = value;
            }
        }

        public bool RPartSign
        {
            set
            {
                // True shows "Есть" (present) and false shows "Нет" (absent).
                ParticipantSign.Text = value ? "Есть" : "Нет";
            }
        }


        public string ROrgSign
        {
            set
            {
                rOrgSign.Text = value;
            }
        }

        public bool RPartDeleted
        {
            set
            {
                // Checked and Visible take the same value, so the box appears only when the flag
                // is true. Until this setter runs, the designer's checked, visible default stays
                // on screen.
                rPartDeleted.Checked = rPartDeleted.Visible = value;
            }
        }

        public bool RValuableReason
        {
            set
            {
                rValuableReason.Checked = rValuableReason.Visible = value; 
            }
        }

        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Properties editors are wrapped in BeginInit/EndInit and layout is suspended so that the
        /// settings apply as one batch before the single layout pass at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.ParticipantSign = new DevExpress.XtraEditors.TextEdit();
            this.abVariant = new DevExpress.XtraEditors.TextEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.rOrgSign = new DevExpress.XtraEditors.TextEdit();
            this.blankParticipantInfoControl1 = new ParticipantControls.BlankParticipantInfoControl();
            this.blankExamInfoControl1 = new ParticipantControls.BlankExamInfoControl();
            this.rValuableReason = new DevExpress.XtraEditors.CheckEdit();
            this.rPartDeleted = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ParticipantSign.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.abVariant.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rOrgSign.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rValuableReason.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rPartDeleted.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(60, 91);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 13);
            this.label18.TabIndex = 31;
            this.label18.Text = "Вариант:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(4, 199);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(110, 13);
            this.label17.TabIndex = 30;
            this.label17.Text = "Подпись участника:";
            this.label17.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ParticipantSign
            // 
            this.ParticipantSign.EditValue = "";
            this.ParticipantSign.Location = new System.Drawing.Point(120, 196);
            this.ParticipantSign.Name = "ParticipantSign";
            this.ParticipantSign.Properties.ReadOnly = true;
            this.ParticipantSign.Size = new System.Drawing.Size(106, 20);
            this.ParticipantSign.TabIndex = 29;
            // 
            // abVariant
            // 
            this.abVariant.EditValue = "";
            this.abVariant.Location = new System.Drawing.Point(121, 88);
            this.abVariant.Name = "abVariant";
            this.abVariant.Properties.ReadOnly = true;
            this.abVariant.Size = new System.Drawing.Size(423, 20);
            this.abVariant.TabIndex = 28;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(306, 199);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(127, 13);
            this.label11.TabIndex = 34;
            this.label11.Text = "Подпись организатора:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // rOrgSign
            // 
            this.rOrgSign.EditValue = "";
            this.rOrgSign.Location = new System.Drawing.Point(437, 196);
            this.rOrgSign.Name = "rOrgSign";
            this.rOrgSign.Properties.ReadOnly = true;
            this.rOrgSign.Size = new System.Drawing.Size(106, 20);
            this.rOrgSign.TabIndex = 33;
            // 
            // blankParticipantInfoControl1
            // 
            this.blankParticipantInfoControl1.Location = new System.Drawing.Point(6, 114);
            this.blankParticipantInfoControl1.Name = "blankParticipantInfoControl1";
            this.blankParticipantInfoControl1.Size = new System.Drawing.Size(544, 79);
            this.blankParticipantInfoControl1.TabIndex = 32;
            // 
            // blankExamInfoControl1
            // 
            this.blankExamInfoControl1.Location = new System.Drawing.Point(56, 3);
            this.blankExamInfoControl1.Name = "blankExamInfoControl1";
            this.blankExamInfoControl1.Size = new System.Drawing.Size(493, 79);
            this.blankExamInfoControl1.TabIndex = 0;
            // 
            // rValuableReason
            // 
            this.rValuableReason.EditValue = true;
            this.rValuableReason.Location = new System.Drawing.Point(119, 244);
            this.rValuableReason.Name = "rValuableReason";
            this.rValuableReason.Properties.Caption = "Участник не закончил ЕГЭ по уважительной причине";
            this.rValuableReason.Properties.ReadOnly = true;
            this.rValuableReason.Size = new System.Drawing.Size(306, 19);
            this.rValuableReason.TabIndex = 36;
            // 
            // rPartDeleted
            // 
            this.rPartDeleted.EditValue = true;
            this.rPartDeleted.Location = new System.Drawing.Point(119, 219);
            this.rPartDeleted.Name = "rPartDeleted";
            this.rPartDeleted.Properties.Caption = "Участник был удален с экзамена";
            this.rPartDeleted.Properties.ReadOnly = true;
            this.rPartDeleted.Size = new System.Drawing.Size(199, 19);
            this.rPartDeleted.TabIndex = 35;
            // 
            // BlankFirstControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rValuableReason);
            this.Controls.Add(this.rPartDeleted);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.rOrgSign);
            this.Controls.Add(this.blankParticipantInfoControl1);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.ParticipantSign);
            this.Controls.Add(this.abVariant);
            this.Controls.Add(this.blankExamInfoControl1);
            this.Name = "BlankFirstControl";
            this.Size = new System.Drawing.Size(550, 267);
            ((System.ComponentModel.ISupportInitialize)(this.ParticipantSign.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.abVariant.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rOrgSign.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rValuableReason.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rPartDeleted.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
