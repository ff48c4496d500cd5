/*
 * Selector with the same shape: a date string and a nullable exam.
 */
namespace RBD.Client.Forms.Controls.Reporting.MVP
{
    public interface IExamSelectorSeControl
    {
        string SelectedExamDate { get; }
        int? SelectedExam { get; }
    }
}
