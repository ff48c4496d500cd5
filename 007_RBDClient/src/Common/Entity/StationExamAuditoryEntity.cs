using System;

namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// The Auditorium field names the room itself, while StationExamAuditory names that room's use
    /// on a particular exam; the two ids are separate values.
    /// </summary>
    public class StationExamAuditoryEntity
    {
        /// <summary>
        /// Вместимость аудитории на экзамене.
        /// </summary>
        public int PlacesCount { get; set; }

        /// <summary>
        /// Название предмета.
        /// </summary>
        public String SubjectName { get; set; }

        /// <summary>
        /// Код аудитории экзамена.
        /// </summary>
        public Guid StationExamAuditory { get; set; }

        /// <summary>
        /// Код аудитории изделия.
        /// </summary>
        public Guid Auditorium { get; set; }
    }
}
