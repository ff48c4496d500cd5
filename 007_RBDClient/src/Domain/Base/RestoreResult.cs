using System.ComponentModel;

namespace RBD.Client.Domain.Base {
    /// <summary>
    /// Результат операции восстановления объекта из логически удаленного состояния
    /// </summary>
    public enum RestoreResult {
        /// <summary>
        /// Успешная операция
        /// </summary>
        Ok,

        /// <summary>
        /// Неуникальное наименование в пределах родителя
        /// </summary>
        [Description("не уникальное наименование")]
        DublicateByName,

        /// <summary>
        /// Неуникальный код родителя
        /// </summary>
        [Description("не уникальный код")]
        DublicateByCode,

        /// <summary>
        /// Неуникальные данные документа
        /// </summary>
        [Description("не уникальные данные документа")]
        DublicateByDocument
    }
}
