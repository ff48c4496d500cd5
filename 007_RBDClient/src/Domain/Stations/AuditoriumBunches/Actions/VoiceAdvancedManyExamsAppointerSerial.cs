using System.Linq;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.Actions
{

    /// <summary>
    /// Spreads sittings over voice rooms one place at a time, largest sittings first, each place
    /// going to the largest room with space left.
    /// </summary>
    public class VoiceAdvancedManyExamsAppointerSerial : IAuditoriumBunchAction
    {
        public void Execute(AuditoriumBunch bunch)
        {
            var auditoriums = bunch.VoiceAuditoriums;      //аудитории голосовых экзаменов

            // Returns early when there are no sittings, so rooms stay as they are.
            if (!bunch.Appointments.Any()) return;

            foreach (var appoint in bunch.Appointments.OrderByDescending(x => x.PlaceCount))                 //список голосований в порядке убывания количества назначаемых аудиторий (при прочих равных)
                for (var i = appoint.PlaceCount; i > 0; i--)                                                //повторить столько раз сколько нужно аудиторий
                {
                    // First throws when no room has a free place left for the exam.
                    var auditorium = auditoriums.Where(x => x.GetEmptyPlaces(appoint.VoiceExamGlobalId)>0).OrderByDescending(x => x.VoiceVolume).First();  //встретившаяся с наибольшим размером
                    var any = auditorium.Appointments.FirstOrDefault(x => x.ExamGlobalId == appoint.VoiceExamGlobalId);        //есть ли уже такой экзамен в симуляции?
                    if (any == null)
                    {
                        auditorium.Appoint(appoint.VoiceExamGlobalId, false, 1);                            //ассоциировать голосование с аудиторией
                    }
                    else
                    {
                        // Adds one place to the existing entry instead of creating a second entry
                        // for the same exam.
                        any.PlacesCount = any.PlacesCount + 1;
                    }
                }
        }

        public void Execute(AuditoriumBunchSingleton bunch)
        {
            throw new System.NotSupportedException();
        }
    }
}
