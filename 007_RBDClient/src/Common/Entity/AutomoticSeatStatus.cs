using System.ComponentModel;

namespace RBD.Client.Common.Entity {
    /// <summary>
    /// Статус автоматической рассадки
    /// </summary>
    public enum AutomoticSeatStatus {
        /// <summary>
        /// Отчет по экзамену не был сформирован 
        /// </summary>
        None = 0,

        /// <summary>
        /// Имеется отчет по экзамену
        /// </summary>
        [Description("Отчёт")]
        Report= 1,

        /// <summary>
        /// Корректная рассадка
        /// </summary>
        [Description("Рассадка выполнена")]
        Successful= 2,

        /// <summary>
        /// Рассадка устарела
        /// </summary>
        [Description("Рассадка устарела")]
        Obsolete = 3
    }
}
