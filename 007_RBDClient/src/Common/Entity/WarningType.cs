namespace RBD.Client.Common.Entity {
    /// <summary>
    /// Тип предупреждения РРЦОИ
    /// </summary>
	public enum WarningType {
        /// <summary>
        /// Нет информации о присутствии каких либо предупреждений
        /// </summary>
		None,

        /// <summary>
        /// Менее 15 участников
        /// </summary>
        LessThanFifteen,

        /// <summary>
        /// Количество ППЭ больше необходимого для проведения объема работ
        /// </summary>
        MoreTrueVolume,

        /// <summary>
        /// Информационное сообщение
        /// </summary>
        Info
	}
}
