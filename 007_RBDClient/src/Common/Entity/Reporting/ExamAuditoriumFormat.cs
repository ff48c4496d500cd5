using System;
using RBD.Common.Enums;

namespace RBD.Client.Common.Entity.Reporting {
    /// <summary>
    /// Форма экзамена и формат аудиторий на экзамене
    /// </summary>
    public class ExamAuditoriumFormat {
        /// <summary>
        /// Идентификатор пункта приема экзамена
        /// </summary>
        public Guid StationId { get; set; }

        /// <summary>
        /// Код экзамена
        /// </summary>
        public int ExamGlobalId { get; set; }

        /// <summary>
        /// Идентификатор аудитории
        /// </summary>
        public Guid AuditoriumId { get; set; }

        /// <summary>
        /// Код формата аудитории
        /// </summary>
        public ExamFormatCode ExamFormatCode { get; set; }

        /// <summary>
        /// Лимитный потенциал (мест) участников по распределению под руку
        /// </summary>
        public int LimitPotencial { get; set; }

        /// <summary>
        /// Количество мест участников в аудитории
        /// </summary>
        public int PlacesCount { get; set; }
    }
}
