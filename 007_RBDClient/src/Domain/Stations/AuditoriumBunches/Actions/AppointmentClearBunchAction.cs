using System.Linq;
using RBD.Client.Domain.Private.Queryes.Entities;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.Actions
{
    /// <summary>
    /// Удаление назначений
    /// Удаление назначения на письменный экзамен
    /// Удаление назначения на устный экзамен
    /// в связке с экзаменом на письменный 
    /// </summary>
    public class AppointmentClearBunchAction: IAuditoriumBunchAction
    {
        private readonly int[] _examGlobalIds;

        public AppointmentClearBunchAction(int[] examGlobalIds)
        {
            _examGlobalIds = examGlobalIds;
        }
        /// <summary>
        /// An exam id matches either side of a pair, so clearing a written exam also drops every
        /// oral pairing built on it.
        /// </summary>
        public void Execute(AuditoriumBunch bunch)
        {
            //назначения PlaceReservations
            bunch.Appointments.RemoveAll(x => _examGlobalIds.Contains(x.VoiceExamGlobalId) || _examGlobalIds.Contains(x.WrittenExamGlobalId));

            //назначения подготовительной аудитории
            bunch.PreparationAuditorium.Appointments.RemoveAll(x => _examGlobalIds.Contains(x.ExamGlobalId));

            //назначения письменной аудитории
            if (bunch.WithWritten)
            {
                bunch.WrittenAuditorium.Appointments.RemoveAll(x => _examGlobalIds.Contains(x.ExamGlobalId));
            }
            
            //назначения голосовых аудиторий
            foreach (var voiceAuditorium in bunch.VoiceAuditoriums)
            {
                voiceAuditorium.Appointments.RemoveAll(x => _examGlobalIds.Contains(x.ExamGlobalId));
            }
        }

        public void Execute(AuditoriumBunchSingleton bunch)
        {
            //назначения PlaceReservations
            bunch.Appointments.RemoveAll(x => _examGlobalIds.Contains(x.VoiceExamGlobalId) || _examGlobalIds.Contains(x.WrittenExamGlobalId));

            //назначения аудитории
            bunch.Auditorium.Appointments.RemoveAll(x => _examGlobalIds.Contains(x.ExamGlobalId));
        }
    }
}
