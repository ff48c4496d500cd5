using System;
using System.Linq;
using System.Xml.Serialization;
using RBD.Client.Domain;

namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// Для журнала событий участника
    /// </summary>
    [Serializable]
    [RbdLogType(UsrDataType.Participant)]
    public class ParticipantLogEntity : PeopleLogEntity
    {
        /// <summary>
        /// Идентификаторы предметов
        /// </summary>
        public Int32[] ExamIds { get; set; }

        /// <summary>
        /// Строка для журнала
        /// </summary>
        /// <returns></returns>
        public override string GetShortString()
        {
            // Same label for creation and change; which one happened is held in ActionType, not in
            // this line.
            return string.Format("{0}: {1}", this.CreateDate, "Создание или изменение участника");
        }
        /// <summary>
        /// строкует объект
        /// </summary>
        /// <returns>Возвращает строку</returns>
        public override string ToString()
        {
            // Appends the exam list to the common person fields. ExamIds must be non-null here,
            // because Select is called on it.
            return string.Format("{0}\r\nExamIds: {1}",
                                base.ToString(),
                                string.Join(", ", this.ExamIds.Select(x => x.ToString()).ToArray()));
        }
    }
}
