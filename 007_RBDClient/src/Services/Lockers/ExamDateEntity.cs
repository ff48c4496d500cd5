using System;

namespace RBD.Client.Services.Lockers
{
    #region Сущность Запрещенная и конфликтная дата эказмена

    /// <summary>
    /// Сущность Запрещенная и конфликтная дата эказмена
    /// </summary>
    public class ExamDateEntity
    {
        #region Properties

        /// <summary>Дата экзамена</summary>
        public string ExamDate { get; set; }

        /// <summary>Код экзамена</summary>
        public int SubjectCode { get; set; }

        /// <summary>Идентификатор участника</summary>
        public Guid PartisipantId { get; set; }

        #endregion
    }

    #endregion
}
