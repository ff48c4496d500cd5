using System;
using System.Data;
using System.Globalization;
using System.Security;
using System.Xml;

namespace RBD.Client.Services.Import.Bulk.XmlCreation.XmlFormatters
{
    /// <summary>
    /// Форматирование значений полей XML выгрузки по умолчанию: как их пишет XmlSerializer
    /// (даты ISO 8601, логические true/false, числа с точкой), строки с экранированием XML;
    /// пустое значение (NULL) даёт пустую строку.
    /// </summary>
    public class StandardXmlFormatter : XmlFormatter
    {
        /// <summary>
        /// Форматирует значение поля
        /// </summary>
        /// <param name="record"> "Строка" сырых данных </param>
        /// <param name="i"> Номер поля </param>
        /// <returns> Отформатированное значение </returns>
        public override string FormatValue(IDataRecord record, int i)
        {
            if (record.IsDBNull(i))
                return string.Empty;

            object value = record.GetValue(i);
            if (value is DateTime)
                return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.Unspecified);
            if (value is bool)
                return XmlConvert.ToString((bool)value);
            if (value is decimal)
                return XmlConvert.ToString((decimal)value);
            if (value is double)
                return XmlConvert.ToString((double)value);
            if (value is float)
                return XmlConvert.ToString((float)value);
            if (value is Guid)
                return value.ToString();
            if (value is byte[])
                return Convert.ToBase64String((byte[])value);
            var formattable = value as IFormattable;
            if (formattable != null)
                return formattable.ToString(null, CultureInfo.InvariantCulture);
            return SecurityElement.Escape(value.ToString());
        }
    }
}
