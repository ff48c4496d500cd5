using System;
using RBD.Client.Domain;

namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// Для журнала событий работника
    /// </summary>
    [Serializable]
    [RbdLogType(UsrDataType.Worker)]
    public class WorkerLogEntity : PeopleLogEntity
    {
        /// <summary>
        /// Строка для журнала
        /// </summary>
        /// <returns></returns>
        public override string GetShortString()
        {
            // Same label for creation and change; ActionType tells which one happened.
            return string.Format("{0}: {1}", this.CreateDate, "Создание или изменение работника");
        }
    }
}
