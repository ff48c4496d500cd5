/*
 * Selector exposing only the chosen exam date, as a string.
 */
namespace RBD.Client.Forms.Controls.Reporting.MVP
{
    public interface IOpusExamDateSelectorControl
    {
        string SelectedExamDate { get; }
    }
}
