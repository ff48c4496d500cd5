using System;
using System.Data;

namespace RBD.Client.Services.Import.Bulk.XmlCreation.XmlFormatters
{
    /// <summary>
    /// Базовый класс форматирования XML выгрузки
    /// </summary>
    public abstract class XmlFormatter : IXmlFormatter
    {
        /// <summary>
        /// Форматирует значение поля
        /// </summary>
        /// <param name="record"> "Строка" сырых данных </param>
        /// <param name="i"> Номер поля </param>
        /// <returns> Отформатированное значение </returns>
        public abstract string FormatValue(IDataRecord record, int i);

        /// <summary>
        /// Оборачивает значение в CDATA блок
        /// </summary>
        /// <param name="value"> Значение, которое требуется вернуть в формате CData </param>
        /// <returns >
        /// Значение value, оборачивающиеся в CDATA блок
        /// </returns>
        protected string ToCdata(object value)
        {
            // A null value formats as empty, giving an empty CDATA block. A value that contains
            // "]]>" would end the block early, because it is not split or escaped here.
            return String.Format("<![CDATA[{0}]]>", value);
        }
    }
}
