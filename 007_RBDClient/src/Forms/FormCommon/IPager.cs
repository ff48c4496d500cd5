using DevExpress.Data;

namespace RBD.Client.Forms.FormCommon
{
    /// <summary>
    /// Интерфейс постраничного просмотра данных с сервера
    /// </summary>
    public interface IPager
    {
        /// <summary>
        /// Получает и задает текущую страницу.
        /// </summary>
        int PageNumber { get; set; }

        /// <summary>
        /// Размер таблицы
        /// </summary>
        int PageSize { get; }

        /// <summary>
        /// Возвращает количество записей на последней странице.
        /// </summary>
        int LastPageRecord { get; }

        /// <summary>
        /// Возвращает количество записей на первой странице.
        /// </summary>
        int FirstPageRecord { get; }

        /// <summary>
        /// Возращет количество записей
        /// </summary>
        int Count { get; set; }

        /// <summary>
        /// Возращает имя колонки по которой производится сортировка
        /// </summary>
        string ColumnName { get; set; }

        /// <summary>
        /// Возращает порядок сортировки
        /// </summary>
        ColumnSortOrder SortOrder { get; set; }
    }
}
