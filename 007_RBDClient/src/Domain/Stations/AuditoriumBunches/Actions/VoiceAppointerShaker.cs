/*
 * Evens out each voice exam's queue across the bunch's voice auditoriums that already hold an
 * appointment. For each distinct exam id found there, it moves one place at a time from the
 * auditorium with the longest queue for that exam to the one with the shortest. It stops when only
 * one auditorium qualifies or when the gap is no longer above one.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Domain.Stations.Extensions;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.Actions
{
    public class VoiceAppointerShaker : IAuditoriumBunchAction
    {
        public void Execute(AuditoriumBunch bunch)
        {
            // Auditoriums with no appointment at all are left out from the start, so shaking never
            // spreads an exam into them.
            var auditoriums = bunch.VoiceAuditoriums.Where(x => x.IsAppointmentAny).ToArray();

            foreach (var examGlobalId in GetVoiceExamIds(auditoriums).Distinct())
                while (true)
                {
                    // An auditorium qualifies if it already has the exam or still has an empty
                    // place for it. The list is sorted again on each pass because every move
                    // changes the queues.
                    var auditoriumsByExam = auditoriums.Where(x => x.AppointmentExamGlobalIds.Contains(examGlobalId) || x.GetEmptyPlaces(examGlobalId) > 0)
                        .OrderBy(x => x.CalculateQueueOnExam(examGlobalId)).ToArray();

                    // With a single qualifying auditorium there is nothing to balance against.
                    if (auditoriumsByExam.Count() == 1) break;

                    var min = auditoriumsByExam.First();
                    var max = auditoriumsByExam.Last();

                    // A gap of 3 between the longest and shortest queues triggers a move, while a
                    // gap of 1 ends the loop for this exam.
                    if (max.CalculateQueueOnExam(examGlobalId) - min.CalculateQueueOnExam(examGlobalId) > 1)
                    {
                        min.AddAppointExam(examGlobalId, 1);
                        max.AddAppointExam(examGlobalId, -1);
                    }
                    else
                    {
                        break;
                    }
                }
        }

        public void Execute(AuditoriumBunchSingleton bunch)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Yields one id per appointment, so ids can repeat, and the caller removes the repeats
        /// with Distinct.
        /// </summary>
        private IEnumerable<int> GetVoiceExamIds(IEnumerable<StationAuditoriumEntity> auditoriums)
        {
            foreach (var auditorium in auditoriums)
                foreach (var appointment in auditorium.Appointments)
                {
                    yield return appointment.ExamGlobalId;
                }
        }
    }
}
