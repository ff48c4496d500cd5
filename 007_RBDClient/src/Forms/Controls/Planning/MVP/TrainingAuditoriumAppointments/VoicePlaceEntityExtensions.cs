/*
 * Gets the ExamGlobalId of a voice place's first PlaceExams entry, or 0 when the place has no
 * exams.
 */
using System.Linq;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    public static class VoicePlaceEntityExtensions
    {
        public static int GetExamGlobalId(this VoicePlaceEntity place)
        {
            if (place.PlaceExams.Any())
            {
                return place.PlaceExams.First().ExamGlobalId;
            }
            else
                return 0;
        }
    }
}
