/*
 * Defines the base journal record, which holds creation time, user name and login, and the seating
 * record, which adds station ids, exam date and action. XmlInclude attributes let XmlSerializer
 * handle the listed subclasses through BaseLogEntity-typed references. Each subclass gives a
 * one-line GetShortString and a multi-line ToString.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using RBD.Client.Domain;

namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// XmlSerializer only knows the types it can see statically, so these attributes register the
    /// five subclasses. A new subclass needs its own line here, or serializing it as BaseLogEntity
    /// fails.
    /// </summary>
    [XmlInclude(typeof(SeatingAction))]
    [XmlInclude(typeof(DistributedParticipantLogEntity))]
    [XmlInclude(typeof(PrintPassLogEntity))]
    [XmlInclude(typeof(PeopleLogEntity))]
    [XmlInclude(typeof(MassDistributedParticipantLogEntity))]
    public abstract class BaseLogEntity
    {
        /// <summary>
        /// Время создания записи журнала
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// Имя пользователя
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Логин пользователя
        /// </summary>
        public string Login { get; set; }

        /// <summary>
        /// Each subclass must supply a one-line summary. SeatingAction writes the creation time, a
        /// colon and the action's description.
        /// </summary>
        public abstract string GetShortString();

        public override string ToString()
        {
            return string.Format(
               "CreateDate: {0}\r\nUserName: {1}\r\nLogin: {2}",
               CreateDate,
               UserName,
               Login);
        }
    }

    /// <summary>
    /// Запись в журнале о рассадке
    /// </summary>
    [Serializable]
    [RbdLogType(UsrDataType.Seating)]
    public class SeatingAction : BaseLogEntity
    {
        /// <summary>
        /// Id пунктов
        /// </summary>
        public Guid[] StationIds { get; set; }

        /// <summary>
        /// Дата экзамена
        /// </summary>
        public string ExamDate { get; set; }

        /// <summary>
        /// Действие
        /// </summary>
        public SeatingActionEnum Action { get; set; }

        public override string GetShortString()
        {
            return string.Format(
                "{0}: {1}",
                CreateDate,
                Action.GetDescription());
        }

        public override string ToString()
        {
            // Lists the fields in its own order and does not call base.ToString. StationIds must
            // be non-null, because Select on a null array throws ArgumentNullException.
            return string.Format(
               "CreateDate: {0}\r\nLogin: {1}\r\nStationIds: {2}\r\nExamDate: {3}\r\nAction: {4}\r\nUserName: {5}",
               CreateDate,
               Login,
               string.Join(", ", ((StationIds)).Select(x => x.ToString()).ToArray()),
               ExamDate,
               Action,
               UserName);
        }
    }
}
