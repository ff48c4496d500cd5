using RBD.Client.Common.Entity;

namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Holds one exam entry as plain strings; ExamDate is also a string, so it is never parsed or
    /// checked as a date here, and no property validates or formats its value.
    /// </summary>
    public class DeletedParticipantExamEntity
    {
        /// <summary>
        /// Тип экзамена
        /// </summary>
        public string GiaType { get; set; }
        /// <summary>
        /// Код предмета
        /// </summary>
        public string SubjectCode { get; set; }
        /// <summary>
        /// Название предмета
        /// </summary>
        public string SubjectName { get; set; }
        /// <summary>
        /// Наименование волны
        /// </summary>
        public string WaveName { get; set; }

        /// <summary>
        /// Дата экзамена
        /// </summary>
        public string ExamDate { get; set; }
    }
}
