using System.ComponentModel;

namespace RBD.Client.Common.Entity {
    /// <summary>
    /// Действия с записями из таблицы
    /// </summary>
    public enum RecordActionType {
        /// <summary>
        /// Создание записи
        /// </summary>
        [Description("Создание записи")]
        New,

        /// <summary>
        /// Изменение записи
        /// </summary>
        [Description("Изменение записи")]
        Edit,

        /// <summary>
        /// Удаление записи
        /// </summary>
        [Description("Удаление записи")]
        Delete
    }
}
