/*
 * Creates numbered queues for voice exams and hands out free places from them. Setup picks one
 * group of training auditoriums sized by the voice auditorium count, then creates enough queues
 * for all participants. Each queue pairs the shared voice auditoriums with that training group.
 * Callers take vacancy places until done, then read all appointed places.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Queryes.Entities;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments {
    public class VoiceExamQueueManager : IDisposable {
        private IAuditoriumDivisor _trainingAuditoriumDivisor;
        readonly List<StationAuditoriumEntity> _trainingAuditoriums;
        readonly List<StationAuditoriumEntity> _voiceAuditoriums;

        public List<VoiceExamQueue> Queues { get; private set; }

        public VoiceExamQueueManager(IEnumerable<StationAuditoriumEntity> trainingAuditoriums, IEnumerable<StationAuditoriumEntity> voiceAuditoriums) {
            Queues = new List<VoiceExamQueue>();
            // Both lists are copied, so later changes to the passed sequences do not reach the
            // queues.
            _trainingAuditoriums = new List<StationAuditoriumEntity>(trainingAuditoriums);
            _voiceAuditoriums = new List<StationAuditoriumEntity>(voiceAuditoriums);
        }

        private int VoiceAuditoriumCount { get { return _voiceAuditoriums.Count; } }

        public void Setup(int participantQwont) {
            _trainingAuditoriumDivisor = new AuditoriumDivisorSimple(_trainingAuditoriums);
            _trainingAuditoriumDivisor.Divide(VoiceAuditoriumCount);
            // The queue count is participants divided by voice auditoriums, rounded up: 25 and 4
            // give 7 queues. Zero voice auditoriums throws DivideByZeroException. Queues is not
            // cleared, so another Setup appends further queues.
            var queueQount = (int)Math.Ceiling((decimal)participantQwont / VoiceAuditoriumCount);
            CreateQueues(queueQount);
        }

        public IEnumerable<AuditoriumAppointEntity> GetAppointmentPlaces(){
            // The query is deferred: it reads Queues when enumerated and fails after Dispose.
            return 
                from queue in Queues let places = queue.AppointmentPlaces 
                from place in places 
                select place;
        }

        private void CreateQueues(int queueQount) {
            for (int i = 1; i <= queueQount; i++) {
                var queue = CreateQueueByNumber(i);
                Queues.Add(queue);
            }
        }

        public VacancyPlaces GetVacancyPlaces() {
            // Throws InvalidOperationException when no queue has vacancies.
            return Queues.OrderBy(x => x.Number).First(x => x.HasVacancyPlaces()).GetVacancyPlaces();
        }

        private VoiceExamQueue CreateQueueByNumber(int number) {
            var auditoriumSet = _trainingAuditoriumDivisor.GetAuditoriumGroupByQueue(number);
            return new VoiceExamQueue(number, _voiceAuditoriums, auditoriumSet);
        }

        public void Dispose() {
            // The queues are only released, not disposed one by one.
            Queues = null;
            _trainingAuditoriumDivisor = null;
        }
    }
}
