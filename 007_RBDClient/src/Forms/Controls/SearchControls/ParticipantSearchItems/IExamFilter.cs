/*
 * Lets a search item receive a ParticipantSearchExamFilter. The property is write-only.
 */
namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems
{
    public interface IExamFilter
    {
        ParticipantSearchExamFilter ExamFilter { set; }
    }
}
