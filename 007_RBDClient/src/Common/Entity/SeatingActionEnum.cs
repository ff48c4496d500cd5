using System.ComponentModel;

namespace RBD.Client.Common.Entity {
    /// <summary>
    /// Перечисление возможных действий с рассадкой
    /// </summary>
    public enum SeatingActionEnum {
        /// <summary>
        /// Проведена рассадка
        /// </summary>
        [Description("Проведена рассадка")]
        Create,

        /// <summary>
        /// Отменена рассадка
        /// </summary>
        [Description("Отменена рассадка")]
        Cancel,
        
        /// <summary>
        /// Рассадка из импорта
        /// </summary>
        [Description("Рассадка из импорта")]
        Import,
        
        /// <summary>
        /// Формирование отчетности ППЭ
        /// </summary>
        [Description("Формирование отчетности ППЭ")]
        StationReports
    }
}
