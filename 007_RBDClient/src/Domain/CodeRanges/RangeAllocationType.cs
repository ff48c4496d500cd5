namespace RBD.Client.Domain.CodeRanges {
    /// <summary>
    /// Перечисление типов ограничений (многопоточность)
    /// </summary>
    public enum RangeAllocationType {
        /// <summary>
        /// Начальный номер
        /// </summary>
        Start,

        /// <summary>
        /// Конечный номер
        /// </summary>
        Final
    }
}
