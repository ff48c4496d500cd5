namespace RBD.Client.Common.Entity
{
    using System;

    using RBD.Client.Domain;

    /// <summary>
    /// Класс для сводки по ГЭК
    /// </summary>
    public class StationSheduleEntity
    {
        /// <summary>
        /// Gets or sets Идентификатор
        /// </summary>
        public Guid StationID { get; set; }

        /// <summary>
        /// Gets or sets Код теста
        /// </summary>
        public int ExamGlobalID { get; set; }

        /// <summary>
        /// Gets or sets Код ППЭ (ГИА)
        /// </summary>
        public int StationCode { get; set; }

        /// <summary>
        /// Gets or sets Наименование ППЭ
        /// </summary>
        public string StationName { get; set; }

        /// <summary>
        /// Gets or sets Количество участников из всех школ
        /// </summary>
        public int Participants { get; set; }

        /// <summary>
        /// Gets or sets Количество посадочных мест
        /// </summary>
        public int Seats { get; set; }

        /// <summary>
        /// Gets or sets Количество аудиторий
        /// </summary>
        public int Classrooms { get; set; }

        /// <summary>
        /// Gets or sets WorkerOnExam
        /// </summary>
        public int WorkerOnExam { get; set; }

        /// <summary>
        /// Gets or sets WorkerOnStation
        /// </summary>
        public int WorkerOnStation { get; set; }

        /// <summary>
        /// Gets or sets ParticipantSeat
        /// </summary>
        public int ParticipantSeat { get; set; }

        /// <summary>
        /// Gets Наименование теста
        /// </summary>
        public string Subject
        {
            get
            {
                // Zero or negative codes mean there is no exam, and they give an empty name
                // instead of a lookup.
                return ExamGlobalID > 0 ? DatExams.Find(ExamGlobalID).SubjectCode.SubjectName : "";
            }
        }
    }
}
