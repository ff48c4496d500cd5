using System;

namespace RBD.Client.Domain.Logging
{
    /// <summary>
    /// Базовый класс для сущностей, записи лога (<see cref="BaseLogEntity"/> является базовым)
    /// </summary>
    public class BaseLogEntity
    {
        /// <summary>
        /// Дата действия
        /// </summary>
        public DateTime HistoryDate { get; set; }

        /// <summary>
        /// Название приложения
        /// </summary>
        public string AppName { get; set; }

        /// <summary>
        /// Логин пользователя приложения
        /// </summary>
        public string AppLogin { get; set; }

        /// <summary>
        /// Название выполненного действия
        /// </summary>
        public string ActionType { get; set; }

        /// <summary>
        /// Имя компьютера выполнившего действие
        /// </summary>
        public string ComputerName { get; set; }

        /// <summary>
        /// Логин компьютера выполнившего действие
        /// </summary>
        public string ComputerLogin { get; set; }
    }
}
