/*
 * Builds seat assignments for an auditorium bunch by pairing each exam at each voice work place
 * with the next preparation place and, if the bunch has one, the next written place. Both Execute
 * overloads are iterators, so nothing runs until the result is enumerated. The place queues are
 * rebuilt on each enumeration. The singleton overload yields one assignment that has no
 * preparation or written place.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.AuditoriumEntityActions;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;
using RBD.Client.Services.SeatingServices;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.Collectors
{
    public class PlacesBunchCollector : IAuditoriumBunchCollector<IEnumerable<BunchPlaceAppointEntity>>
    {

        public IEnumerable<BunchPlaceAppointEntity> Execute(AuditoriumBunch bunch)
        {
            // Places are dequeued once per exam, not once per voice place. If the preparation
            // auditorium has fewer places than there are exams across all voice places, Dequeue
            // throws InvalidOperationException partway through enumeration.
            var preparationPlaceQueue = new Queue<PlaceEntity>(bunch.PreparationAuditorium.GetAllPlaces());
            // This is read only when the bunch has a written part.
            var writtenPlacesQueue = bunch.WithWritten
                ? new Queue<PlaceEntity>(bunch.WrittenAuditorium.GetAllPlaces())
                : null;
            foreach (StationAuditoriumEntity auditorium in bunch.VoiceAuditoriums)
            {
                VoicePlaceEntity[] voicePlaces = auditorium.Collect(new VoicePlacesRealyPlacesAuditoriumCollector()).ToArray();
                foreach (var voiceWorkPlace in voicePlaces)
                {
                    foreach (VoiceExam exam in voiceWorkPlace.PlaceExams)
                    {
                        // Queue is the exam's 1-based position in the place's own list, found with
                        // IndexOf. For example, the second exam listed gives 2.
                        yield
                            return
                                new BunchPlaceAppointEntity
                                    {
                                        VoiceWorkPlace = voiceWorkPlace,
                                        PreparationWorkPlace = preparationPlaceQueue.Dequeue(),
                                        WrittentWorkPlace = writtenPlacesQueue != null ? writtenPlacesQueue.Dequeue() : null,
                                        LimitPotencial = bunch.LimitPotencial,
                                        ExamGlobalId = exam.ExamGlobalId,
                                        Queue = voiceWorkPlace.PlaceExams.IndexOf(exam) + 1,
                                        Bunch = bunch
                                    };
                    }
                }
            }
        }

        public IEnumerable<BunchPlaceAppointEntity> Execute(AuditoriumBunchSingleton bunch)
        {
            VoicePlaceEntity[] voicePlaces =
                bunch.Auditorium.Collect(new VoicePlacesRealyPlacesAuditoriumCollector()).ToArray();
            // First throws InvalidOperationException if no voice place has an exam. The assignment
            // takes the place's own ExamGlobalId rather than an entry from PlaceExams.
            VoicePlaceEntity voiceWorkPlace = voicePlaces.First(x => x.PlaceExams.Any());
            yield
                return
                    new BunchPlaceAppointEntity
                        {
                            VoiceWorkPlace = voiceWorkPlace,
                            LimitPotencial = bunch.LimitPotencial,
                            ExamGlobalId = voiceWorkPlace.ExamGlobalId,
                            Queue = 1,
                            Bunch = bunch
                        };
        }
    }
}
