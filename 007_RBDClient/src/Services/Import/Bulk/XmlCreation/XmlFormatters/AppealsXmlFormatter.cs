using System.Data;

namespace RBD.Client.Services.Import.Bulk.XmlCreation.XmlFormatters
{
    /// <summary>
    /// Класс форматирования XML выгрузки апелляции
    /// </summary>
    public class AppealsXmlFormatter : StandardXmlFormatter
    {
        /// <summary>
        /// Форматирует значение поля
        /// </summary>
        /// <param name="record"> "Строка" сырых данных </param>
        /// <param name="i"> Номер поля </param>
        /// <returns> Отформатированное значение </returns>
        public override string FormatValue(IDataRecord record, int i)
        {
            var fieldName = record.GetName(i);
            switch (fieldName)
            {
                case "AppealComment":
                {
                    // Appeal comments are free text, so they are wrapped in CDATA to keep markup
                    // characters from breaking the XML.
                    return ToCdata(record[i]);
                }
            }
            // Every other field keeps the standard formatting from the base class.
            return base.FormatValue(record, i);
        }
    }
}
