namespace RBD.Client.Domain.Base {
    /// <summary>
    /// Интерфейс общий для сущностей данных справочников
    /// </summary>
    public interface IRbdcDictionary {
        /// <summary>
        /// Код сущности
        /// </summary>
        int CodeField { get; }

        /// <summary>
        /// Наименование сущности
        /// </summary>
        string NameField { get; }

        /// <summary>
        /// Сортировать по
        /// </summary>
        int SortBy { get; }

        /// <summary>
        /// Первичный ключ
        /// </summary>
        int PrimaryKey { get; }
    }
}
