/*
 * Lets the user pick one exam from a list of exam ids, with one button per exam. On Load the
 * buttons from the designer are replaced by buttons built from ExamIds, and the window height is
 * then fitted to them. Each button closes the dialog with OK and stores its exam id in
 * SelectetExamId, which stays 0 if the window is closed any other way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.Planning.SeatingGve
{
    public partial class SeatingGveChooseExamDialog : RBD.Client.Forms.FormCommon.RbdForm
    {
        public int[] ExamIds;

        public SeatingGveChooseExamDialog(int[] examIds)
        {
            InitializeComponent();
            this.ExamIds = examIds;
            this.Load += new EventHandler(Form1_Load);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            CreateButtons(this.ExamIds);
            SetupClientSize();
        }

        private void SetupClientSize()
        {
            var width = this.ClientSize.Width;
            // The height is the sum of the buttons' heights, so three exams give 3 × 34 = 102
            // pixels, and if no id resolves the height is 0.
            var height = this.Controls.Cast<System.Windows.Forms.Control>().Sum(control => control.Height);
            this.ClientSize = new System.Drawing.Size(width, height);
        }

        private void CreateButtons(IEnumerable<int> examIds)
        {
            this.Controls.Clear();

            foreach (var examId in examIds)
            {
                // Ids with no exam record get no button, so the list can be shorter than ExamIds.
                var exam = DatExams.TryFind(examId);

                if (exam == null)
                {
                    continue;
                }

                var button = new DevExpress.XtraEditors.SimpleButton
                {
                    Name = string.Format("exam{0}SimpleButton", examId), 
                    Text = exam.SubjectCode.SubjectCodeName,
                    Height = 34,
                    Dock = System.Windows.Forms.DockStyle.Top,
                    Tag = examId,
                    DialogResult = System.Windows.Forms.DialogResult.OK,
                };

                button.Click += new EventHandler(button_Click);
                this.Controls.Add(button);
                // Moving each new button to index 0 makes it dock last, so with DockStyle.Top the
                // buttons appear from top to bottom in the order of ExamIds.
                this.Controls.SetChildIndex(button, 0);
            }
        }

        public int SelectetExamId
        {
            get;
            private set;
        }

        private void button_Click(object sender, EventArgs e)
        {
            // The id is read back from the Tag set when the button was built; the button's
            // DialogResult then closes the form with OK.
            this.SelectetExamId = Convert.ToInt32((sender as DevExpress.XtraEditors.SimpleButton).Tag);
        }
    }
}
