using System;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments
{
    /// <summary>
    /// Строка таблицы аудиторий окна группы аудиторий устного экзамена (не связана с базой).
    /// Аудитория занята, если на нее назначены письменные экзамены или она входит в другую группу.
    /// </summary>
    public class StationAuditoriumItem
    {
        public Guid AuditoriumId { get; set; }

        public string AuditoriumCode { get; set; }

        public string AuditoriumName { get; set; }

        public ExamForm ExamForm { get; set; }

        public string ExamFormName
        {
            get { return ExamForm.GetDescription(); }
        }

        public LimitPotencial LimitPotencial { get; set; }

        public string LimitPotencialName
        {
            get { return LimitPotencial.GetDescription(); }
        }

        /// <summary>
        /// Специализации аудитории
        /// </summary>
        public string Specializations { get; set; }

        /// <summary>
        /// Вместимость: рабочих мест для устной аудитории, мест для остальных
        /// </summary>
        public int Volume { get; set; }

        /// <summary>
        /// Предметы письменных экзаменов, назначенных в аудиторию (null — не назначены)
        /// </summary>
        public string WrittenExamAppoints { get; set; }

        /// <summary>
        /// Группа, в которую аудитория уже входит (null — не входит)
        /// </summary>
        public string OtherGroupName { get; set; }

        /// <summary>
        /// Почему аудиторию нельзя выбрать; пусто — аудитория свободна
        /// </summary>
        public string BuzyDescription
        {
            get
            {
                if (!string.IsNullOrEmpty(OtherGroupName))
                {
                    return string.Format("Входит в группу \"{0}\"", OtherGroupName);
                }
                if (!string.IsNullOrEmpty(WrittenExamAppoints))
                {
                    return string.Format("Назначены письменные экзамены: {0}", WrittenExamAppoints);
                }
                return string.Empty;
            }
        }
    }
}
