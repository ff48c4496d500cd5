using System;
using System.Linq;
using System.Xml.Serialization;
using RBD.Client.Domain;

namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// Для журнала событий распределение участников в ППЭ
    /// </summary>
    [Serializable]
    [RbdLogType(UsrDataType.DistributeParticipant)]
    public class DistributedParticipantLogEntity : BaseLogEntity
    {
        /// <summary>
        /// Id участника
        /// </summary>
        public Guid ParticipantId { get; set; }

        /// <summary>
        /// Фамилия
        /// </summary>
        public string Surname { get; set; }

        /// <summary>
        /// Имя
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Отчество
        /// </summary>
        public string SecondName { get; set; }

        /// <summary>
        /// Серия документа
        /// </summary>
        public string DocumentSeries { get; set; }

        /// <summary>
        /// Номер документа
        /// </summary>
        public string DocumentNumber { get; set; }

        /// <summary>
        /// Распределения по предметам
        /// </summary>
        public DistributedOnExam[] DistributedOnExams { get; set; }

        /// <summary>
        /// Тип действия
        /// </summary>
        [XmlIgnore]
        public int ActionType { get; set; }

        /// <summary>
        /// Строка для журнала
        /// </summary>
        /// <returns></returns>
        public override string GetShortString()
        {
            // One record describes one participant. The exam-by-exam stations are in
            // DistributedOnExams.
            return string.Format("{0}: {1}", this.CreateDate, "Распределение участников");
        }

        /// <summary>
        /// строкует объект
        /// </summary>
        /// <returns>Возвращает строку</returns>
        public override string ToString()
        {
            // DistributedOnExams must be non-null. Entries are joined with "\n", and each entry
            // already begins and ends with CRLF, so entries appear as separated blocks. ActionType
            // prints as a raw number.
            return string.Format("{0}\r\nParticipantId: {1}\r\nSurname: {2}\r\nName: {3}\r\nSecondName: {4}\r\nDocumentSeries: {5}\r\nDocumentNumber: {6}\r\nDistributedOnExams: {7}\r\nActionType: {8}",
                                base.ToString(),
                                this.ParticipantId,
                                this.Surname,
                                this.Name,
                                this.SecondName,
                                this.DocumentSeries,
                                this.DocumentNumber,
                                string.Join("\n", this.DistributedOnExams.Select(x => x.ToString()).ToArray()),
                                this.ActionType);
        }
    }

    /// <summary>
    /// Для распределения участника в ППЭ
    /// </summary>
    [Serializable]
    public class DistributedOnExam
    {
        /// <summary>
        /// Глобальный id экзамена
        /// </summary>
        public Int32 ExamGlobalId { get; set; }

        /// <summary>
        /// Id ППЭ 
        /// </summary>
        public Guid StationId { get; set; }

        /// <summary>
        /// Код ППЭ
        /// </summary>
        public Int32 StationCode { get; set; }

        /// <summary>
        /// строкует объект
        /// </summary>
        /// <returns>Возвращает строку</returns>
        public override string ToString()
        {
            // Leading and trailing CRLF keep each entry on its own block inside the parent's
            // listing.
            return string.Format("\r\nExamGlobalId: {0}\r\nStationId: {1}\r\nStationCode: {2}\r\n",
                                this.ExamGlobalId,
                                this.StationId,
                                this.StationCode);
        }
    }
}
