/*
 * Flat exam-history row whose dates and action type are held as preformatted strings.
 */
namespace RBD.Client.Forms.Controls.MVP.ParticipantExecutor
{
    public class ParticipantsExamHistoryEntity
    {
        public string HistoryDate { get; set; }
        public string ActionTypeString { get; set; }
        public string SubjectName { get; set; }
        public string ExamDate { get; set; }
    }
}
