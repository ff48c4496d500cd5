namespace RBD.Client.Common.Entity {
    /// <summary>
    /// Состояние записи относительно текущей сессии
    /// </summary>
    public enum State {
        /// <summary>
        /// Новая запись
        /// </summary>
        New,
        
        /// <summary>
        /// Запись изменена
        /// </summary>
        Modify,
        
        /// <summary>
        /// Запись удалена
        /// </summary>
        Delete,
    }
}
