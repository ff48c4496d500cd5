using System.Collections.Generic;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Services.SeatingServices;
using RBD.Common.Algorithms.Knapsack;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    /// <summary>
    /// Рабочее место устной части в аудитории: назначается на один экзамен (AppointOnExam), затем
    /// принимает очередь участников этого экзамена — по одному VoiceExam на каждого (AddExam).
    /// </summary>
    public class VoicePlaceEntity : PlaceEntity, IVolumeObj
    {
        public VoicePlaceEntity(StationAuditoriumEntity auditorium)
            : base(auditorium)
        {
            PlaceExams = new List<VoiceExam>();
        }

        /// <summary>
        /// Экзамен, на который назначено место (0 — не назначено).
        /// </summary>
        public int ExamGlobalId { get; private set; }

        public bool IsAppointed
        {
            get { return ExamGlobalId != 0; }
        }

        /// <summary>
        /// Очередь места: элемент на каждого участника, номер в очереди — позиция в списке.
        /// </summary>
        public List<VoiceExam> PlaceExams { get; private set; }

        public int VoiceExamCount
        {
            get { return PlaceExams.Count; }
        }

        /// <summary>
        /// Сколько мест подготовки занимает рабочее место: по одному на участника в его очереди.
        /// </summary>
        public int Capacity
        {
            get { return VoiceExamCount; }
        }

        public bool IsEmpty
        {
            get { return VoiceExamCount == 0; }
        }

        public void AppointOnExam(int examGlobalId)
        {
            ExamGlobalId = examGlobalId;
        }

        /// <summary>
        /// Ещё один участник экзамена места в очередь.
        /// </summary>
        public void AddExam()
        {
            PlaceExams.Add(new VoiceExam(ExamGlobalId));
        }
    }
}
