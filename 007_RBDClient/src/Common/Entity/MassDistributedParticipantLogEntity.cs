using System;
using System.Linq;
using System.Xml.Serialization;
using RBD.Client.Domain;

namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// Для журнала событий массового распределения участника в ППЭ
    /// </summary>
    [Serializable]
    [RbdLogType(UsrDataType.MassDistributeParticipant)]
    public class MassDistributedParticipantLogEntity : BaseLogEntity
    {
        /// <summary>
        /// Глобальный id экзамена
        /// </summary>
        public Int32 ExamGlobalId { get; set; }

        /// <summary>
        /// Идентификаторы участников
        /// </summary>
        public Guid[] ParticipantIds { get; set; }

        /// <summary>
        /// Id ППЭ 
        /// </summary>
        public Guid? StationId { get; set; }

        /// <summary>
        /// Тип действия
        /// </summary>
        public int ActionType { get; set; }

        /// <summary>
        /// Строка для журнала
        /// </summary>
        /// <returns></returns>
        public override string GetShortString()
        {
            // One record covers many participants for a single exam and at most one station.
            return string.Format("{0}: {1}", this.CreateDate, "Массовое распределение участников");
        }

        /// <summary>
        /// строкует объект
        /// </summary>
        /// <returns>Возвращает строку</returns>
        public override string ToString()
        {
            // ParticipantIds must be non-null. A null StationId formats as an empty value.
            return string.Format("{0}\r\nExamGlobalId: {1}\r\nParticipantIds: {2}\r\nStationId: {3}\r\nActionType: {4}",
                                base.ToString(),
                                this.ExamGlobalId,
                                string.Join(", ", this.ParticipantIds.Select(x => x.ToString()).ToArray()),
                                this.StationId,
                                this.ActionType);
        }
    }
}
