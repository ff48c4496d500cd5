/*
 * Computes how many more exams an oral workplace can take under the queue limit from
 * PreparationAuditoryVolumePolicy.
 */
using System;
using RBD.Client.Domain.Queryes;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;

namespace RBD.Client.Services.SeatingServices.Extensions
{
    public static class VoiceWorkPlaceExtensions
    {
        /// <summary>
        /// Кол-во доступных мест на устном рабочем месте
        /// </summary>
        public static int GetVoiceExamAvailableCount(this VoicePlaceEntity voiceWorkPlace)
        {
            // More assigned exams than the queue limit is treated as invalid and throws.
            if (voiceWorkPlace.PlaceExams.Count > PreparationAuditoryVolumePolicy.GetVoiceQueueCount())
                throw new ApplicationException("Кол-во экзаменов на устном рабочем месте превышает допустимое число");

            // Example: a limit of 4 and a VoiceExamCount of 1 leaves 3 free slots.
            return PreparationAuditoryVolumePolicy.GetVoiceQueueCount() - voiceWorkPlace.VoiceExamCount;
        }
    }
}
