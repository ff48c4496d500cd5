using System;
using System.Xml.Serialization;
using RBD.Client.Domain;

namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// Базовый класс для журнала событий(участник, работник)
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(ParticipantLogEntity))]
    [XmlInclude(typeof(WorkerLogEntity))]
    public abstract class PeopleLogEntity : BaseLogEntity
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public Guid Id { get; set; }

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
        /// Тип действия
        /// </summary>
        public int ActionType { get; set; }

        /// <summary>
        /// Описание действия
        /// </summary>
        public string ActionDesc
        {
            // ActionType is cast to RecordActionType, so any stored int is accepted. The
            // description depends on the value matching a member of that enum.
            get
            {
                // Only a getter exists, so the description is derived on every read and is never
                // stored separately.
                return ((RecordActionType)ActionType).GetDescription();
            }
        }

        /// <summary>
        /// строкует объект
        /// </summary>
        /// <returns>Возвращает строку</returns>
        public override string ToString()
        {
            // Unlike ActionDesc's own output, this line starts with the base entity's text.
            // ActionType is shown as its RecordActionType description, not as the number.
            return string.Format("{0}\r\nId: {1}\r\nSurname: {2}\r\nName: {3}\r\nSecondName: {4}\r\nDocumentSeries: {5}\r\nDocumentNumber: {6}\r\nActionType: {7}",
                base.ToString(),
                this.Id,
                this.Surname,
                this.Name,
                this.SecondName,
                this.DocumentSeries,
                this.DocumentNumber,
                ((RecordActionType)this.ActionType).GetDescription());
        }
    }
}
