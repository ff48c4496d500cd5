/*
 * Specializes the exam date selection control so that a date chosen in one check box is mirrored
 * onto other boxes showing the same text, and checked boxes are painted with the base control's
 * SelectedColor.
 */
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors;

namespace RBD.Client.Forms.Controls.Planning
{
    public class ExamDateMainControlMulti : ExamDateMainControl
    {
        private IContainer components = null;

        public ExamDateMainControlMulti()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Checks and highlights each still-unchecked box whose text equals examDate; boxes already
        /// checked are left as they are, colour included.
        /// </summary>
        protected override void CheckAllDate(string examDate)
        {
            foreach (var checkEdit in CheckEdits)
            {
                if (checkEdit.Checked == false && checkEdit.Text == examDate)
                {
                    checkEdit.Checked = true;
                    checkEdit.BackColor = SelectedColor;
                }
            }
        }

        protected override void CheckExam(CheckEdit edit)
        {
            // Copies edit's new state to the first other box with the same text whose state
            // differs; only that one box is changed per call.
            var firstOrDefault = CheckEdits.Where(x => x.Text == edit.Text).FirstOrDefault(x => x.Checked != edit.Checked);
            if (firstOrDefault != null)
                firstOrDefault.Checked = edit.Checked;
            
            edit.BackColor = edit.Checked ? SelectedColor : System.Drawing.Color.Transparent;
        }

        protected override void Dispose(bool disposing)
        {
            // ReSharper disable once InvertIf
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ExamDateMainControlMulti
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(435, 503);
            this.DisplayButtonVisible = true;
            this.Name = "ExamDateMainControlMulti";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
