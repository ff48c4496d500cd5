/*
 * Selector exposing a date string and a nullable exam together.
 */
namespace RBD.Client.Forms.Controls.Reporting.MVP
{
    public interface IExamSelectorExControl
    {
        string SelectedExamDate { get; }
        int? SelectedExam { get; }
    }
}
