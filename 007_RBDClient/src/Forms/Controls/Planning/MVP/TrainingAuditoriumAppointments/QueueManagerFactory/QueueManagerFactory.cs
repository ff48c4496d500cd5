/*
 * Builds the voice exam queue manager from an auditorium manager, pairing its appointed voice
 * auditoriums with the minimal set of training auditoriums it returns.
 */
using RBD.Client.Domain.Queryes.Entities;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments.QueueManagerFactory {
    public static class QueueManagerFactory {

        public static VoiceExamQueueManager CreateManager(AuditoriumManager auditoriumManager) {
            // Only the minimizing variant exists, so every manager is built this way.
            return CreateMinimizeAuditoriumManager(auditoriumManager);
        }

        private static VoiceExamQueueManager CreateMinimizeAuditoriumManager(AuditoriumManager auditoriumManager) {
            var voiceAudiroiums = auditoriumManager.AppointVoiceAuditoriums;
            var trainingAuditoriums = auditoriumManager.GetMinAppointTrainingAuditoriums();
            return new VoiceExamQueueManager(trainingAuditoriums, voiceAudiroiums);
        }
    }
}
