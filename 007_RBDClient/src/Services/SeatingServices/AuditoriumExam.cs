using System;
using RBD.Common.Enums;

namespace RBD.Client.Services.SeatingServices
{
    public class AuditoriumExam
    {
        /// <summary>
        /// Идентификатор аудитории
        /// </summary>
        public Guid AuditoriumId { get; set; }

        /// <summary>
        /// Глобальный идентификатор экзамена
        /// </summary>
        public int ExamGlobalId { get; set; }

        /// <summary>
        /// Количество распределяемых мест
        /// </summary>
        public int PlaceCount { get; set; }

        /// <summary>
        /// Статус подготовки
        /// </summary>
        public bool IsPreparation { get; set; }

        /// <summary>
        /// Capability of the room; only rooms of the same capability as the workplace are used when
        /// limits apply.
        /// </summary>
        public LimitPotencial LimitPotencial { get; set; }
    }
}
