/*
 * Filter dialog for report K-07, which picks one exam through ExamSelectorControl.
 */
using RBD.Client.Forms.Controls.Reporting;
using RBD.Client.Forms.Reporting.MVP;

namespace RBD.Client.Forms.Reporting
{
    /// <summary>
    /// K-07 filter (ITotalReport): the exam (stage, subject, date).
    /// </summary>
    public class TotalReportDialog : ReportFilterDialog, ITotalReport
    {
        private readonly ExamSelectorControl _examSelector;

        public TotalReportDialog()
        {
            Text = "К-07 Общий отчет";
            _examSelector = AddRow(string.Empty, new ExamSelectorControl { Height = 140 });
            _examSelector.Init();
            // SelectedExam stays null until the selector raises OnSelect, and the dialog never
            // reads it back from the control.
            _examSelector.OnSelect += () => SelectedExam = _examSelector.SelectedExam;
        }

        public int? SelectedExam { get; set; }
    }
}
