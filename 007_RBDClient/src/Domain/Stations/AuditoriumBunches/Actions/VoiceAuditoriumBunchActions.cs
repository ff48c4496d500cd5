/*
 * Seats the people of a voice exam appointment into voice auditoriums one person at a time. Both
 * appointers take only the first appointment of the bunch. For each of its PlaceCount people they
 * pick the least-queued auditorium that still has free places for that exam, then either create an
 * appointment there or raise its place count. The two classes run the same loop; the uniform one
 * reads VoiceAuditoriums into a local once.
 */
using System;
using System.Linq;
using RBD.Client.Domain.Stations.Entities;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.Actions
{
    /// <summary>
    /// Рассадка устной экзаменационной работы,
    /// экзаменуемым массы участников выбирается
    /// самая пустая аудитория,
    /// которая не заполнилась
    /// </summary>
    public class VoiceAdvancedSingleAppointer : IAuditoriumBunchAction
    {
        public void Execute(AuditoriumBunch bunch)
        {
            // Only the first appointment is seated; an empty list leaves the bunch untouched.
            var appoint = bunch.Appointments.FirstOrDefault();
            if (appoint != null)
            {
                int peopleToInitialize = appoint.PlaceCount;

                // Seating one person per pass re-evaluates the free-place filter and the queue
                // ordering after every placement. A PlaceCount of zero or less skips the loop.
                while (peopleToInitialize > 0)
                {
                    // First throws when people remain but no voice auditorium has free places for
                    // the exam. Among equal queues, OrderBy keeps the VoiceAuditoriums order.
                    StationAuditoriumEntity entityForAppointment = bunch.VoiceAuditoriums
                        .Where(x => x.GetEmptyPlaces(appoint.VoiceExamGlobalId) > 0)
                        .OrderBy(x => x.CalculateQueueOnExam(appoint.VoiceExamGlobalId)).First();

                    var existAppointmentOnThisAudOnThisExam = entityForAppointment.Appointments
                        .FirstOrDefault(x => x.ExamGlobalId == appoint.VoiceExamGlobalId);
                    // Either way the chosen auditorium takes exactly one more person: with no
                    // appointment for this exam yet, Appoint is called with a count of 1;
                    // otherwise the existing appointment's PlacesCount grows by one.
                    if (existAppointmentOnThisAudOnThisExam == null)
                    {
                        entityForAppointment.Appoint(appoint.VoiceExamGlobalId, false, 1, true, 0);
                    }
                    else
                    {
                        existAppointmentOnThisAudOnThisExam.PlacesCount++;
                    }

                    peopleToInitialize--;
                }
            }
        }

        public void Execute(AuditoriumBunchSingleton bunch)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Рассадка устной экзаменационной работы
    /// </summary>
    public class VoiceUniformAppointer : IAuditoriumBunchAction
    {
        public void Execute(AuditoriumBunch bunch)
        {
            // Read once, so every pass filters the same sequence object.
            var voiceAuditoriums = bunch.VoiceAuditoriums;

            var appoint = bunch.Appointments.FirstOrDefault();
            if (appoint != null)
            {
                int peopleToInitialize = appoint.PlaceCount;

                while (peopleToInitialize > 0)
                {
                    StationAuditoriumEntity entityForAppointment = voiceAuditoriums
                        .Where(x => x.GetEmptyPlaces(appoint.VoiceExamGlobalId) > 0)
                        .OrderBy(x => x.CalculateQueueOnExam(appoint.VoiceExamGlobalId)).First();

                    var existAppointmentOnThisAudOnThisExam = entityForAppointment.Appointments
                        .FirstOrDefault(x => x.ExamGlobalId == appoint.VoiceExamGlobalId);
                    if (existAppointmentOnThisAudOnThisExam == null)
                    {
                        entityForAppointment.Appoint(appoint.VoiceExamGlobalId, false, 1, true, 0);
                    }
                    else
                    {
                        existAppointmentOnThisAudOnThisExam.PlacesCount++;
                    }

                    peopleToInitialize--;
                }
            }
        }

        public void Execute(AuditoriumBunchSingleton bunch)
        {
            throw new NotImplementedException();
        }
    }
}
