using System;

namespace RBD.Client.Common.Entity.Reporting {
    /// <summary>
    /// Назначенные члены ГЭК
    /// </summary>
    public class StationsReportWorkersItem {
        /// <summary>
        /// Ппункт приема экзамена.
        /// </summary>
        public Guid StationId { get; set; }
        /// <summary>
        /// Код экзамена.
        /// </summary>
        public Int32 ExamGlobalId { get; set; }
        /// <summary>
        /// Дата экзамена.
        /// </summary>
        public string ExamDate { get; set; }

        /// <summary>
        /// Код должности работника ППЭ.
        /// </summary>
        public Int32 PositionCode { get; set; }
        /// <summary>
        /// Фамилия работника ППЭ.
        /// </summary>
        public string Surname { get; set; }
        /// <summary>
        /// Имя работника ППЭ.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Отчество работника ППЭ.
        /// </summary>
        public string SecondName { get; set; }
    }
}
