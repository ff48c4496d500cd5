using System;
using System.Linq;
using System.Xml.Serialization;
using RBD.Client.Domain;

namespace RBD.Client.Common.Entity
{

    /// <summary>
    /// Для журнала событий печати уведомлений
    /// </summary>
    [Serializable]
    [RbdLogType(UsrDataType.PrintPass)]
    public class PrintPassLogEntity : BaseLogEntity
	{
        /// <summary>
        /// Участники для которых напечатаны уведомления
        /// </summary>
        public ParticipantPrintPassLogEntity[] ParticipantPrintPassesLogEntity { get; set; }

          
        /// <summary>
        /// Строка для журнала
        /// </summary>
        /// <returns></returns>
        public override string GetShortString()
        {
            // The journal line is the creation date plus a fixed label, for example "<CreateDate>:
            // Печать уведомлений". It does not depend on the participants.
            return string.Format("{0}: {1}", this.CreateDate, "Печать уведомлений");
        }
    }

    /// <summary>
    /// Для журнала событий печати уведомлений. Информация для участника
    /// </summary>
    [Serializable]
    public class ParticipantPrintPassLogEntity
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
        /// Идентификаторы предметов
        /// </summary>
        public Int32[] ExamIds { get; set; }

        /// <summary>
        /// строкует объект
        /// </summary>
        /// <returns>Возвращает строку</returns>
        public override string ToString()
        {
            // base here is object.ToString, so the first line is this type's full name. ExamIds
            // must be non-null, because Select is called on it. An empty array gives an empty
            // "ExamIds:" value, and { 3, 7 } gives "3, 7".
            return string.Format("{0}\r\nParticipantId: {1}\r\nSurname: {2}\r\nName: {3}\r\nSecondName: {4}\r\nDocumentSeries: {5}\r\nDocumentNumber: {6}\r\nExamIds: {7}",
                                base.ToString(),
                                this.ParticipantId,
                                this.Surname,
                                this.Name,
                                this.SecondName,
                                this.DocumentSeries,
                                this.DocumentNumber,
                                string.Join(", ", this.ExamIds.Select(x => x.ToString()).ToArray()));
        }
    }
}
