/*
 * Holds a participant count tied to one exam and one participant. Minus lowers this group's Qwont
 * in place and returns a new group holding the amount taken, or throws ArgumentException if too
 * few remain.
 */
using System;



namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    public class ParticipantGroup
    {
        public int ExamGlobalId { get; set; }
        
        public AbstractParticipant Participant { get; set; }
        
        public int Qwont { get; set; }

        public ParticipantGroup Minus(int qwont)
        {
            if (Qwont < qwont) throw new ArgumentException("Недостаточное кол-во");
            Qwont -= qwont;
            return new ParticipantGroup
                       {
                           ExamGlobalId = ExamGlobalId,
                           Participant = Participant,
                           Qwont = qwont
                       };
        }
    }
}
