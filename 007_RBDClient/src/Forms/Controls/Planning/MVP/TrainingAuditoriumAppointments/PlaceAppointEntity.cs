/*
 * Models one seat assignment in an auditorium: the voice work place, its queue position, the exam
 * and the participant seated there. The bunch subclass adds the written and preparation places and
 * the bunch they belong to.
 */
using RBD.Common.Enums;
using RBD.Client.Domain.Stations.AuditoriumBunches;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    public class PlaceAppointEntity
    {
        public PlaceEntity VoiceWorkPlace { get; set; }
        public int Queue { get; set; }
        public ParticipantOnExamDto Participant { get; private set; }
        public int ExamGlobalId { get; set; }
        /// <summary>
        /// Reads through VoiceWorkPlace and its Auditorium, so it throws if either one is null.
        /// </summary>
        public System.Guid AuditoriumId { get { return VoiceWorkPlace.Auditorium.AuditoriumId; } }
        public LimitPotencial LimitPotencial { get; set; }

        /// <summary>
        /// Participant can be set only through SeatParticipant, so a place stays empty until it is
        /// called with a non-null participant.
        /// </summary>
        public bool IsEmpty { get { return Participant == null; } }

        public void SeatParticipant(ParticipantOnExamDto participant)
        {
            Participant = participant;
        }
    }

    public class BunchPlaceAppointEntity : PlaceAppointEntity
    {
        public PlaceEntity WrittentWorkPlace { get; set; }
        public PlaceEntity PreparationWorkPlace { get; set; }
        public AuditoriumBunchBase Bunch { get; set; }
    }
}
