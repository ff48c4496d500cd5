/*
 * Holds a queue number that is set once in the constructor.
 */
namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    public class VoiceExamQueue
    {
        public VoiceExamQueue(int number)
        {
            Number = number;
        }

        public int Number { get; private set; }
    }
}
