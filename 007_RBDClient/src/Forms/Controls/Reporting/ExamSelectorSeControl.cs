using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.Reporting
{
    /// <summary>
    /// Exam picker of the special-conditions report (K-12): ExamSelectorControl that also gives
    /// the chosen exam's date.
    /// </summary>
    public class ExamSelectorSeControl : ExamSelectorControl, MVP.IExamSelectorSeControl
    {
        /// <summary>
        /// Date of the chosen exam, or null
        /// </summary>
        public string SelectedExamDate
        {
            get
            {
                if (!SelectedExam.HasValue) return null;
                var exam = DatExams.Find(SelectedExam.Value);
                return exam == null ? null : exam.ExamDate;
            }
        }
    }
}
