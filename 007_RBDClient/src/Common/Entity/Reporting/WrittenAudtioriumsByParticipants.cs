using System;
using RBD.Common.Enums;

namespace RBD.Client.Common.Entity.Reporting {
    /// <summary>
    /// Аудитории пункта приема экзамена (по участникам)
    /// </summary>
    public class WrittenAudtioriumsByParticipants {
        /// <summary>
        /// Код экзамена
        /// </summary>
        public int ExamGlobalId { get; set; }

        /// <summary>
        /// Дата проведения экзамена
        /// </summary>
        public string ExamDate { get; set; }

        /// <summary>
        /// Код учебного предмета
        /// </summary>
        public int SubjectCode { get; set; }

        /// <summary>
        /// Идентификатор участника экзамена
        /// </summary>
        public Guid ParticipantId { get; set; }

        /// <summary>
        /// признак резервного дня
        /// </summary>
        public bool IsPreparation { get; set; }

        /// <summary>
        /// Форма проведения экзамена
        /// </summary>
        public ExamForm ExamForm { get; set; }


        /// <summary>
        /// идентификатор аудитории
        /// </summary>
        public Guid AuditoriumId { get; set; }

        /// <summary>
        /// номер аудитории
        /// </summary>
        public string AuditoriumCode { get; set; }

        /// <summary>
        /// наименование аудитории
        /// </summary>
        public string AuditoriumName { get; set; }
    }
}
