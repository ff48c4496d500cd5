/*
 * Redistributes voice exam places across a bunch's voice auditoriums, keeping each exam only in
 * the auditoriums that already held it. It records each auditorium's exam ids, clears all
 * appointments, then goes through the appointments in descending PlaceCount order. One place at a
 * time goes to the qualifying auditorium with the shortest queue for that exam. Singleton bunches
 * throw NotSupportedException.
 */
using System.Linq;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.Actions
{
    public class VoiceAppointerOptimizer : IAuditoriumBunchAction
    {
        /// <summary>
        /// The snapshot must be taken before clearing, or the exam ids would be gone.
        /// OrderByDescending is stable, so equal PlaceCounts keep their list order. First throws if
        /// no cached auditorium has both the exam and an empty place.
        /// </summary>
        public void Execute(AuditoriumBunch bunch)
        {
            //аудитории голосовых экзаменов
            var auditoriums = bunch.VoiceAuditoriums;

            //кэшируем
            var cached = auditoriums.Select(x => new {Auditorium = x, ExamGlobalIds = x.AppointmentExamGlobalIds.ToArray()}).ToArray();

            //обнулить
            auditoriums.Do(x => x.Appointments.Clear());
            
            //список голосований в порядке убывания количества назначаемых аудиторий (при прочих равных)
            foreach (var appoint in bunch.Appointments.OrderByDescending(x => x.PlaceCount))
            {
                //повторить столько раз сколько нужно аудиторий
                for (var i = appoint.PlaceCount; i > 0; i--)
                {
                    //выбрать аудиторию

                    var auditorium = cached.Where(x => x.ExamGlobalIds.Contains(appoint.VoiceExamGlobalId))
                        .Where(x => x.Auditorium.GetEmptyPlaces(appoint.VoiceExamGlobalId) > 0)
                        .OrderBy(x => x.Auditorium.CalculateQueueOnExam(appoint.VoiceExamGlobalId))
                                          .Select(x => x.Auditorium).First();

                    // The first place creates the appointment with one place, and later places for
                    // the same exam increment it. An auditorium picked three times for an exam
                    // ends with PlacesCount 3.
                    var any = auditorium.Appointments.FirstOrDefault(x => x.ExamGlobalId == appoint.VoiceExamGlobalId);
                    if (any == null)
                    {
                        auditorium.Appoint(appoint.VoiceExamGlobalId, false, 1);
                    }
                    else
                    {
                        any.PlacesCount = any.PlacesCount + 1;
                    }
                }
            }
        }

        public void Execute(AuditoriumBunchSingleton bunch)
        {
            throw new System.NotSupportedException();
        }
    }
}
