/*
 * Exposes the selected exam as a nullable int.
 */
namespace RBD.Client.Forms.Controls.Reporting.MVP
{
    public interface IExamSelectorControl
    {
        int? SelectedExam { get; }
    }
}
