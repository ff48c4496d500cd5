namespace RBD.Client.Common.Entity {
    /// <summary>
    /// None is 3, not 0, so a default-initialised field reads as Delete rather than None.
    /// </summary>
    public enum AuditoriumExamsItemActionType {
        /// <summary>
        /// Удалить
        /// </summary>
        Delete = 0,
        /// <summary>
        /// Обновить
        /// </summary>
        Update = 1,
        /// <summary>
        /// Вставка новой
        /// </summary>
        Insert = 2,
        /// <summary>
        /// Нет изменения
        /// </summary>
        None = 3,
    }
}
