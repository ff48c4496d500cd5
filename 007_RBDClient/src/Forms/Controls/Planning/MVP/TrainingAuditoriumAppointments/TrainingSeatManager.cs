/*
 * Seats participant groups into auditorium places queue by queue. RunSeat sizes the queues from
 * the participant count, then repeatedly takes the free places of the lowest-numbered queue that
 * has vacancies. It asks the participant manager for a group that fits those places and their
 * neighbours and fills free places with it. At the end it collects the places of every queue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments.QueueManagerFactory;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments {
    public class TrainingSeatManager : IDisposable {
        private ParticipantManager _participantManager;
        private VoiceExamQueueManager _queueManager;

        public TrainingSeatManager(AuditoriumManager auditoriumManager, IEnumerable<ParticipantGroup> participantGroups) {
            _participantManager = new ParticipantManager(participantGroups);
            _queueManager = QueueManagerFactory.QueueManagerFactory.CreateManager(auditoriumManager);
        }

        public AuditoriumAppointEntity[] RunSeat() {
            // Setup must run first, because it creates the queues the loop draws from.
            _queueManager.Setup(_participantManager.ParticipantCount);
            while (!_participantManager.IsEmpty) {
                // Throws InvalidOperationException if no queue has vacancies while participants
                // remain.
                var places = _queueManager.GetVacancyPlaces();
                var participantGroup = _participantManager.GetGroup(places.Neighborhood, places.Places.Count);
                SeatParticipantGroup(places, participantGroup);
            }
            return _queueManager.GetAppointmentPlaces().ToArray();
        }

        private void SeatParticipantGroup(VacancyPlaces places, ParticipantGroup participantGroup) {
            // Each of the group's Qwont seats goes to the first place whose IsEmpty is true at
            // that moment. If none is left, First throws.
            for (int i = 1; i <= participantGroup.Qwont; i++) {
                var audPlace = places.Places.First(x => x.IsEmpty);
                audPlace.SeatParticipant(participantGroup.Participant, participantGroup.ExamGlobalId);
            }
        }

        public void Dispose() {
            // A second Dispose throws, because the queue manager is null after the first.
            _participantManager = null;
            _queueManager.Dispose();
            _queueManager = null;
        }
    }

    public class VacancyPlaces {
        public List<AuditoriumAppointEntity> Places { get; private set; }
        public List<AbstractParticipant> Neighborhood { get; private set; }
        public VacancyPlaces(IEnumerable<AuditoriumAppointEntity> places, IEnumerable<AbstractParticipant> neighborhood) {
            // Both sequences are copied into new lists, but the elements themselves are shared.
            Places = new List<AuditoriumAppointEntity>(places);
            Neighborhood = new List<AbstractParticipant>(neighborhood);
        }
    }
}
