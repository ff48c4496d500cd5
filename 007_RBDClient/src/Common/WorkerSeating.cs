using System;

namespace RBD.Client.Common
{
    /// <summary>
    /// Информация о назначении ППЭ работникам
    /// </summary>
    public class WorkerSeating
    {
        /// <summary>
        /// Станция
        /// </summary>
        public Guid Station { get; set; }

        /// <summary>
        /// Экзамен на станции
        /// </summary>
        public Guid StationExam { get; set; }

        /// <summary>
        /// Глобальный идентификатор экзамена
        /// </summary>
        public int ExamGlobalId { get; set; }

        /// <summary>
        /// Код предмета
        /// </summary>
        public int SubjectCode { get; set; }

        /// <summary>
        /// Работник
        /// </summary>
        public Guid StationWorker { get; set; }

        /// <summary>
        /// Флаг: был ли работник назначен на ППЭ из FIS
        /// </summary>
        public bool IsApplay { get; set; }
    }
}
