/*
 * Holds an exam's global id, set in the constructor and read-only afterwards.
 */
namespace RBD.Client.Services.SeatingServices
{
    public class VoiceExam
    {
        public VoiceExam(int examGlobalId)
        {
            ExamGlobalId = examGlobalId;
        }

        public int ExamGlobalId { get; private set; }
    }
}
