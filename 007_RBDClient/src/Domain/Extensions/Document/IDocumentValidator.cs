using System.Collections.Generic;
using System.Text;
using RBD.Client.Domain.Base;
using Encoding = System.Text.Encoding;
using RBD.Client.Domain.Dictionaries;

namespace RBD.Client.Domain.Extensions.Document {
    /// <summary>
    /// Checks a series and number pair against templates specific to the document type.
    /// </summary>
    public interface IDocumentValidator {
        /// <summary>
        /// Выполняет валидацию данных документа
        /// </summary>
        /// <param name="documentSeries">Серия документа</param>
        /// <param name="documentNumber">Номер документа</param>
        /// <returns>Возвращает найденные ошибки</returns>
        IEnumerable<string> Validate(string documentSeries, string documentNumber);
        /// <summary>
        /// Выражение для номера документа
        /// </summary>
        string NumberTemplate { get; }

        /// <summary>
        /// Выражение для серии документа
        /// </summary>
        string SeriesTemplate { get; }

        /// <summary>
        /// Серия документа обязательна
        /// </summary>
        bool SeriesRequired { get; }

        /// <summary>
        /// Фиксированное значение серии документа
        /// </summary>
        string FixedSeries { get; }
    }
}
