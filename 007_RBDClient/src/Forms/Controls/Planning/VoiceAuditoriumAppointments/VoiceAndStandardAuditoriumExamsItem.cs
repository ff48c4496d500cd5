namespace RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments
{
    /// <summary>
    /// Письменный экзамен ППЭ в карточке группы аудиторий: сколько мест группы на него назначено
    /// и отмечен ли он.
    /// </summary>
    public class VoiceAndStandardAuditoriumExamsItem
    {
        public int ExamGlobalId { get; set; }

        public int SubjectCode { get; set; }

        public string SubjectCodeName { get; set; }

        /// <summary>
        /// Назначено мест в аудиториях группы
        /// </summary>
        public int AppliedAuditoriumsPlacesCount { get; set; }

        /// <summary>
        /// Экзамен отмечен (на него назначены места)
        /// </summary>
        public bool Choose { get; set; }
    }
}
